using System.Resources;
// a singleton class to help us get strings from the resource file
// likely to be used for chinese translation too.
using System;

namespace CX1200Test
{
    /// <summary>
    /// Singleton that reads strings from the CX1200Test.CX1200Test resources of this assembly.
    /// </summary>
    public class StringHandlerST
    {
        // instance thread safty
        private static readonly StringHandlerST instance = new StringHandlerST();

        // Private class variables
        private System.Resources.ResourceManager _resManager
            = new System.Resources.ResourceManager("CX1200Test.CX1200Test", System.Reflection.Assembly.GetExecutingAssembly());

        // constructor
        public StringHandlerST()
        {
        }

        /// <summary>
        /// Can be replaced to read from another resource set, and later GetString calls use the new
        /// one.
        /// </summary>
        public ResourceManager ResManager
        {
            get
            {
                return _resManager;
            }
            set
            {
                _resManager = value;
            }
        }

        // Singleton functionality.
        public static StringHandlerST Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// A missing key returns null, because the lookup overwrites the "unknown" default.
        /// "Unknown" is returned only when the lookup throws.
        /// </summary>
        public string GetString(string sID)
        {
            string ss = "unknown";
            try
            {
                // get the string from the resource.
                ss = _resManager.GetString(sID);
            }
            catch (Exception)
            {
                ss = "Unknown";
            }

            // and return the result
            return ss;
        }
    }
}
