// Stand-in for System.Management (WMI) as the CX1200 status monitor uses it: ManagementObjectSearcher
// answering "select * from Win32_Printer" (Name, DriverName, PortName from $WINHOST_DIR/printers.ini) and
// "SELECT * FROM Win32_PrintJob" (Name "printer, id", Document) from the queues in $WINHOST_DIR/spool/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum AuthenticationLevel { Default = 0 }

    public enum ImpersonationLevel { Impersonate = 3 }

    public class ConnectionOptions
    {
        public AuthenticationLevel Authentication { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// The path and options are ignored here, so every query reads the local files, unlike
        /// System.Management, which connects to the named WMI namespace.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options) { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; private set; }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, PropertyData> values = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// An unknown property name throws KeyNotFoundException in this stub, where
        /// System.Management throws ManagementException.
        /// </summary>
        public PropertyData this[string propertyName] { get { return values[propertyName]; } }
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        internal ManagementObject(params string[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
                Properties.values[namesAndValues[i]] = new PropertyData { Value = namesAndValues[i + 1] };
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> objects;
        internal ManagementObjectCollection(List<ManagementObject> objects) { this.objects = objects; }
        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }
        // Nothing is held open by the stand-in's answers.
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString) { query = queryString; }
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { this.query = query.QueryString; }
        public void Dispose() { }

        static string HostDir
        {
            get { string d = Environment.GetEnvironmentVariable("WINHOST_DIR"); return string.IsNullOrEmpty(d) ? "/tmp/winhost" : d; }
        }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(query, @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            string cls = m.Success ? m.Groups[1].Value.ToLowerInvariant() : null;
            List<ManagementObject> found = new List<ManagementObject>();
            if (cls == "win32_printer")
            {
                // Section = printer name; its Driver and Port keys.
                string ini = Path.Combine(HostDir, "printers.ini");
                List<KeyValuePair<string, Dictionary<string, string>>> printers = new List<KeyValuePair<string, Dictionary<string, string>>>();
                foreach (string raw in File.Exists(ini) ? File.ReadAllLines(ini) : new string[0])
                {
                    string line = raw.Trim();
                    int eq = line.IndexOf('=');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        printers.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2).Trim(),
                            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)));
                    else if (printers.Count > 0 && eq > 0)
                        printers[printers.Count - 1].Value[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
                foreach (var p in printers)
                    found.Add(new ManagementObject("Name", p.Key, "DriverName", p.Value.ContainsKey("Driver") ? p.Value["Driver"] : "",
                        "PortName", p.Value.ContainsKey("Port") ? p.Value["Port"] : ""));
            }
            else if (cls == "win32_printjob")
            {
                // A job is queued while spool/<printer>/<id>.name exists; it holds the document name.
                string spool = Path.Combine(HostDir, "spool");
                foreach (string dir in Directory.Exists(spool) ? Directory.GetDirectories(spool) : new string[0])
                {
                    var ids = Directory.GetFiles(dir, "*.name").Select(f => Path.GetFileNameWithoutExtension(f))
                        .Where(id => Regex.IsMatch(id, @"^\d+$")).OrderBy(id => long.Parse(id));
                    foreach (string id in ids)
                    {
                        try
                        {
                            found.Add(new ManagementObject("Name", Path.GetFileName(dir) + ", " + id,
                                "Document", File.ReadAllText(Path.Combine(dir, id + ".name"))));
                        }
                        catch (IOException)
                        {
                            // Printed and removed since the listing.
                        }
                    }
                }
            }
            else
                throw new NotSupportedException("The WMI stand-in answers only select * from Win32_Printer and Win32_PrintJob: " + query);
            return new ManagementObjectCollection(found);
        }
    }
}
