using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ttblib
{
    /// <summary>
    /// Catalogue information carried by a .best file: its "fileinfo" entry, one line per item.
    /// </summary>
    public class FileInfo
    {
        public List<string> Items { get; set; } = new List<string>();

        public FileInfo()
        {
        }
    }

    /// <summary>
    /// The .best file, TxtToBrl's own document: a zip of UTF-8 text entries.
    ///   title          the document title
    ///   fileinfo       FileInfo.Items, one per line
    ///   b/N            source paragraph N (0-based), one entry per record
    ///   wb/N           reading record N
    ///   rtf/N          RTF record N
    ///   tenji/N        braille line N (BES code)
    /// One entry per record, so records may hold any character, line breaks included.
    /// </summary>
    public class Class1
    {
        public const string TitleEntry = "title";
        public const string InfoEntry = "fileinfo";
        public const string GenEntry = "b";
        public const string WakEntry = "wb";
        public const string RtfEntry = "rtf";
        public const string TenjiEntry = "tenji";

        /// <summary>
        /// Reads a .best file. The flag is not used by this format. Returns 0, or -1 when the
        /// file cannot be read as a .best.
        /// </summary>
        public static int BESTLoad(string path, bool flag, ref string title, ref List<string> b, ref List<string> wb,
            ref List<string> rtf, ref FileInfo info)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    ZipArchiveEntry t = zip.GetEntry(TitleEntry);
                    if (t == null) return -1;
                    title = ReadEntry(t);
                    b = ReadList(zip, GenEntry);
                    wb = ReadList(zip, WakEntry);
                    rtf = ReadList(zip, RtfEntry);
                    info = new FileInfo();
                    ZipArchiveEntry fi = zip.GetEntry(InfoEntry);
                    if (fi != null)
                    {
                        foreach (string line in ReadEntry(fi).Split('\n'))
                        {
                            if (line != string.Empty) info.Items.Add(line);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Reads the braille lines of a .best file. Returns their count, or -1.
        /// </summary>
        public static int BESTLoadTenji(string path, ref List<string> tenji)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    if (zip.GetEntry(TitleEntry) == null) return -1;
                    tenji = ReadList(zip, TenjiEntry);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return tenji.Count;
        }

        /// <summary>
        /// Writes a .best file, replacing any file at path. Returns 0, or -1 on failure.
        /// </summary>
        public static int BESTSave(string path, bool flag, string title, List<string> b, List<string> wb,
            List<string> rtf, FileInfo info, List<string> tenji = null)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
                using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                {
                    WriteEntry(zip, TitleEntry, title ?? string.Empty);
                    WriteEntry(zip, InfoEntry, info == null ? string.Empty : string.Join("\n", info.Items));
                    WriteList(zip, GenEntry, b);
                    WriteList(zip, WakEntry, wb);
                    WriteList(zip, RtfEntry, rtf);
                    WriteList(zip, TenjiEntry, tenji);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        private static string ReadEntry(ZipArchiveEntry entry)
        {
            using (StreamReader sr = new StreamReader(entry.Open(), new UTF8Encoding(false)))
            {
                return sr.ReadToEnd();
            }
        }

        private static List<string> ReadList(ZipArchive zip, string name)
        {
            SortedDictionary<int, string> recs = new SortedDictionary<int, string>();
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                int n;
                if (entry.FullName.StartsWith(name + "/", StringComparison.Ordinal)
                    && int.TryParse(entry.FullName.Substring(name.Length + 1), out n))
                {
                    recs[n] = ReadEntry(entry);
                }
            }
            return new List<string>(recs.Values);
        }

        private static void WriteEntry(ZipArchive zip, string name, string text)
        {
            using (StreamWriter sw = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                sw.Write(text);
            }
        }

        private static void WriteList(ZipArchive zip, string name, List<string> recs)
        {
            if (recs == null) return;
            for (int i = 0; i < recs.Count; i++)
            {
                WriteEntry(zip, name + "/" + i, recs[i] ?? string.Empty);
            }
        }
    }
}
