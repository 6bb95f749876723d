// Stand-in for a zip and HTTP library's types, as the support report uses them. UnlockComponent
// is the licence check and never passes; the other members do their work when reached.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace Chilkat
{
    public class Zip
    {
        private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
        private string zipPath;

        public string LastErrorText { get; private set; } = "";

        /// <summary>
        /// This always fails, whatever code is passed, and sets LastErrorText. Chilkat's
        /// Zip.UnlockComponent returns true for a valid unlock code.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "UnlockComponent: no licence is unlocked for this component.";
            return false;
        }

        public void NewZip(string path)
        {
            zipPath = Native(path);
            files.Clear();
        }

        // Adds the files matching the path's wildcard, named relative to its folder.
        public void AppendFiles(string pattern, bool recurse)
        {
            pattern = Native(pattern);
            string dir = Path.GetDirectoryName(pattern);
            if (!Directory.Exists(dir)) return;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(pattern), recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                files.Add(new KeyValuePair<string, string>(f, f.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar)));
        }

        public void AppendOneFileOrDir(string path)
        {
            path = Native(path);
            if (Directory.Exists(path))
                AppendFiles(Path.Combine(path, "*"), true);
            else if (File.Exists(path))
                files.Add(new KeyValuePair<string, string>(path, Path.GetFileName(path)));
            else
                throw new FileNotFoundException("No such file or folder", path);
        }

        public bool WriteZipAndClose()
        {
            try
            {
                using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                    foreach (KeyValuePair<string, string> f in files)
                        zip.CreateEntryFromFile(f.Key, f.Value.Replace(Path.DirectorySeparatorChar, '/'));
                files.Clear();
                return true;
            }
            catch (Exception ex)
            {
                LastErrorText = ex.Message;
                return false;
            }
        }

        internal static string Native(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    public class Http
    {
        public string LastErrorText { get; private set; } = "";

        // Seconds allowed for the connection.
        public int ConnectTimeout { get; set; } = 30;

        /// <summary>
        /// This always returns false, as in Zip. Chilkat's Http.UnlockComponent accepts a valid
        /// unlock code.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "UnlockComponent: no licence is unlocked for this component.";
            return false;
        }

        // Saves the URL's body to the file; a failure throws.
        public void Download(string url, string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = ConnectTimeout * 1000;
            using (WebResponse response = request.GetResponse())
            using (Stream body = response.GetResponseStream())
            using (FileStream file = File.Create(Zip.Native(path)))
                body.CopyTo(file);
        }
    }
}
