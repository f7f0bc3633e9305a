// Stand-in for the fax host program: the host can't be had here, so this library keeps its state in
// a folder, the store (FAXSTORE, else "faxstore" in the temp folder), one Key=Value file a log entry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FaxTalkAPILib
{
    internal static class Store
    {
        /* The log folders: received faxes and sent ones. */
        internal const short ReceivedFolder = 3, SentFolder = 6;

        internal static string Root
        {
            get
            {
                string sRoot = Environment.GetEnvironmentVariable("FAXSTORE");
                return string.IsNullOrEmpty(sRoot) ? Path.Combine(Path.GetTempPath(), "faxstore") : sRoot;
            }
        }

        internal static string Folder(string sName)
        {
            return Path.Combine(Root, sName);
        }

        /* The entry IDs of one log folder, numeric IDs in number order first. */
        internal static string[] EntryIDs(short nFolder)
        {
            string sFolder = Folder(nFolder.ToString());
            if (!Directory.Exists(sFolder)) return new string[0];
            return Directory.GetFiles(sFolder, "*.txt").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(id => long.TryParse(id, out long n) ? n : long.MaxValue)
                .ThenBy(id => id, StringComparer.Ordinal).ToArray();
        }

        /* The entry files of every log folder: the store's folders that are named by a number. */
        private static IEnumerable<string> EntryFiles()
        {
            if (!Directory.Exists(Root)) return Enumerable.Empty<string>();
            return Directory.GetDirectories(Root).Where(d => short.TryParse(Path.GetFileName(d), out short n))
                .SelectMany(d => Directory.GetFiles(d, "*.txt"));
        }

        internal static string Find(string sEntryID)
        {
            return EntryFiles().FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == sEntryID);
        }

        /* An entry ID is unique across folders: one more than the highest numeric ID in any of them. */
        internal static string NewEntryID()
        {
            return (EntryFiles().Select(f => long.TryParse(Path.GetFileNameWithoutExtension(f), out long n) ? n : 0)
                .DefaultIfEmpty(0).Max() + 1).ToString();
        }

        internal static Dictionary<string, string> Read(string sPath)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string sLine in File.ReadAllLines(sPath))
            {
                int nEquals = sLine.IndexOf('=');
                if (nEquals > 0) values[sLine.Substring(0, nEquals).Trim()] = sLine.Substring(nEquals + 1).Trim();
            }
            return values;
        }

        /* A line break in a value is written as \n, so that each value stays on its own line. */
        internal static void Write(string sPath, Dictionary<string, string> values)
        {
            File.WriteAllLines(sPath, values.Select(v => v.Key + "=" + v.Value.Replace("\r\n", "\n").Replace("\n", "\\n")));
        }
    }
}
