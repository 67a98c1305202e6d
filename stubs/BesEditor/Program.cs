// Stand-in for the braille editor 点字編集システム (Bes.exe / Beswin), which is a separate Windows
// product and is not part of this project. It only shows the braille of the file it is given, so
// that TxtToBrl's paths that start the editor (OpenSelectForm, SubMenuBes) can run:
//   Bes.exe FILE     FILE = .bes / .besx (cells are bytes 0xA0 + dot pattern, 0xA0 blank; lines end
//                    in CR LF, pages in FF; a .besx starts with the line "BESX cells lines")
//                    or .best (a zip whose entries tenji/N are braille lines in BES code, U+FF60 + dots)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BesEditor
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : string.Empty;
            string text;
            try
            {
                text = Path.GetExtension(file).ToLower() == ".best" ? ReadBest(file) : ReadBes(file);
            }
            catch (Exception ex)
            {
                text = ex.Message;
            }
            Application.EnableVisualStyles();
            var box = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 14), Text = text,
            };
            var form = new Form { Text = "点字編集システム（代用） - " + Path.GetFileName(file), ClientSize = new Size(800, 600) };
            form.Controls.Add(box);
            Application.Run(form);
        }

        // 1マス: 点の組 p（ビット0が1の点）を U+2800+p に
        static char Cell(int p) => (char)(0x2800 + p);

        static string ReadBes(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            var sb = new StringBuilder();
            int page = 1;
            int p = 0;
            if (Path.GetExtension(file).ToLower() == ".besx")
            {
                while (p < bytes.Length && bytes[p] != 0x0A) p++;
                p++;
            }
            sb.Append("― 1 ―\r\n");
            for (; p < bytes.Length; p++)
            {
                byte b = bytes[p];
                if (b == 0x0D) continue;
                if (b == 0x0A) sb.Append("\r\n");
                else if (b == 0x0C) { if (p + 1 < bytes.Length) sb.Append("― " + (++page) + " ―\r\n"); }
                else sb.Append(Cell(b - 0xA0));
            }
            return sb.ToString();
        }

        static string ReadBest(string file)
        {
            using (ZipArchive zip = ZipFile.OpenRead(file))
            {
                var lines = new SortedDictionary<int, string>();
                foreach (ZipArchiveEntry e in zip.Entries.Where(e => e.FullName.StartsWith("tenji/")))
                {
                    using (var sr = new StreamReader(e.Open(), Encoding.UTF8))
                    {
                        lines[int.Parse(e.FullName.Substring(6))] = sr.ReadToEnd();
                    }
                }
                return string.Join("\r\n", lines.Values.Select(l => new string(l.Select(c => c == '\uF8F0' ? Cell(0) : Cell(c - 0xFF60)).ToArray())));
            }
        }
    }
}
