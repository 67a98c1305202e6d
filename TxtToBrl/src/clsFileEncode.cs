/*
 * Reads a whole text file, guesses its character encoding from the raw bytes, and writes a copy as
 * UTF-8 (FileConvert) or as Shift_JIS (FileToSjis). GetCode does the guessing in stages, and the
 * first stage that matches wins: control bytes, which may mean UTF-16 LE; a UTF-8 BOM; pure 7-bit
 * ASCII; JIS escape sequences; and finally scores for SJIS, EUC and UTF-8 byte patterns.
 * FileConvert calls GetCode only when the main form's GenFileEncoding is AutoDetect, and otherwise
 * maps that setting straight to an encoding. When detection gives something other than SJIS, JIS
 * or EUC, FileConvert checks again with DetectEncoding and IsOnlyHankaku, and it may offer to open
 * the file in Notepad. UTF-8 input is copied byte for byte with any BOM removed; other input is
 * decoded and re-encoded; both paths turn lone CR or LF into CRLF.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace TxtToBrl
{
    class clsFileEncode
    {
        /// <summary>
        /// The values start at 1, so 0 is not a member; FileConvert uses 0 to mean that
        /// DetectEncoding was not run.
        /// </summary>
        public enum EncodoKinds { UTF32LE = 1, UTF32BE = 2, UTF16LE = 3, UTF16BE = 4, UTF8 = 5, Fallback = 6 }
        /// <summary>
        /// The UTF-32 BOMs are tested before the UTF-16 ones because the UTF-32 LE mark FF FE 00 00
        /// begins with the UTF-16 LE mark FF FE. Without a BOM, only the lead and continuation bit
        /// patterns of UTF-8 are checked, not the code point ranges. An empty array never enters
        /// the loop and returns UTF8.
        /// </summary>
        public static EncodoKinds DetectEncoding(byte[] bytes)
        {
            // UTF-32 LEのBOMを確認
            if (bytes.Length >= 4 && bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0x00 && bytes[3] == 0x00)
            {
                return EncodoKinds.UTF32LE;
            }

            // UTF-32 BEのBOMを確認
            if (bytes.Length >= 4 && bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xFE && bytes[3] == 0xFF)
            {
                return EncodoKinds.UTF32BE;
            }

            // UTF-16 LEのBOMを確認
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
            {
                return EncodoKinds.UTF16LE;
            }

            // UTF-16 BEのBOMを確認
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
            {
                return EncodoKinds.UTF16BE;
            }

            // UTF-8の判定
            bool isUtf8 = true;
            // i always points at the first byte of a sequence, and each branch moves it past the
            // whole sequence.
            int i = 0;
            while (i < bytes.Length)
            {
                // For example, E3 81 82 gives E3 & F0 = E0, so the three-byte branch runs; 81 and
                // 82 both give 80 under C0, and i advances by 3.
                if ((bytes[i] & 0x80) == 0)
                {
                    // 0xxxxxxx
                    i += 1;
                }
                else if ((bytes[i] & 0xE0) == 0xC0)
                {
                    // 110xxxxx 10xxxxxx
                    if (i + 1 >= bytes.Length || (bytes[i + 1] & 0xC0) != 0x80)
                    {
                        // A sequence cut short by the end of the array fails in the same way as a
                        // bad continuation byte.
                        isUtf8 = false;
                        break;
                    }
                    i += 2;
                }
                else if ((bytes[i] & 0xF0) == 0xE0)
                {
                    // 1110xxxx 10xxxxxx 10xxxxxx
                    if (i + 2 >= bytes.Length || (bytes[i + 1] & 0xC0) != 0x80 || (bytes[i + 2] & 0xC0) != 0x80)
                    {
                        isUtf8 = false;
                        break;
                    }
                    i += 3;
                }
                else if ((bytes[i] & 0xF8) == 0xF0)
                {
                    // 11110xxx 10xxxxxx 10xxxxxx 10xxxxxx
                    if (i + 3 >= bytes.Length || (bytes[i + 1] & 0xC0) != 0x80 ||
                        (bytes[i + 2] & 0xC0) != 0x80 || (bytes[i + 3] & 0xC0) != 0x80)
                    {
                        isUtf8 = false;
                        break;
                    }
                    i += 4;
                }
                else
                {
                    // This is reached by a stray continuation byte (10xxxxxx) or a lead byte from
                    // F8 to FF.
                    isUtf8 = false;
                    break;
                }
            }

            if (isUtf8)
            {
                return EncodoKinds.UTF8;
            }
            // Any invalid sequence ends here, and that includes UTF-16 text that has no BOM.
            return EncodoKinds.Fallback;
        }
        // 文字コードを調べて、Encoding型で戻す関数
        // 判別できなかった場合は null を戻す
        private static Encoding GetCode(byte[] bytes)
        {
            // Each stage returns as soon as it matches, so the order of the checks decides the
            // result; null means no stage matched.
            int len = bytes.Length;
            byte b1, b2, b3, b4;

            // NULL・0x01～0x06・削除(0x7F)・0xFF が現れたら２値と判断
            bool flag_b = false;
            // Bytes 00–06, 7F or FF mark the data as binary, unless some 00 is followed by a byte
            // up to 7F. For example, 41 00 42 00 returns UTF-16 LE at n = 1. A 00 that is the last
            // byte never triggers this shortcut.
            for (int n = 0; n < len; n++)
            {
                b1 = bytes[n];
                if ((b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF))
                {
                    flag_b = true;
                    if (b1 == 0x00 && n < len - 1 && bytes[n + 1] <= 0x7F)
                    {
                        // NULL の直後が７ビット コードならば、UTF16 LE とみなす
                        return Encoding.Unicode;
                    }
                }
            }
            if (flag_b)
            {
                // Binary-looking data with no qualifying 00 pair cannot be identified.
                return null;
            }

            // ここまで処理して来て 0xEF 0xBB 0xBF で始まっていたら、UTF-8と判定
            if (3 < bytes.Length && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
            {
                return Encoding.UTF8;
            }

            // 文頭から ASCII(0x00～0x7F)で連続しているうちは単なる ASCII
            bool flag_a = true;
            // The data counts as plain ASCII only if it has no ESC and no byte from 80 up; bytes
            // 00–06 and 7F were already excluded. Empty input passes every earlier stage and
            // returns ASCII.
            for (int n = 0; n < len; n++)
            {
                b1 = bytes[n];
                if (b1 == 0x1B || 0x80 <= b1)
                {
                    // jis移行エスケープシーケンス
                    flag_a = false;
                    break;
                }
            }

            if (flag_a)
            {
                return Encoding.ASCII;
            }

            // JIS の ESC シーケンスを探す
            for (int n = 0; n < len - 2; n++)
            {
                // The loop stops three bytes before the end, so every sequence tested needs at
                // least three bytes, and any match returns the JIS code page.
                b1 = bytes[n];
                b2 = bytes[n + 1];
                b3 = bytes[n + 2];

                if (b1 == 0x1B)
                {
                    if (b2 == 0x24 && b3 == 0x40)
                    {
                        // JIS X 0208-1978
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == 0x24 && b3 == 0x42)
                    {
                        // JIS X 0208-1983
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == 0x28)
                    {
                        if (b3 == 0x42 || b3 == 0x4A)
                        {
                            // JIS X 0201-Latin
                            return Encoding.GetEncoding(50220);
                        }
                    }
                    else if (b2 == 0x28 && b3 == 0x49)
                    {
                        // JIS X 0201-Katakana
                        return Encoding.GetEncoding(50220);
                    }

                    // The four-byte and six-byte sequences need their own bounds checks before the
                    // later bytes are read.
                    if (n < len - 3)
                    {
                        b4 = bytes[n + 3];
                        if (b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                        {
                            // JIS X 0212-1990
                            return Encoding.GetEncoding(50220);
                        }
                        else if (n < len - 5 &&
                                 b2 == 0x26 && b3 == 0x40 && b4 == 0x1B &&
                                 bytes[n + 4] == 0x24 && bytes[n + 5] == 0x42)
                        {
                            // JIS X 0208-1990
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            // ASCII 以外で 文字の並び(SJIS かEUCならば 2 byte の文字のハズだが)を探している
            int sjis = 0;
            // Three separate scans add up the bytes that fit each encoding's lead and trail
            // ranges, and the largest total wins. A match is skipped past within its own scan, but
            // the same byte can still score in all three scans.
            int euc = 0;
            int code_utf8 = 0;

            for (int n = 0; n < len - 1; n++)
            {
                b1 = bytes[n];
                b2 = bytes[n + 1];

                // For example, the pair 82 A0 adds 2 to the SJIS score, and n then skips the trail
                // byte.
                if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)))
                {  // ASCIIでも半角カナでもない
                   // JIS X 0208-1983
                    if ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC))
                    {
                        sjis = sjis + 2;
                        n++;    // 次も SJISの場合は、もう一度ここに戻ると重複勘定となるので ジャンプ
                    }
                }
            }

            for (int n = 0; n < len - 1; n++)
            {
                b1 = bytes[n];
                b2 = bytes[n + 1];
                // EUC pairs are two bytes both from A1 to FE, or 8E followed by a half-width kana
                // byte from A1 to DF; three-byte forms start with 8F.
                if ((0xA1 <= b1 && b1 <= 0xFE && 0xA1 <= b2 && b2 <= 0xFE) || (b1 == 0x8E && 0xA1 <= b2 && b2 <= 0xDF))
                {
                    euc = euc + 2;
                    n++;
                }
                else if (n < (len - 2))
                {
                    b3 = bytes[n + 2];
                    if (b1 == 0x8F && 0xA1 <= b2 && b2 <= 0xFE && 0xA1 <= b3 && b3 <= 0xFE)
                    {
                        euc = euc + 3;
                        n = n + 2;
                    }
                }
            }

            for (int n = 0; n < len - 1; n++)
            {
                b1 = bytes[n];
                b2 = bytes[n + 1];
                // Only the two-byte and three-byte UTF-8 forms are scored here.
                if ((b1 & 0xE0) == 0xC0 && (b2 & 0xC0) == 0x80)
                {
                    code_utf8 += 2;
                    n++;
                }
                else if (n < len - 2)
                {
                    b3 = bytes[n + 2];
                    if ((b1 & 0xF0) == 0xE0 && (b2 & 0xC0) == 0x80 && (b3 & 0xC0) == 0x80)
                    {
                        code_utf8 += 3;
                        n = n + 2;
                    }
                }
            }

            // For example, E3 81 82 scores SJIS 2, because E3 81 fits the SJIS ranges, EUC 0 and
            // UTF-8 3, so UTF-8 wins. If the EUC and SJIS scores tie above UTF-8, for example 4, 4
            // and 0, no branch matches and the method returns null. When all three scores are 0,
            // the result is UTF8.
            if (euc > sjis && euc > code_utf8)
            {
                // EUC
                return Encoding.GetEncoding(51932);
            }
            else if (sjis > euc && sjis > code_utf8)
            {
                // SJIS
                return Encoding.GetEncoding(932);
            }
            else if (code_utf8 >= euc && code_utf8 >= sjis)
            {
                // UTF8
                return Encoding.UTF8;
            }

            return null;  // 文字コードを判定できない
        }

        /// <summary>
        /// The + makes an empty string fail. Any character other than space through tilde, CR, LF
        /// or tab also makes it fail.
        /// </summary>
        public static bool IsOnlyHankaku(string text)
        {
            return Regex.IsMatch(text, @"^[ -~\r\n\t]+$");
        }
        //////////////////////////////////////////
        // 文字コード 自動判別＆強制UTF-8変換ルーチン
        // 戻り値
        //  0  正常終了
        //  -1  コード判定不可
        // -2  メモ帳を起動済
        public static int FileConvert(string fname1, string fname2)
        {
            // ファイルを読み込んで、byte型の配列に入れる
            FileStream fs = new FileStream(fname1, FileMode.Open);
            // The whole file is read into memory with one Read call; FileMode.Open throws if the
            // file is missing.
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();

            // 文字コードを調べる。
            Encoding code = null;

            // This setting decides whether the bytes are inspected at all.
            if (Program.mainForm.GenFileEncoding == TGenEncoding.AutoDetect)
            {
                code = GetCode(bytes);
                if (code == null)
                {
                    return -1;// 文字コードを判定できない
                }
                else if (code != Encoding.GetEncoding(932) && code != Encoding.GetEncoding(50220) && code != Encoding.GetEncoding(51932))
                {
                    // utf-8 か utf-8 BOM で、ファイルに一度もマルチバイト文字が出てこない場合、ここにひっかる
                    EncodoKinds kind = 0;
                    // An ASCII result leaves kind at 0, so the text check below decides. For
                    // example, an ASCII file "abc\r\n" becomes UTF8 and takes the byte-copy path.
                    if (code == Encoding.UTF8 || code == Encoding.Unicode)
                        kind = DetectEncoding(bytes);

                    // Here the file is read again as text through StreamReader, and it is kept
                    // only if every character is half-width ASCII.
                    if (kind != EncodoKinds.UTF8)
                    {
                        using (var sr = new StreamReader(fname1))
                        {
                            if (IsOnlyHankaku(sr.ReadToEnd()))
                            {
                                kind = EncodoKinds.UTF8;
                                // All-ASCII text is relabelled UTF-8 so it takes the byte-copy
                                // path below; UTF-16 LE keeps its label and is re-encoded.
                                if (code != Encoding.Unicode) code = Encoding.UTF8;
                            }
                        }
                    }

                    // If the user answers Yes, Notepad opens the source file and the method
                    // returns -2; otherwise it returns -1, and no output file is written in either
                    // case.
                    if (kind != EncodoKinds.UTF8)
                    {
                        if (clsTenyaku.OtenMessage("SJIS/JIS/UEC/UTF-8以外の文字コードと判定されました。対応文字コードに変換して再度読み込んでください。\r\n簡単な変換方法は、メモ帳で開いて「名前を付けて保存」で、文字コードやエンコードの欄を「UTF-8」に設定して保存する方法です。\r\nこのファイルをメモ帳で開きますか？", 4,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Process.Start("notepad.exe", fname1);
                            return -2;
                        }
                        return -1;// 文字コードを判定できない
                    }
                }
            }
            else
            {
                // A forced setting is used without looking at the bytes.
                if (TGenEncoding.UTF8 == Program.mainForm.GenFileEncoding)
                {
                    code = Encoding.UTF8;
                }
                else if (TGenEncoding.SJIS == Program.mainForm.GenFileEncoding)
                {
                    code = Encoding.GetEncoding(932);
                }
                else if (TGenEncoding.JIS == Program.mainForm.GenFileEncoding)
                {
                    code = Encoding.GetEncoding(50220);
                }
                else if (TGenEncoding.EUC == Program.mainForm.GenFileEncoding)
                {
                    code = Encoding.GetEncoding(51932);
                }
            }

            // UTF-8 takes this path, and the bytes are not re-encoded. Only a leading BOM is
            // removed and the line endings are normalised.
            if (code == Encoding.UTF8)
            {
                // ＵＴＦ−８
                // ＢＯＭ付きの場合は、それを取り除く
                if (3 < bytes.Length && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
                {
                    // Shifts the contents left by three bytes; for example, EF BB BF 41 42 43
                    // becomes 41 42 43 once it is resized.
                    for (int n = 0; n + 3 < bytes.Length; n++)
                    {
                        bytes[n] = bytes[n + 3];
                    }
                    bytes[bytes.Length - 3] = 0; // 無くてもよいが.net バグ回避
                    bytes[bytes.Length - 2] = 0;
                    bytes[bytes.Length - 1] = 0;
                    Array.Resize(ref bytes, bytes.Length - 3);
                }

                // データをファイルに書き込む
                FileStream fs2 = new FileStream(fname2, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs2);

                // CRLF(0D0A) に変換
                for (int n = 0; n < bytes.Length; n++)
                {
                    // In UTF-8, the bytes 0D and 0A never occur inside a multibyte sequence, so
                    // scanning byte by byte is enough. For example, 61 0D 62 0A 63 is written as
                    // 61 0D 0A 62 0D 0A 63.
                    if (bytes[n] == 0x0D)
                    {
                        if (n + 1 < bytes.Length && bytes[n + 1] == 0x0A)
                        {
                            // ０Ｄ＋０Ａなら CR+LF
                            bw.Write(bytes[n]);
                        }
                        else
                        {
                            // ０Ｄ単体なら CR+LF に取り換える
                            bw.Write(bytes[n]);
                            bw.Write((byte)0x0A);
                        }
                    }
                    else if (bytes[n] == 0x0A)
                    {
                        // The previous byte is read from the input array, not from what was
                        // written, so an existing CR LF pair is not doubled.
                        if (n > 0 && bytes[n - 1] == 0x0D)
                        {
                            // ０Ｄ＋０Ａならそのまま
                            bw.Write(bytes[n]);
                        }
                        else
                        {
                            // ０Ａ単体なら CR+LF に変換
                            bw.Write((byte)0x0D);
                            bw.Write(bytes[n]);
                        }
                    }
                    else
                    {
                        bw.Write(bytes[n]);
                    }
                }
                // The writer is closed before its stream, and both are closed only on this normal
                // path.
                bw.Close();
                fs2.Close();
                // The UTF-8 path never copies the output back onto the source file.
                return 0;
            }
            else
            {
                // ＳＪＩＳ/ＪＩＳ/ＥＵＣ/ＵＴＦ−１６ を ＵＴＦ−８ に変換
                // GetString keeps a BOM as U+FEFF, so it is trimmed.
                string str = code.GetString(bytes).TrimStart('\uFEFF');
                // Encoding.UTF8.GetBytes writes no preamble, so the output has no BOM.
                byte[] Output = Encoding.UTF8.GetBytes(str);

                // データをファイルに書き込む
                FileStream fs2 = new FileStream(fname2, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs2);

                // CRLF(0D0A) に変換
                for (int n = 0; n < Output.Length; n++)
                {
                    // The same line-ending rewrite is applied to the re-encoded bytes.
                    if (Output[n] == 0x0D)
                    {
                        if (n + 1 < Output.Length && Output[n + 1] == 0x0A)
                        {
                            // ０Ｄ＋０Ａなら CR+LF
                            bw.Write(Output[n]);
                        }
                        else
                        {
                            // ０Ｄ単体なら CR+LF に取り換える
                            bw.Write(Output[n]);
                            bw.Write((byte)0x0A);
                        }
                    }
                    else if (Output[n] == 0x0A)
                    {
                        if (n > 0 && Output[n - 1] == 0x0D)
                        {
                            // ０Ｄ＋０Ａならそのまま
                            bw.Write(Output[n]);
                        }
                        else
                        {
                            // ０Ａ単体なら CR+LF に変換
                            bw.Write((byte)0x0D);
                            bw.Write(Output[n]);
                        }
                    }
                    else
                    {
                        bw.Write(Output[n]);
                    }
                }
                bw.Close();
                fs2.Close();
                // The output is copied to the source name only when no file exists there at this
                // point.
                if (File.Exists(fname1) == false)
                    File.Copy(fname2, fname1);

                return 0;
            }
        }



        // ファイル文字コードを簡易判定して、ファイル文字コードを強制SJISに変換する
        // 戻り値：0 以上なら正常、−1なら異常
        public static int FileToSjis(string fname1, string fname2)
        {
            // ファイルを読み込んで、byte型の配列に入れる
            FileStream fs = new FileStream(fname1, FileMode.Open);
            // As in FileConvert, the whole file is read into memory first.
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();

            // 文字コードを調べる。
            Encoding code = GetCode(bytes);

            // Unlike FileConvert, this method has no manual override and never prompts the user.
            if (code == null)
            {
                return -1;// 文字コードを判定できない
            }
            // Any BOM survives decoding as U+FEFF, so it is trimmed before the text is converted.
            string str = code.GetString(bytes).TrimStart('\uFEFF');

            // SJIS に変換
            byte[] Output = Encoding.GetEncoding("Shift_JIS").GetBytes(str);

            // データをファイルに書き込む
            FileStream fs2 = new FileStream(fname2, FileMode.Create);
            // The writer's encoding matters only when strings are written; Write(byte[]) writes
            // Output unchanged.
            BinaryWriter bw = new BinaryWriter(fs2, Encoding.GetEncoding("Shift_JIS"));
            bw.Write(Output);
            bw.Close();
            fs2.Close();

            // Line endings are not rewritten here, and success always returns 0.
            return 0;
        }
    }
}
