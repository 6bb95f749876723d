/*
 * Holds one print-run entry for data binding: a file path and its display name, copies, a
 * thumbnail, a send state shown as markup text, and an associated cut file whose length is read
 * from its text. Every public setter raises PropertyChanged through NotifyPropertyChanged. Setting
 * AssociatedCutFile reads that file and fills AssociatedCutFileName and Length through their own
 * setters. The State and File setters also update a second backing field, but they raise only
 * their own property name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CX1200Test
{
    internal class CDLFileInRun :System.ComponentModel.INotifyPropertyChanged
    {
        private string _file;
        private System.Drawing.Bitmap _thumbnail;
        private string _fileName;
        private string _associatedCutFile;
        private string _associatedCutFileName;
        private int _length;
        private int _copies;
        private CDLFileState _state;
        /// <summary>
        /// Markup text written by the State setter. Code can also set it through StateString.
        /// </summary>
        private string _stateString;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public CDLFileInRun()
        {
        }

        public System.Drawing.Bitmap Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; NotifyPropertyChanged("Thumbnail"); }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; NotifyPropertyChanged("Length"); }
        }
        public string StateString
        {
            get { return _stateString; }
            set { _stateString = value; NotifyPropertyChanged("StateString"); }
        }
        public CDLFileState State
        {
            get { return _state; }
            // Only "State" is raised here. A listener that shows StateString has to read it again
            // when it gets that notification.
            set
            {
                _state = value;

                switch (_state)
                {
                    case CDLFileState.SENDING:
                        _stateString = "<b><font Color = \"Green\">Sending to Printer...</font></b>";
                        break;
                    case CDLFileState.SENT:
                        _stateString = "<b><font Color = \"DarkGreen\">Sent to Printer...</font></b>";
                        break;
                    case CDLFileState.NOT_SENT:
                        _stateString = "<b>Waiting...</b>";
                        break;
                    default:
                        _stateString = "";
                        break;
                }

                NotifyPropertyChanged("State"); 
            }
        }
        public string File
        {
            get { return _file; }
            // Sets _fileName directly, so no "FileName" notification is raised for the derived
            // name.
            set 
            { 
                _file = value;
                try
                {
                    _fileName = Path.GetFileName(_file);
                }
                catch
                {
                    _fileName = _file;
                }
                NotifyPropertyChanged("File"); 
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; NotifyPropertyChanged("FileName"); }
        }

        public string AssociatedCutFileName
        {
            get { return _associatedCutFileName; }
            set { _associatedCutFileName = value; NotifyPropertyChanged("AssociatedCutFileName"); }
        }

        /// <summary>
        /// Scans every "PU&lt;x&gt;,&lt;y&gt;;" command, with an optional sign on each number.
        /// Returns the largest y divided by 20 with integer division. For example,
        /// "PU100,400;PU50,820;" gives 820 / 20 = 41. With no matches, or only negative y values,
        /// the result is 0.
        /// </summary>
        private int GetBounds(string sHPGL)
        {
            int x = 0, y = 0;
            int xd = 0, yd = 0;
            string sMatchPattern = @"PU([\+-]?\d+),([\+-]?\d+);";
            foreach (Match m in Regex.Matches(sHPGL, sMatchPattern))
            {
                // Convert.ToInt32 throws on a number too big for an int, and that exception
                // reaches GetBounds' caller.
                x = Convert.ToInt32(m.Groups[1].Captures[0].Value);
                if (x > xd)
                {
                    xd = x;
                }
                y = Convert.ToInt32(m.Groups[2].Captures[0].Value);
                if (y > yd)
                {
                    yd = y;
                }
            }

            return yd / 20;
        }

        /// <summary>
        /// Returns 0 when no cut file is set or the file does not exist. Otherwise it reads the
        /// whole file and passes its text to GetBounds.
        /// </summary>
        private int GetCutFileLength()
        {
            int length = 0;
            if (!string.IsNullOrEmpty(_associatedCutFile))
            {
                if (System.IO.File.Exists(_associatedCutFile))
                {
                    string hpgl = System.IO.File.ReadAllText(_associatedCutFile);
                    length = GetBounds(hpgl);
                }
            }

            return length;
        }

        public string AssociatedCutFile
        {
            get { return _associatedCutFile; }
            // A null or empty value changes nothing else, so the previous name and Length stay. A
            // path that does not exist is replaced by "", and the name becomes a red "?" without a
            // name notification.
            set
            {
                _associatedCutFile = value;

                if (!string.IsNullOrEmpty(_associatedCutFile))
                {
                    // The FileInfo constructor throws on a malformed path string, and nothing here
                    // catches it.
                    FileInfo fi = new FileInfo(_associatedCutFile);
                    if (fi != null)
                    {
                        if (fi.Exists)
                        {
                            // These go through the property setters, so "AssociatedCutFileName"
                            // and "Length" are raised before "AssociatedCutFile".
                            AssociatedCutFileName = Path.GetFileName(_associatedCutFile);
                            Length = GetCutFileLength();
                        }
                        else
                        {
                            _associatedCutFile = "";
                            _associatedCutFileName = "<font Color = \"Red\"><b>?</b></font>";
                        }
                    }
                    
                }
                NotifyPropertyChanged("AssociatedCutFile");
            }
        }

        public int Copies
        {
            get { return _copies; }
            set { _copies = value; NotifyPropertyChanged("Copies"); }
        }

        private void NotifyPropertyChanged(String name)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from invoking null.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
