// Stand-in for the phone's System.IO.IsolatedStorage.IsolatedStorageSettings (Silverlight only).
// ApplicationSettings is one dictionary per program, kept in a file named by the entry assembly
// under the user's local data folder, and Save() writes it there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings : Dictionary<string, object>
    {
        static IsolatedStorageSettings applicationSettings_;
        readonly string path_;

        IsolatedStorageSettings(string path)
        {
            path_ = path;
            if (!File.Exists(path_))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path_))
            {
                // key <TAB> type <SPACE> value
                string[] kv = line.Split('\t', 2);
                string[] tv = kv[1].Split(' ', 2);
                string v = tv[1];
                this[kv[0]] = tv[0] switch
                {
                    "Boolean" => bool.Parse(v),
                    "Int32" => int.Parse(v, CultureInfo.InvariantCulture),
                    "Int64" => long.Parse(v, CultureInfo.InvariantCulture),
                    "UInt32" => uint.Parse(v, CultureInfo.InvariantCulture),
                    "Byte[]" => Convert.FromBase64String(v),
                    "Map" => v.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':'))
                        .ToDictionary(p => int.Parse(p[0], CultureInfo.InvariantCulture), p => int.Parse(p[1], CultureInfo.InvariantCulture)),
                    _ => throw new InvalidDataException("unknown setting type " + tv[0]),
                };
            }
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings_ == null)
                {
                    string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Assembly.GetEntryAssembly().GetName().Name);
                    applicationSettings_ = new IsolatedStorageSettings(Path.Combine(dir, "ApplicationSettings.txt"));
                }
                return applicationSettings_;
            }
        }

        public void Save()
        {
            var lines = new List<string>();
            foreach (var e in this)
            {
                // Null values are left out of the file, and a value of any type other than the six
                // the constructor parses is written under its type name but makes the next load
                // throw InvalidDataException; the phone class also keeps strings and other
                // serializable values.
                string v = e.Value switch
                {
                    null => null,
                    byte[] b => "Byte[] " + Convert.ToBase64String(b),
                    IDictionary<int, int> m => "Map " + string.Join(",", m.Select(p => p.Key + ":" + p.Value)),
                    _ => e.Value.GetType().Name + " " + Convert.ToString(e.Value, CultureInfo.InvariantCulture),
                };
                if (v != null)
                {
                    lines.Add(e.Key + "\t" + v);
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path_));
            File.WriteAllLines(path_, lines);
        }
    }
}
