/*
 * Shows a panel of buttons, each producing a special mark string for the main form. A click puts
 * the button's text, or a fixed literal, in SpecialMark. Some handlers then pad it on one or both
 * sides with clsTenyaku.ZenSpace1, depending on the neighbouring characters in SpecialMaeMoji and
 * SpecialUsiroMoji. Every mark handler ends by sending WM_SET_POS to Program.mainForm with
 * SendMessage. The same neighbour fields drive ButtonShow, which hides certain bracket and
 * wavy-line buttons; it runs on Load and whenever this window receives WM_SHOW_MARK. Load also
 * places the panel against WakLeft and sets Program.isMarkInputShow, which FormClosed clears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TxtToBrl
{
    public class MarkInputForm : MyForm
    {
        /// <summary>
        /// The main form's own messages (WM_APP+2 and WM_APP+1), taken from Program, so the two
        /// windows always use the same values.
        /// </summary>
        private const uint WM_SET_POS = Program.TEN_MARKINPUT;
        /// <summary>
        /// Declared int so WndProc can compare it directly with Message.Msg; WM_SET_POS is uint
        /// because it is only passed out through WinAPI.SendMessage.
        /// </summary>
        private const int WM_SHOW_MARK = Program.TEN_WAKCHANGE;

        /// <summary>
        /// Result of the last click: the mark text plus any ZenSpace1 padding, complete before
        /// WM_SET_POS is sent. The line buttons append to it with +=; every other handler first
        /// replaces it with =.
        /// </summary>
        public string SpecialMark = string.Empty;
        /// <summary>
        /// Neighbour text checked by the padding and visibility rules. Empty never triggers
        /// padding: the checks either test for "" explicitly, require Length &gt;= 1, compare
        /// against a fixed mark, or (btnOthers1/3/4) find "" at index 0 so the "&lt; 0" test fails.
        /// </summary>
        public string SpecialMaeMoji = string.Empty;
        /// <summary>
        /// Counterpart of SpecialMaeMoji for the text on the other side of the insertion point.
        /// UsiroSpace, the Siji open buttons and btnKagi1Close add padding at the end of the mark
        /// based on this field.
        /// </summary>
        public string SpecialUsiroMoji = string.Empty;
        /// <summary>
        /// Screen x coordinate that SetPosForm lines the panel's right edge up with; it must be set
        /// before the form loads, because Load is its only use.
        /// </summary>
        public int WakLeft;
        
        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnMidasi2;
        private Label label3;
        private Button btnMidasi1;
        private Label label2;
        private GroupBox groupBox2;
        private Button btnTugi2;
        private Label label4;
        private Button btnTugi1;
        private Label label5;
        private GroupBox groupBox3;
        private Label label9;
        private Label label8;
        private Button btnKakko1Close;
        private Button btnKakko1Open;
        private Label label7;
        private Button btnKakko3Close;
        private Button btnKakko3Open;
        private Label label10;
        private Button btnKakko2Close;
        private Button btnKakko2Open;
        private Label label6;
        private GroupBox groupBox4;
        private Button btnArrowBoth;
        private Button btnArrowRight;
        private Button btnArrowLeft;
        private GroupBox groupBox5;
        private Button btnStar3;
        private Label label11;
        private Button btnStar2;
        private Label label12;
        private Button btnStar1;
        private Label label15;
        private GroupBox groupBox6;
        private Button btnKagi3Close;
        private Button btnKagi3Open;
        private Label label13;
        private Button btnKagi2Close;
        private Button btnKagi2Open;
        private Label label14;
        private Label label16;
        private Label label17;
        private Button btnKagi1Close;
        private Button btnKagi1Open;
        private Label label18;
        private GroupBox groupBox7;
        private Button btnSiji3Close;
        private Button btnSiji3Open;
        private Label label19;
        private Button btnSiji2Close;
        private Button btnSiji2Open;
        private Label label20;
        private Label label21;
        private Label label22;
        private Button btnSiji1Close;
        private Button btnSiji1Open;
        private Label label23;
        private GroupBox groupBox8;
        private Button btnSonyu3Close;
        private Button btnSonyu3Open;
        private Label label24;
        private Button btnSonyu2Close;
        private Button btnSonyu2Open;
        private Label label25;
        private Label label26;
        private Label label27;
        private Button btnSonyu1Close;
        private Button btnSonyu1Open;
        private Label label28;
        private GroupBox groupBox9;
        private Button btnKakomi3Close;
        private Button btnKakomi3Open;
        private Label label29;
        private Button btnKakomi2Close;
        private Button btnKakomi2Open;
        private Label label30;
        private Label label31;
        private Label label32;
        private Button btnKakomi1Close;
        private Button btnKakomi1Open;
        private Label label33;
        private GroupBox groupBox10;
        private Button btnLine3;
        private System.Windows.Forms.Label label34;
        private Button btnLine2;
        private System.Windows.Forms.Label label35;
        private Button btnLine1;
        private System.Windows.Forms.Label label36;
        private Label label37;
        private GroupBox groupBox11;
        private Button btnFuse1;
        private Button btnFuse4;
        private System.Windows.Forms.Label label38;
        private Button btnFuse3;
        private Button btnFuse2;
        private Button btnFuse5;
        private GroupBox groupBox12;
        private System.Windows.Forms.Label label40;
        private Button btnOthers4;
        private Button btnOthers6;
        private Button btnOthers1;
        private Button btnOthers3;
        private System.Windows.Forms.Label label39;
        private Button btnOthers5;
        private Button btnOthers2;
        private Button btnClose;

        public MarkInputForm()
        {
            InitializeComponent();
        }

        #region "関数"
        ///<summary>
        /// 小見出し符のボタンをクリックしたときのキャレット処理
        ///</summary>
        private void UsiroSpace()
        {
            // Break NGだったらもう1文字開ける
            if (SpecialUsiroMoji != "" && SpecialUsiroMoji != clsTenyaku.ZenSpace1)
            {
                // Padding goes after the mark only. Example: with SpecialUsiroMoji "あ" and the
                // first button, SpecialMark becomes "・、" + ZenSpace1. With "" or ZenSpace1 already
                // following, it stays "・、".
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            // SendMessage does not return until the main window has processed WM_SET_POS, so
            // SpecialMark must be fully built, padding included, before this call.
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// Same rule as UsiroSpace applied to both sides; used only by btnOthers2. Example:
        /// preceding "Ａ" and following "" gives ZenSpace1 + "＆", with nothing added at the end.
        /// </summary>
        private void ZengoSpace()
        {
            // Break NGだったらもう1文字空けたスペース入力で抑制
            if (SpecialMaeMoji != "" && SpecialMaeMoji != clsTenyaku.ZenSpace1)
            {
                // Prepending rather than appending keeps the padding on the side of the neighbour
                // that triggered it.
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            if (SpecialUsiroMoji != "" && SpecialUsiroMoji != clsTenyaku.ZenSpace1)
            {
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// Recomputes Visible for five buttons, setting each one true or false every time, so a
        /// button hidden for one neighbour reappears once the neighbours change. Each test needs
        /// the Length &gt;= 1 guard: IndexOf("") returns 0, so an empty neighbour would otherwise
        /// match every set and hide the button.
        /// </summary>
        private void ButtonShow()
        {
            //背面が「『、「」だったら、第１カギの開きボタンを非表示に
            if ((SpecialMaeMoji.Length >= 1 && "『「".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0) ||
                (SpecialUsiroMoji.Length >= 1 && "～「".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0))
            {
                // Example: SpecialMaeMoji "「" matches "『「" and hides the open bracket;
                // SpecialUsiroMoji "～" matches "～「" and hides it too. The check is a substring
                // test, so a two-character neighbour such as "『「" also matches.
                btnKagi1Open.Visible = false;
            }
            else
            {
                btnKagi1Open.Visible = true;
            }
            //背面が「～」、「」』だったら、第１カギの閉じボタンを非表示に
            if ((SpecialMaeMoji.Length >= 1 && "～」".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0) ||
                (SpecialUsiroMoji.Length >= 1 && "」』".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0))
            {
                // The close-bracket test mirrors the open one: the preceding text is checked
                // against "～」" and the following text against "」』".
                btnKagi1Close.Visible = false;
            }
            else
            {
                btnKagi1Close.Visible = true;
            }
            //背面が「～「だったら、第３の開きボタンを非表示に
            if (SpecialUsiroMoji.Length >= 1 && "～「".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0)
            {
                // Only the following text is checked here; a preceding "「" or "『" leaves
                // btnKagi3Open visible although it hides btnKagi1Open.
                btnKagi3Open.Visible = false;
            }
            else
            {
                btnKagi3Open.Visible = true;
            }
            //背面が「～」だったら、第３の閉じボタンを非表示に
            if (SpecialMaeMoji.Length >= 1 && "～」".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0)
            {
                // Only the preceding text is checked; the following text does not affect
                // btnKagi3Close.
                btnKagi3Close.Visible = false;
            }
            else
            {
                btnKagi3Close.Visible = true;
            }
            //背面が「『、」』だったら、波線を非表示に
            if ((SpecialMaeMoji.Length >= 1 && "「『".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0) ||
                (SpecialUsiroMoji.Length >= 1 && "」』".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0))
            {
                // The wavy line is hidden next to either bracket style: an opening bracket before
                // the insertion point or a closing bracket after it.
                btnLine3.Visible = false;
            }
            else
            {
                btnLine3.Visible = true;
            }
        }

        /// <summary>
        /// 特殊記号パネルの座標設定
        /// </summary>
        private void SetPosForm()
        {
            // Right edge at WakLeft: with WakLeft 900 and Width 440, x is 460. A small WakLeft can
            // give a negative x, and nothing clamps it.
            int x = WakLeft - this.Width;
            // Height difference used to centre the panel vertically on the main form. Example:
            // main form 800 high and panel 520 gives y 280, so Top becomes mainForm.Top + 140
            // (integer division).
            int y = Program.mainForm.Height - this.Height;
            this.Location = new Point(x, Program.mainForm.Top + (y / 2));
        }
        #endregion

        #region " イベント "
        private void MarkInputForm_Load(object sender, EventArgs e)
        {
            // Raised for as long as the panel is open; MarkInputForm_FormClosed lowers it again.
            Program.isMarkInputShow = true;
            if (clsTenyaku.ShowSize == TShowSize.Expansion)
            {
                Single FontLarge = 11.549999F;
                // Replaces the form font only in the Expansion size mode, keeping the current font
                // name.
                this.Font = new Font(this.Font.OriginalFontName, FontLarge);
            }
            //特殊記号入力パネルのLocation
            SetPosForm();
            if (clsTenyaku.WindowColor)
            {
                this.BackColor = Color.Ivory;
                this.groupBox1.BackColor = Color.AliceBlue;
                this.groupBox2.BackColor = Color.AliceBlue;
                this.groupBox3.BackColor = Color.AliceBlue;
                this.groupBox4.BackColor = Color.AliceBlue;
                this.groupBox5.BackColor = Color.AliceBlue;
                this.groupBox6.BackColor = Color.AliceBlue;
                this.groupBox7.BackColor = Color.AliceBlue;
                this.groupBox8.BackColor = Color.AliceBlue;
                this.groupBox9.BackColor = Color.AliceBlue;
                this.groupBox10.BackColor = Color.AliceBlue;
                this.groupBox11.BackColor = Color.AliceBlue;
                this.groupBox12.BackColor = Color.AliceBlue;
            }
            // Applies the visibility rules to the neighbour values present when the form loads;
            // later changes take effect only through WM_SHOW_MARK.
            ButtonShow();
        }

        private void MarkInputForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.isMarkInputShow = false;
        }

        // 閉じる
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which lowers Program.isMarkInputShow.
            Close();
        }

        /// <summary>
        /// 小見出し符
        /// </summary>
        private void btnMidasi1_Click(object sender, EventArgs e)
        {
            //「・、」
            SpecialMark = btnMidasi1.Text; 
            // Midasi marks can only get padding after them, never before.
            UsiroSpace();
        }
        private void btnMidasi2_Click(object sender, EventArgs e)
        {
            //「・．」
            SpecialMark = btnMidasi2.Text;
            UsiroSpace();
        }

        /// <summary>
        /// 継ぎ符
        /// </summary>
        private void btnTugi1_Click(object sender, EventArgs e)
        {
            //「＿」
            SpecialMark = btnTugi1.Text;
            // Tugi, Kakko, Kagi2/3, Sonyu, Kakomi, arrow, star, Fuse and btnOthers5/6 marks are
            // sent as they are, with no neighbour check.
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
         }
        private void btnTugi2_Click(object sender, EventArgs e)
        {
            //「＝＝」
            SpecialMark = btnTugi2.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// カッコ
        /// </summary>
        private void btnKakko1Open_Click(object sender, EventArgs e)
        {
            //「（」
            SpecialMark = btnKakko1Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakko1Close_Click(object sender, EventArgs e)
        {
            //「）」
            SpecialMark = btnKakko1Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakko2Open_Click(object sender, EventArgs e)
        {
            //「〔」
            SpecialMark = btnKakko2Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakko2Close_Click(object sender, EventArgs e)
        {
            //「〕」
            SpecialMark = btnKakko2Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakko3Open_Click(object sender, EventArgs e)
        {
            //「《」
            SpecialMark = btnKakko3Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakko3Close_Click(object sender, EventArgs e)
        {
            //「》」
            SpecialMark = btnKakko3Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// カギ
        /// </summary>
        private void btnKagi1Open_Click(object sender, EventArgs e)
        {
            SpecialMark = btnKagi1Open.Text;
            //背面指示符が「＿」だったら空白追加
            if (SpecialMaeMoji == "＿")
            {
                // Example: SpecialMaeMoji "＿" makes the mark ZenSpace1 + "「". Any other neighbour,
                // including "", leaves "「" alone.
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKagi1Close_Click(object sender, EventArgs e)
        {
            SpecialMark = btnKagi1Close.Text;
            //背面指示符が「＿」だったら空白追加
            if (SpecialUsiroMoji == "＿")
            {
                // Mirror rule: "＿" after the insertion point puts ZenSpace1 after "」".
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKagi2Open_Click(object sender, EventArgs e)
        {
            //「＜」
            SpecialMark = btnKagi2Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKagi2Close_Click(object sender, EventArgs e)
        {
            //「＞」
            SpecialMark = btnKagi2Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKagi3Open_Click(object sender, EventArgs e)
        {
            //「『」
            SpecialMark = btnKagi3Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKagi3Close_Click(object sender, EventArgs e)
        {
            //「』」
            SpecialMark = btnKagi3Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 指示符
        /// </summary>
        private void btnSiji1Open_Click(object sender, EventArgs e)
        {
            //「・「」
            SpecialMark = btnSiji1Open.Text;
            //指示符の前のデリミタ
            if (SpecialUsiroMoji.Length >= 1 && "～「".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0)
            {
                // Example: SpecialUsiroMoji "「" gives "・「" + ZenSpace1. The same append rule is
                // repeated for Siji2Open and Siji3Open.
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSiji1Close_Click(object sender, EventArgs e)
        {
            //「」、」
            SpecialMark = btnSiji1Close.Text;
            //指示符の後のデリミタ
            if (SpecialMaeMoji.Length >= 1 && "～」".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0)
            {
                // Example: SpecialMaeMoji "～" gives ZenSpace1 + "」、". Close buttons check only the
                // preceding text and pad at the front; open buttons check only the following text
                // and pad at the end.
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSiji2Open_Click(object sender, EventArgs e)
        {
            //「・「＿」
            SpecialMark = btnSiji2Open.Text;
            //指示符の前のデリミタ
            if (SpecialUsiroMoji.Length >= 1 && "～「".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0)
            {
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSiji2Close_Click(object sender, EventArgs e)
        {
            //「＿」、」
            SpecialMark = btnSiji2Close.Text;
            //指示符の後のデリミタ
            if (SpecialMaeMoji.Length >= 1 && "～」".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0)
            {
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSiji3Open_Click(object sender, EventArgs e)
        {
            //「『＿」
            SpecialMark = btnSiji3Open.Text;
            //指示符の前のデリミタ
            if (SpecialUsiroMoji.Length >= 1 && "～「".IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) >= 0)
            {
                SpecialMark += clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSiji3Close_Click(object sender, EventArgs e)
        {
            //「＿』」
            SpecialMark = btnSiji3Close.Text;
            //指示符の後のデリミタ
            if (SpecialMaeMoji.Length >= 1 && "～」".IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) >= 0)
            {
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 挿入符
        /// </summary>
        private void btnSonyu1Open_Click(object sender, EventArgs e)
        {
            //「（（」
            SpecialMark = btnSonyu1Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSonyu1Close_Click(object sender, EventArgs e)
        {
            //「））」
            SpecialMark = btnSonyu1Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        /// <summary>
        /// Sonyu2 and Sonyu3 assign string literals instead of the button Text. The literals have a
        /// space character where the button labels show □, so the label does not equal the inserted
        /// text.
        /// </summary>
        private void btnSonyu2Open_Click(object sender, EventArgs e)
        {
            //「（（□」
            SpecialMark = "（（　";
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSonyu2Close_Click(object sender, EventArgs e)
        {
            //「□））」
            SpecialMark = "　））";
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSonyu3Open_Click(object sender, EventArgs e)
        {
            //「《□」
            SpecialMark = "《　";
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnSonyu3Close_Click(object sender, EventArgs e)
        {
            //「□》」
            SpecialMark = "　》";
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 囲み
        /// </summary>
        private void btnKakomi1Open_Click(object sender, EventArgs e)
        {
            //「［」
            SpecialMark = btnKakomi1Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakomi1Close_Click(object sender, EventArgs e)
        {
            //「］」
            SpecialMark = btnKakomi1Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakomi2Open_Click(object sender, EventArgs e)
        {
            //「｛」
            SpecialMark = btnKakomi2Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakomi2Close_Click(object sender, EventArgs e)
        {
            //「｝」
            SpecialMark = btnKakomi2Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakomi3Open_Click(object sender, EventArgs e)
        {
            //「〈」
            SpecialMark = btnKakomi3Open.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnKakomi3Close_Click(object sender, EventArgs e)
        {
            //「〉」
            SpecialMark = btnKakomi3Close.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 矢印
        /// </summary>
        private void btnArrowLeft_Click(object sender, EventArgs e)
        {
            //「←」
            SpecialMark = btnArrowLeft.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnArrowRight_Click(object sender, EventArgs e)
        {
            //「→」
            SpecialMark = btnArrowRight.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnArrowBoth_Click(object sender, EventArgs e)
        {
            //「←→」
            SpecialMark = btnArrowBoth.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 星印
        /// </summary>
        private void btnStar1_Click(object sender, EventArgs e)
        {
            //「☆」
            SpecialMark = btnStar1.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnStar2_Click(object sender, EventArgs e)
        {
            //「★」
            SpecialMark = btnStar2.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnStar3_Click(object sender, EventArgs e)
        {
            //「▼」
            SpecialMark = btnStar3.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 線類
        /// </summary>
        private void btnLine1_Click(object sender, EventArgs e)
        {
            //「－」
            SpecialMark += btnLine1.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        /// <summary>
        /// Line buttons append with += and send WM_SET_POS like the others; the main form inserts
        /// the mark at the caret and clears SpecialMark, so repeated clicks build a longer line.
        /// </summary>
        private void btnLine2_Click(object sender, EventArgs e)
        {
            //「・・」
            SpecialMark += btnLine2.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnLine3_Click(object sender, EventArgs e)
        {
            //「～」
            SpecialMark += btnLine3.Text;
            // btnLine3 may be hidden by ButtonShow when a bracket is adjacent, so this handler can
            // then only be reached after the neighbours change.
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// 伏せ字
        /// </summary>
        private void btnFuse1_Click(object sender, EventArgs e)
        {
            //「〇」
            SpecialMark = btnFuse1.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnFuse2_Click(object sender, EventArgs e)
        {
            //「△」
            SpecialMark = btnFuse2.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnFuse3_Click(object sender, EventArgs e)
        {
            //「□」
            SpecialMark = btnFuse3.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnFuse4_Click(object sender, EventArgs e)
        {
            //「×」
            SpecialMark = btnFuse4.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnFuse5_Click(object sender, EventArgs e)
        {
            //「●」
            SpecialMark = btnFuse5.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }

        /// <summary>
        /// その他
        /// </summary>
        private void btnOthers1_Click(object sender, EventArgs e)
        {
            //「％」
            SpecialMark = btnOthers1.Text;
            //指定文字列の前の文字列
            if ((clsTenyaku.MaeMark + clsTenyaku.AlphNumWakati + clsTenyaku.ZenSpace1).IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            //指定文字列の後の文字列
            if ((clsTenyaku.UsiroMark + clsTenyaku.HiraganaWakati + clsTenyaku.ZenSpace1).IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = SpecialMark + clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnOthers2_Click(object sender, EventArgs e)
        {
            //「＆」
            SpecialMark = btnOthers2.Text;
            // btnOthers2 is the only handler that delegates both-side padding to ZengoSpace.
            ZengoSpace();
        }
        private void btnOthers3_Click(object sender, EventArgs e)
        {
            //「＃」
            SpecialMark = btnOthers3.Text;
            //指定文字列の前の文字列
            if ((clsTenyaku.MaeMark + clsTenyaku.Numeric + "　＃").IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            //指定文字列の後の文字列
            if ((clsTenyaku.UsiroMark + clsTenyaku.Numeric + "　＃").IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = SpecialMark + clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnOthers4_Click(object sender, EventArgs e)
        {
            //「＊」
            SpecialMark = btnOthers4.Text;
            //指定文字列の前の文字列
            if ((clsTenyaku.MaeMark + clsTenyaku.Numeric + "　＊").IndexOf(SpecialMaeMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = clsTenyaku.ZenSpace1 + SpecialMark;
            }
            //指定文字列の後の文字列
            if ((clsTenyaku.UsiroMark + clsTenyaku.Numeric + "　＊").IndexOf(SpecialUsiroMoji, System.StringComparison.Ordinal) < 0)
            {
                SpecialMark = SpecialMark + clsTenyaku.ZenSpace1;
            }
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnOthers5_Click(object sender, EventArgs e)
        {
            //「※」
            SpecialMark = btnOthers5.Text;
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        private void btnOthers6_Click(object sender, EventArgs e)
        {
            //「／ふふに」
            SpecialMark = btnOthers6.Text;
            // Inserts the whole button text as one mark, with no neighbour check.
            WinAPI.SendMessage(Program.mainForm.Handle, WM_SET_POS, 0, 0);
        }
        #endregion

        /// <summary>
        /// Code-access-security demand for unmanaged-code permission, placed on this override of
        /// the window procedure.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // The base window procedure handles every message first; WM_SHOW_MARK additionally
            // re-runs ButtonShow, so sending it after changing SpecialMaeMoji or SpecialUsiroMoji
            // refreshes the buttons.
            base.WndProc(ref m);
            if (m.Msg == WM_SHOW_MARK)
            {
                ButtonShow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on explicit disposal and only when it was
            // created; the base call disposes the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each button's Click to its handler. Renaming a handler means
        /// updating its += line here. Layout is suspended for every group box and for the form
        /// while positions are set, then resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkInputForm));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMidasi2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnMidasi1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnTugi2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTugi1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnKakko3Close = new System.Windows.Forms.Button();
            this.btnKakko3Open = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnKakko2Close = new System.Windows.Forms.Button();
            this.btnKakko2Open = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnKakko1Close = new System.Windows.Forms.Button();
            this.btnKakko1Open = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnArrowBoth = new System.Windows.Forms.Button();
            this.btnArrowRight = new System.Windows.Forms.Button();
            this.btnArrowLeft = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnStar3 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btnStar2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnStar1 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnKagi3Close = new System.Windows.Forms.Button();
            this.btnKagi3Open = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnKagi2Close = new System.Windows.Forms.Button();
            this.btnKagi2Open = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnKagi1Close = new System.Windows.Forms.Button();
            this.btnKagi1Open = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnSiji3Close = new System.Windows.Forms.Button();
            this.btnSiji3Open = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.btnSiji2Close = new System.Windows.Forms.Button();
            this.btnSiji2Open = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnSiji1Close = new System.Windows.Forms.Button();
            this.btnSiji1Open = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnSonyu3Close = new System.Windows.Forms.Button();
            this.btnSonyu3Open = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.btnSonyu2Close = new System.Windows.Forms.Button();
            this.btnSonyu2Open = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.btnSonyu1Close = new System.Windows.Forms.Button();
            this.btnSonyu1Open = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnKakomi3Close = new System.Windows.Forms.Button();
            this.btnKakomi3Open = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.btnKakomi2Close = new System.Windows.Forms.Button();
            this.btnKakomi2Open = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.btnKakomi1Close = new System.Windows.Forms.Button();
            this.btnKakomi1Open = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btnLine3 = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.btnLine2 = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.btnLine1 = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.btnFuse5 = new System.Windows.Forms.Button();
            this.btnFuse1 = new System.Windows.Forms.Button();
            this.btnFuse4 = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.btnFuse3 = new System.Windows.Forms.Button();
            this.btnFuse2 = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.btnOthers4 = new System.Windows.Forms.Button();
            this.btnOthers6 = new System.Windows.Forms.Button();
            this.btnOthers1 = new System.Windows.Forms.Button();
            this.btnOthers3 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.btnOthers5 = new System.Windows.Forms.Button();
            this.btnOthers2 = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(33, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(362, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "分かち書きエリアに挿入したい記号のボタンををクリックして下さい。\r\n線類をクリックしたときは、閉じるボタンを押さないとこのパネルは閉じません。\r\n特殊記号の前や後にマス" +
    "空けが必要な場合は、ユーザーが入力して下さい。";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMidasi2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnMidasi1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 53);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "小見出し符";
            // 
            // btnMidasi2
            // 
            this.btnMidasi2.AccessibleDescription = "小見出し符 第２";
            this.btnMidasi2.Location = new System.Drawing.Point(110, 21);
            this.btnMidasi2.Name = "btnMidasi2";
            this.btnMidasi2.Size = new System.Drawing.Size(39, 23);
            this.btnMidasi2.TabIndex = 3;
            this.btnMidasi2.Text = "・．";
            this.btnMidasi2.UseVisualStyleBackColor = true;
            this.btnMidasi2.Click += new System.EventHandler(this.btnMidasi2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(83, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "第２";
            // 
            // btnMidasi1
            // 
            this.btnMidasi1.AccessibleDescription = "小見出し符 第１";
            this.btnMidasi1.Location = new System.Drawing.Point(37, 21);
            this.btnMidasi1.Name = "btnMidasi1";
            this.btnMidasi1.Size = new System.Drawing.Size(39, 23);
            this.btnMidasi1.TabIndex = 1;
            this.btnMidasi1.Text = "・、";
            this.btnMidasi1.UseVisualStyleBackColor = true;
            this.btnMidasi1.Click += new System.EventHandler(this.btnMidasi1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "第１";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnTugi2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnTugi1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(12, 119);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(156, 53);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "継ぎ符";
            // 
            // btnTugi2
            // 
            this.btnTugi2.AccessibleDescription = "繋ぎ符 第２";
            this.btnTugi2.Location = new System.Drawing.Point(110, 21);
            this.btnTugi2.Name = "btnTugi2";
            this.btnTugi2.Size = new System.Drawing.Size(39, 23);
            this.btnTugi2.TabIndex = 3;
            this.btnTugi2.Text = "＝＝";
            this.btnTugi2.UseVisualStyleBackColor = true;
            this.btnTugi2.Click += new System.EventHandler(this.btnTugi2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(83, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "第２";
            // 
            // btnTugi1
            // 
            this.btnTugi1.AccessibleDescription = "繋ぎ符 第１";
            this.btnTugi1.Location = new System.Drawing.Point(37, 21);
            this.btnTugi1.Name = "btnTugi1";
            this.btnTugi1.Size = new System.Drawing.Size(39, 23);
            this.btnTugi1.TabIndex = 1;
            this.btnTugi1.Text = "＿";
            this.btnTugi1.UseVisualStyleBackColor = true;
            this.btnTugi1.Click += new System.EventHandler(this.btnTugi1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "第１";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnKakko3Close);
            this.groupBox3.Controls.Add(this.btnKakko3Open);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.btnKakko2Close);
            this.groupBox3.Controls.Add(this.btnKakko2Open);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.btnKakko1Close);
            this.groupBox3.Controls.Add(this.btnKakko1Open);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(174, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(156, 112);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "カッコ類";
            // 
            // btnKakko3Close
            // 
            this.btnKakko3Close.AccessibleDescription = "２重カッコ 閉じ";
            this.btnKakko3Close.Location = new System.Drawing.Point(113, 83);
            this.btnKakko3Close.Name = "btnKakko3Close";
            this.btnKakko3Close.Size = new System.Drawing.Size(31, 23);
            this.btnKakko3Close.TabIndex = 10;
            this.btnKakko3Close.Text = "》";
            this.btnKakko3Close.UseVisualStyleBackColor = true;
            this.btnKakko3Close.Click += new System.EventHandler(this.btnKakko3Close_Click);
            // 
            // btnKakko3Open
            // 
            this.btnKakko3Open.AccessibleDescription = "２重カッコ 開き";
            this.btnKakko3Open.Location = new System.Drawing.Point(78, 83);
            this.btnKakko3Open.Name = "btnKakko3Open";
            this.btnKakko3Open.Size = new System.Drawing.Size(31, 23);
            this.btnKakko3Open.TabIndex = 9;
            this.btnKakko3Open.Text = "《";
            this.btnKakko3Open.UseVisualStyleBackColor = true;
            this.btnKakko3Open.Click += new System.EventHandler(this.btnKakko3Open_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "２重カッコ";
            // 
            // btnKakko2Close
            // 
            this.btnKakko2Close.AccessibleDescription = "第２カッコ 閉じ";
            this.btnKakko2Close.Location = new System.Drawing.Point(113, 56);
            this.btnKakko2Close.Name = "btnKakko2Close";
            this.btnKakko2Close.Size = new System.Drawing.Size(31, 23);
            this.btnKakko2Close.TabIndex = 7;
            this.btnKakko2Close.Text = "〕";
            this.btnKakko2Close.UseVisualStyleBackColor = true;
            this.btnKakko2Close.Click += new System.EventHandler(this.btnKakko2Close_Click);
            // 
            // btnKakko2Open
            // 
            this.btnKakko2Open.AccessibleDescription = "第２カッコ 開き";
            this.btnKakko2Open.Location = new System.Drawing.Point(78, 56);
            this.btnKakko2Open.Name = "btnKakko2Open";
            this.btnKakko2Open.Size = new System.Drawing.Size(31, 23);
            this.btnKakko2Open.TabIndex = 6;
            this.btnKakko2Open.Text = "〔";
            this.btnKakko2Open.UseVisualStyleBackColor = true;
            this.btnKakko2Open.Click += new System.EventHandler(this.btnKakko2Open_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "第２カッコ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(115, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "閉じ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(83, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "開き";
            // 
            // btnKakko1Close
            // 
            this.btnKakko1Close.AccessibleDescription = "第１カッコ 閉じ";
            this.btnKakko1Close.Location = new System.Drawing.Point(113, 30);
            this.btnKakko1Close.Name = "btnKakko1Close";
            this.btnKakko1Close.Size = new System.Drawing.Size(31, 23);
            this.btnKakko1Close.TabIndex = 4;
            this.btnKakko1Close.Text = "）";
            this.btnKakko1Close.UseVisualStyleBackColor = true;
            this.btnKakko1Close.Click += new System.EventHandler(this.btnKakko1Close_Click);
            // 
            // btnKakko1Open
            // 
            this.btnKakko1Open.AccessibleDescription = "第１カッコ 開き";
            this.btnKakko1Open.Location = new System.Drawing.Point(78, 30);
            this.btnKakko1Open.Name = "btnKakko1Open";
            this.btnKakko1Open.Size = new System.Drawing.Size(31, 23);
            this.btnKakko1Open.TabIndex = 3;
            this.btnKakko1Open.Text = "（";
            this.btnKakko1Open.UseVisualStyleBackColor = true;
            this.btnKakko1Open.Click += new System.EventHandler(this.btnKakko1Open_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "第１カッコ";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnArrowBoth);
            this.groupBox4.Controls.Add(this.btnArrowRight);
            this.groupBox4.Controls.Add(this.btnArrowLeft);
            this.groupBox4.Location = new System.Drawing.Point(336, 60);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(82, 79);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "矢印";
            // 
            // btnArrowBoth
            // 
            this.btnArrowBoth.AccessibleDescription = "左右矢印";
            this.btnArrowBoth.Location = new System.Drawing.Point(6, 47);
            this.btnArrowBoth.Name = "btnArrowBoth";
            this.btnArrowBoth.Size = new System.Drawing.Size(68, 23);
            this.btnArrowBoth.TabIndex = 2;
            this.btnArrowBoth.Text = "←→";
            this.btnArrowBoth.UseVisualStyleBackColor = true;
            this.btnArrowBoth.Click += new System.EventHandler(this.btnArrowBoth_Click);
            // 
            // btnArrowRight
            // 
            this.btnArrowRight.AccessibleDescription = "右矢印";
            this.btnArrowRight.Location = new System.Drawing.Point(43, 18);
            this.btnArrowRight.Name = "btnArrowRight";
            this.btnArrowRight.Size = new System.Drawing.Size(31, 23);
            this.btnArrowRight.TabIndex = 1;
            this.btnArrowRight.Text = "→";
            this.btnArrowRight.UseVisualStyleBackColor = true;
            this.btnArrowRight.Click += new System.EventHandler(this.btnArrowRight_Click);
            // 
            // btnArrowLeft
            // 
            this.btnArrowLeft.AccessibleDescription = "左矢印";
            this.btnArrowLeft.Location = new System.Drawing.Point(6, 18);
            this.btnArrowLeft.Name = "btnArrowLeft";
            this.btnArrowLeft.Size = new System.Drawing.Size(31, 23);
            this.btnArrowLeft.TabIndex = 0;
            this.btnArrowLeft.Text = "←";
            this.btnArrowLeft.UseVisualStyleBackColor = true;
            this.btnArrowLeft.Click += new System.EventHandler(this.btnArrowLeft_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnStar3);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.btnStar2);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.btnStar1);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new System.Drawing.Point(336, 148);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(84, 102);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "星印";
            // 
            // btnStar3
            // 
            this.btnStar3.AccessibleDescription = "星印第３";
            this.btnStar3.Location = new System.Drawing.Point(41, 73);
            this.btnStar3.Name = "btnStar3";
            this.btnStar3.Size = new System.Drawing.Size(31, 23);
            this.btnStar3.TabIndex = 5;
            this.btnStar3.Text = "▼";
            this.btnStar3.UseVisualStyleBackColor = true;
            this.btnStar3.Click += new System.EventHandler(this.btnStar3_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "第３";
            // 
            // btnStar2
            // 
            this.btnStar2.AccessibleDescription = "星印第２";
            this.btnStar2.Location = new System.Drawing.Point(41, 46);
            this.btnStar2.Name = "btnStar2";
            this.btnStar2.Size = new System.Drawing.Size(31, 23);
            this.btnStar2.TabIndex = 3;
            this.btnStar2.Text = "★";
            this.btnStar2.UseVisualStyleBackColor = true;
            this.btnStar2.Click += new System.EventHandler(this.btnStar2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 51);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "第２";
            // 
            // btnStar1
            // 
            this.btnStar1.AccessibleDescription = "星印第１";
            this.btnStar1.Location = new System.Drawing.Point(41, 20);
            this.btnStar1.Name = "btnStar1";
            this.btnStar1.Size = new System.Drawing.Size(31, 23);
            this.btnStar1.TabIndex = 1;
            this.btnStar1.Text = "☆";
            this.btnStar1.UseVisualStyleBackColor = true;
            this.btnStar1.Click += new System.EventHandler(this.btnStar1_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "第１";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnKagi3Close);
            this.groupBox6.Controls.Add(this.btnKagi3Open);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.btnKagi2Close);
            this.groupBox6.Controls.Add(this.btnKagi2Open);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.btnKagi1Close);
            this.groupBox6.Controls.Add(this.btnKagi1Open);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Location = new System.Drawing.Point(12, 178);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(156, 112);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "カギ類";
            // 
            // btnKagi3Close
            // 
            this.btnKagi3Close.AccessibleDescription = "２重カギ 閉じ";
            this.btnKagi3Close.Location = new System.Drawing.Point(115, 83);
            this.btnKagi3Close.Name = "btnKagi3Close";
            this.btnKagi3Close.Size = new System.Drawing.Size(31, 23);
            this.btnKagi3Close.TabIndex = 10;
            this.btnKagi3Close.Text = "』";
            this.btnKagi3Close.UseVisualStyleBackColor = true;
            this.btnKagi3Close.Click += new System.EventHandler(this.btnKagi3Close_Click);
            // 
            // btnKagi3Open
            // 
            this.btnKagi3Open.AccessibleDescription = "２重カギ 開き";
            this.btnKagi3Open.Location = new System.Drawing.Point(80, 83);
            this.btnKagi3Open.Name = "btnKagi3Open";
            this.btnKagi3Open.Size = new System.Drawing.Size(31, 23);
            this.btnKagi3Open.TabIndex = 9;
            this.btnKagi3Open.Text = "『";
            this.btnKagi3Open.UseVisualStyleBackColor = true;
            this.btnKagi3Open.Click += new System.EventHandler(this.btnKagi3Open_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 12);
            this.label13.TabIndex = 8;
            this.label13.Text = "２重カギ";
            // 
            // btnKagi2Close
            // 
            this.btnKagi2Close.AccessibleDescription = "第２カギ 閉じ";
            this.btnKagi2Close.Location = new System.Drawing.Point(115, 56);
            this.btnKagi2Close.Name = "btnKagi2Close";
            this.btnKagi2Close.Size = new System.Drawing.Size(31, 23);
            this.btnKagi2Close.TabIndex = 7;
            this.btnKagi2Close.Text = "＞";
            this.btnKagi2Close.UseVisualStyleBackColor = true;
            this.btnKagi2Close.Click += new System.EventHandler(this.btnKagi2Close_Click);
            // 
            // btnKagi2Open
            // 
            this.btnKagi2Open.AccessibleDescription = "第２カギ 開き";
            this.btnKagi2Open.Location = new System.Drawing.Point(80, 56);
            this.btnKagi2Open.Name = "btnKagi2Open";
            this.btnKagi2Open.Size = new System.Drawing.Size(31, 23);
            this.btnKagi2Open.TabIndex = 6;
            this.btnKagi2Open.Text = "＜";
            this.btnKagi2Open.UseVisualStyleBackColor = true;
            this.btnKagi2Open.Click += new System.EventHandler(this.btnKagi2Open_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 61);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "第２カギ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(117, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(26, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "閉じ";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(85, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(26, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "開き";
            // 
            // btnKagi1Close
            // 
            this.btnKagi1Close.AccessibleDescription = "第１カギ 閉じ";
            this.btnKagi1Close.Location = new System.Drawing.Point(115, 30);
            this.btnKagi1Close.Name = "btnKagi1Close";
            this.btnKagi1Close.Size = new System.Drawing.Size(31, 23);
            this.btnKagi1Close.TabIndex = 4;
            this.btnKagi1Close.Text = "」";
            this.btnKagi1Close.UseVisualStyleBackColor = true;
            this.btnKagi1Close.Click += new System.EventHandler(this.btnKagi1Close_Click);
            // 
            // btnKagi1Open
            // 
            this.btnKagi1Open.AccessibleDescription = "第１カギ 開き";
            this.btnKagi1Open.Location = new System.Drawing.Point(80, 30);
            this.btnKagi1Open.Name = "btnKagi1Open";
            this.btnKagi1Open.Size = new System.Drawing.Size(31, 23);
            this.btnKagi1Open.TabIndex = 3;
            this.btnKagi1Open.Text = "「";
            this.btnKagi1Open.UseVisualStyleBackColor = true;
            this.btnKagi1Open.Click += new System.EventHandler(this.btnKagi1Open_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 35);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(44, 12);
            this.label18.TabIndex = 2;
            this.label18.Text = "第１カギ";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnSiji3Close);
            this.groupBox7.Controls.Add(this.btnSiji3Open);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.btnSiji2Close);
            this.groupBox7.Controls.Add(this.btnSiji2Open);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.btnSiji1Close);
            this.groupBox7.Controls.Add(this.btnSiji1Open);
            this.groupBox7.Controls.Add(this.label23);
            this.groupBox7.Location = new System.Drawing.Point(174, 178);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(156, 112);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "指示符類";
            // 
            // btnSiji3Close
            // 
            this.btnSiji3Close.AccessibleDescription = "第３指示符 閉じ";
            this.btnSiji3Close.Location = new System.Drawing.Point(108, 83);
            this.btnSiji3Close.Name = "btnSiji3Close";
            this.btnSiji3Close.Size = new System.Drawing.Size(40, 23);
            this.btnSiji3Close.TabIndex = 10;
            this.btnSiji3Close.Text = "＿』";
            this.btnSiji3Close.UseVisualStyleBackColor = true;
            this.btnSiji3Close.Click += new System.EventHandler(this.btnSiji3Close_Click);
            // 
            // btnSiji3Open
            // 
            this.btnSiji3Open.AccessibleDescription = "第３指示符 開き";
            this.btnSiji3Open.Location = new System.Drawing.Point(66, 83);
            this.btnSiji3Open.Name = "btnSiji3Open";
            this.btnSiji3Open.Size = new System.Drawing.Size(40, 23);
            this.btnSiji3Open.TabIndex = 9;
            this.btnSiji3Open.Text = "『＿";
            this.btnSiji3Open.UseVisualStyleBackColor = true;
            this.btnSiji3Open.Click += new System.EventHandler(this.btnSiji3Open_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 88);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 12);
            this.label19.TabIndex = 8;
            this.label19.Text = "第３指示符";
            // 
            // btnSiji2Close
            // 
            this.btnSiji2Close.AccessibleDescription = "第２指示符 閉じ";
            this.btnSiji2Close.Location = new System.Drawing.Point(108, 56);
            this.btnSiji2Close.Name = "btnSiji2Close";
            this.btnSiji2Close.Size = new System.Drawing.Size(40, 23);
            this.btnSiji2Close.TabIndex = 7;
            this.btnSiji2Close.Text = "＿」、";
            this.btnSiji2Close.UseVisualStyleBackColor = true;
            this.btnSiji2Close.Click += new System.EventHandler(this.btnSiji2Close_Click);
            // 
            // btnSiji2Open
            // 
            this.btnSiji2Open.AccessibleDescription = "第２指示符 開き";
            this.btnSiji2Open.Location = new System.Drawing.Point(66, 56);
            this.btnSiji2Open.Name = "btnSiji2Open";
            this.btnSiji2Open.Size = new System.Drawing.Size(40, 23);
            this.btnSiji2Open.TabIndex = 6;
            this.btnSiji2Open.Text = "・「＿";
            this.btnSiji2Open.UseVisualStyleBackColor = true;
            this.btnSiji2Open.Click += new System.EventHandler(this.btnSiji2Open_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 61);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(61, 12);
            this.label20.TabIndex = 5;
            this.label20.Text = "第２指示符";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(115, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(26, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "閉じ";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(73, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 12);
            this.label22.TabIndex = 0;
            this.label22.Text = "開き";
            // 
            // btnSiji1Close
            // 
            this.btnSiji1Close.AccessibleDescription = "第１指示符 閉じ";
            this.btnSiji1Close.Location = new System.Drawing.Point(108, 30);
            this.btnSiji1Close.Name = "btnSiji1Close";
            this.btnSiji1Close.Size = new System.Drawing.Size(40, 23);
            this.btnSiji1Close.TabIndex = 4;
            this.btnSiji1Close.Text = "」、";
            this.btnSiji1Close.UseVisualStyleBackColor = true;
            this.btnSiji1Close.Click += new System.EventHandler(this.btnSiji1Close_Click);
            // 
            // btnSiji1Open
            // 
            this.btnSiji1Open.AccessibleDescription = "第１指示符 開き";
            this.btnSiji1Open.Location = new System.Drawing.Point(66, 30);
            this.btnSiji1Open.Name = "btnSiji1Open";
            this.btnSiji1Open.Size = new System.Drawing.Size(40, 23);
            this.btnSiji1Open.TabIndex = 3;
            this.btnSiji1Open.Text = "・「";
            this.btnSiji1Open.UseVisualStyleBackColor = true;
            this.btnSiji1Open.Click += new System.EventHandler(this.btnSiji1Open_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 35);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(61, 12);
            this.label23.TabIndex = 2;
            this.label23.Text = "第１指示符";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnSonyu3Close);
            this.groupBox8.Controls.Add(this.btnSonyu3Open);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Controls.Add(this.btnSonyu2Close);
            this.groupBox8.Controls.Add(this.btnSonyu2Open);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.label26);
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.btnSonyu1Close);
            this.groupBox8.Controls.Add(this.btnSonyu1Open);
            this.groupBox8.Controls.Add(this.label28);
            this.groupBox8.Location = new System.Drawing.Point(12, 296);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(156, 112);
            this.groupBox8.TabIndex = 8;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "挿入符類";
            // 
            // btnSonyu3Close
            // 
            this.btnSonyu3Close.AccessibleDescription = "第２段落挿入符 閉じ";
            this.btnSonyu3Close.Location = new System.Drawing.Point(116, 83);
            this.btnSonyu3Close.Name = "btnSonyu3Close";
            this.btnSonyu3Close.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu3Close.TabIndex = 10;
            this.btnSonyu3Close.Text = "□》";
            this.btnSonyu3Close.UseVisualStyleBackColor = true;
            this.btnSonyu3Close.Click += new System.EventHandler(this.btnSonyu3Close_Click);
            // 
            // btnSonyu3Open
            // 
            this.btnSonyu3Open.AccessibleDescription = "第２段落挿入符 開き";
            this.btnSonyu3Open.Location = new System.Drawing.Point(78, 83);
            this.btnSonyu3Open.Name = "btnSonyu3Open";
            this.btnSonyu3Open.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu3Open.TabIndex = 9;
            this.btnSonyu3Open.Text = "《□";
            this.btnSonyu3Open.UseVisualStyleBackColor = true;
            this.btnSonyu3Open.Click += new System.EventHandler(this.btnSonyu3Open_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.label24.Location = new System.Drawing.Point(2, 88);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(79, 11);
            this.label24.TabIndex = 8;
            this.label24.Text = "第２段落挿入符";
            // 
            // btnSonyu2Close
            // 
            this.btnSonyu2Close.AccessibleDescription = "第１段落挿入符 閉じ";
            this.btnSonyu2Close.Location = new System.Drawing.Point(116, 56);
            this.btnSonyu2Close.Name = "btnSonyu2Close";
            this.btnSonyu2Close.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu2Close.TabIndex = 7;
            this.btnSonyu2Close.Text = "□））";
            this.btnSonyu2Close.UseVisualStyleBackColor = true;
            this.btnSonyu2Close.Click += new System.EventHandler(this.btnSonyu2Close_Click);
            // 
            // btnSonyu2Open
            // 
            this.btnSonyu2Open.AccessibleDescription = "第１段落挿入符 開き";
            this.btnSonyu2Open.Location = new System.Drawing.Point(78, 56);
            this.btnSonyu2Open.Name = "btnSonyu2Open";
            this.btnSonyu2Open.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu2Open.TabIndex = 6;
            this.btnSonyu2Open.Text = "（（□";
            this.btnSonyu2Open.UseVisualStyleBackColor = true;
            this.btnSonyu2Open.Click += new System.EventHandler(this.btnSonyu2Open_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.label25.Location = new System.Drawing.Point(2, 61);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(79, 11);
            this.label25.TabIndex = 5;
            this.label25.Text = "第１段落挿入符";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(122, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(26, 12);
            this.label26.TabIndex = 1;
            this.label26.Text = "閉じ";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(84, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(26, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "開き";
            // 
            // btnSonyu1Close
            // 
            this.btnSonyu1Close.AccessibleDescription = "点訳者挿入符 閉じ";
            this.btnSonyu1Close.Location = new System.Drawing.Point(116, 30);
            this.btnSonyu1Close.Name = "btnSonyu1Close";
            this.btnSonyu1Close.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu1Close.TabIndex = 4;
            this.btnSonyu1Close.Text = "））";
            this.btnSonyu1Close.UseVisualStyleBackColor = true;
            this.btnSonyu1Close.Click += new System.EventHandler(this.btnSonyu1Close_Click);
            // 
            // btnSonyu1Open
            // 
            this.btnSonyu1Open.AccessibleDescription = "点訳者挿入符 開き";
            this.btnSonyu1Open.Location = new System.Drawing.Point(78, 30);
            this.btnSonyu1Open.Name = "btnSonyu1Open";
            this.btnSonyu1Open.Size = new System.Drawing.Size(38, 23);
            this.btnSonyu1Open.TabIndex = 3;
            this.btnSonyu1Open.Text = "（（";
            this.btnSonyu1Open.UseVisualStyleBackColor = true;
            this.btnSonyu1Open.Click += new System.EventHandler(this.btnSonyu1Open_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.label28.Location = new System.Drawing.Point(2, 35);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(71, 11);
            this.label28.TabIndex = 2;
            this.label28.Text = "点訳者挿入符";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btnKakomi3Close);
            this.groupBox9.Controls.Add(this.btnKakomi3Open);
            this.groupBox9.Controls.Add(this.label29);
            this.groupBox9.Controls.Add(this.btnKakomi2Close);
            this.groupBox9.Controls.Add(this.btnKakomi2Open);
            this.groupBox9.Controls.Add(this.label30);
            this.groupBox9.Controls.Add(this.label31);
            this.groupBox9.Controls.Add(this.label32);
            this.groupBox9.Controls.Add(this.btnKakomi1Close);
            this.groupBox9.Controls.Add(this.btnKakomi1Open);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Location = new System.Drawing.Point(174, 296);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(156, 112);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "その他の囲み";
            // 
            // btnKakomi3Close
            // 
            this.btnKakomi3Close.AccessibleDescription = "情報処理符 閉じ";
            this.btnKakomi3Close.Location = new System.Drawing.Point(108, 83);
            this.btnKakomi3Close.Name = "btnKakomi3Close";
            this.btnKakomi3Close.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi3Close.TabIndex = 10;
            this.btnKakomi3Close.Text = "〉";
            this.btnKakomi3Close.UseVisualStyleBackColor = true;
            this.btnKakomi3Close.Click += new System.EventHandler(this.btnKakomi3Close_Click);
            // 
            // btnKakomi3Open
            // 
            this.btnKakomi3Open.AccessibleDescription = "情報処理符 開き";
            this.btnKakomi3Open.Location = new System.Drawing.Point(66, 83);
            this.btnKakomi3Open.Name = "btnKakomi3Open";
            this.btnKakomi3Open.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi3Open.TabIndex = 9;
            this.btnKakomi3Open.Text = "〈";
            this.btnKakomi3Open.UseVisualStyleBackColor = true;
            this.btnKakomi3Open.Click += new System.EventHandler(this.btnKakomi3Open_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(3, 88);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 8;
            this.label29.Text = "情報処理";
            // 
            // btnKakomi2Close
            // 
            this.btnKakomi2Close.AccessibleDescription = "外国語引用符 閉じ";
            this.btnKakomi2Close.Location = new System.Drawing.Point(108, 56);
            this.btnKakomi2Close.Name = "btnKakomi2Close";
            this.btnKakomi2Close.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi2Close.TabIndex = 7;
            this.btnKakomi2Close.Text = "｝";
            this.btnKakomi2Close.UseVisualStyleBackColor = true;
            this.btnKakomi2Close.Click += new System.EventHandler(this.btnKakomi2Close_Click);
            // 
            // btnKakomi2Open
            // 
            this.btnKakomi2Open.AccessibleDescription = "外国語引用符 開き";
            this.btnKakomi2Open.Location = new System.Drawing.Point(66, 56);
            this.btnKakomi2Open.Name = "btnKakomi2Open";
            this.btnKakomi2Open.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi2Open.TabIndex = 6;
            this.btnKakomi2Open.Text = "｛";
            this.btnKakomi2Open.UseVisualStyleBackColor = true;
            this.btnKakomi2Open.Click += new System.EventHandler(this.btnKakomi2Open_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(3, 61);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 5;
            this.label30.Text = "外国語引用";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(115, 13);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(26, 12);
            this.label31.TabIndex = 1;
            this.label31.Text = "閉じ";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(73, 13);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(26, 12);
            this.label32.TabIndex = 0;
            this.label32.Text = "開き";
            // 
            // btnKakomi1Close
            // 
            this.btnKakomi1Close.AccessibleDescription = "番号付注釈 閉じ";
            this.btnKakomi1Close.Location = new System.Drawing.Point(108, 30);
            this.btnKakomi1Close.Name = "btnKakomi1Close";
            this.btnKakomi1Close.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi1Close.TabIndex = 4;
            this.btnKakomi1Close.Text = "］";
            this.btnKakomi1Close.UseVisualStyleBackColor = true;
            this.btnKakomi1Close.Click += new System.EventHandler(this.btnKakomi1Close_Click);
            // 
            // btnKakomi1Open
            // 
            this.btnKakomi1Open.AccessibleDescription = "番号付注釈 開き";
            this.btnKakomi1Open.Location = new System.Drawing.Point(66, 30);
            this.btnKakomi1Open.Name = "btnKakomi1Open";
            this.btnKakomi1Open.Size = new System.Drawing.Size(40, 23);
            this.btnKakomi1Open.TabIndex = 3;
            this.btnKakomi1Open.Text = "［";
            this.btnKakomi1Open.UseVisualStyleBackColor = true;
            this.btnKakomi1Open.Click += new System.EventHandler(this.btnKakomi1Open_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(3, 35);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(65, 12);
            this.label33.TabIndex = 2;
            this.label33.Text = "番号付注釈";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label37);
            this.groupBox10.Controls.Add(this.btnLine3);
            this.groupBox10.Controls.Add(this.label34);
            this.groupBox10.Controls.Add(this.btnLine2);
            this.groupBox10.Controls.Add(this.label35);
            this.groupBox10.Controls.Add(this.btnLine1);
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Location = new System.Drawing.Point(336, 256);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(84, 152);
            this.groupBox10.TabIndex = 10;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "線類";
            // 
            // label37
            // 
            this.label37.ForeColor = System.Drawing.Color.Fuchsia;
            this.label37.Location = new System.Drawing.Point(5, 19);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 37);
            this.label37.TabIndex = 0;
            this.label37.Text = "線類のみは複数回のクリックが可能";
            // 
            // btnLine3
            // 
            this.btnLine3.AccessibleDescription = "波線";
            this.btnLine3.Location = new System.Drawing.Point(41, 123);
            this.btnLine3.Name = "btnLine3";
            this.btnLine3.Size = new System.Drawing.Size(31, 23);
            this.btnLine3.TabIndex = 6;
            this.btnLine3.Text = "～";
            this.btnLine3.UseVisualStyleBackColor = true;
            this.btnLine3.Click += new System.EventHandler(this.btnLine3_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 128);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(29, 12);
            this.label34.TabIndex = 5;
            this.label34.Text = "波線";
            // 
            // btnLine2
            // 
            this.btnLine2.AccessibleDescription = "点線";
            this.btnLine2.Location = new System.Drawing.Point(41, 96);
            this.btnLine2.Name = "btnLine2";
            this.btnLine2.Size = new System.Drawing.Size(31, 23);
            this.btnLine2.TabIndex = 4;
            this.btnLine2.Text = "・・";
            this.btnLine2.UseVisualStyleBackColor = true;
            this.btnLine2.Click += new System.EventHandler(this.btnLine2_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 101);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(29, 12);
            this.label35.TabIndex = 3;
            this.label35.Text = "点線";
            // 
            // btnLine1
            // 
            this.btnLine1.AccessibleDescription = "棒線";
            this.btnLine1.Location = new System.Drawing.Point(41, 70);
            this.btnLine1.Name = "btnLine1";
            this.btnLine1.Size = new System.Drawing.Size(31, 23);
            this.btnLine1.TabIndex = 2;
            this.btnLine1.Text = "－";
            this.btnLine1.UseVisualStyleBackColor = true;
            this.btnLine1.Click += new System.EventHandler(this.btnLine1_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 75);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(29, 12);
            this.label36.TabIndex = 1;
            this.label36.Text = "棒線";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.btnFuse5);
            this.groupBox11.Controls.Add(this.btnFuse1);
            this.groupBox11.Controls.Add(this.btnFuse4);
            this.groupBox11.Controls.Add(this.label38);
            this.groupBox11.Controls.Add(this.btnFuse3);
            this.groupBox11.Controls.Add(this.btnFuse2);
            this.groupBox11.Location = new System.Drawing.Point(12, 414);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(116, 81);
            this.groupBox11.TabIndex = 11;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "伏せ字";
            // 
            // btnFuse5
            // 
            this.btnFuse5.AccessibleDescription = "伏せ字の黒丸";
            this.btnFuse5.Location = new System.Drawing.Point(77, 49);
            this.btnFuse5.Name = "btnFuse5";
            this.btnFuse5.Size = new System.Drawing.Size(31, 23);
            this.btnFuse5.TabIndex = 5;
            this.btnFuse5.Text = "●";
            this.btnFuse5.UseVisualStyleBackColor = true;
            this.btnFuse5.Click += new System.EventHandler(this.btnFuse5_Click);
            // 
            // btnFuse1
            // 
            this.btnFuse1.AccessibleDescription = "伏せ字の丸";
            this.btnFuse1.Location = new System.Drawing.Point(6, 20);
            this.btnFuse1.Name = "btnFuse1";
            this.btnFuse1.Size = new System.Drawing.Size(31, 23);
            this.btnFuse1.TabIndex = 0;
            this.btnFuse1.Text = "〇";
            this.btnFuse1.UseVisualStyleBackColor = true;
            this.btnFuse1.Click += new System.EventHandler(this.btnFuse1_Click);
            // 
            // btnFuse4
            // 
            this.btnFuse4.AccessibleDescription = "伏せ字のバツ";
            this.btnFuse4.Location = new System.Drawing.Point(6, 49);
            this.btnFuse4.Name = "btnFuse4";
            this.btnFuse4.Size = new System.Drawing.Size(31, 23);
            this.btnFuse4.TabIndex = 3;
            this.btnFuse4.Text = "×";
            this.btnFuse4.UseVisualStyleBackColor = true;
            this.btnFuse4.Click += new System.EventHandler(this.btnFuse4_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(61, 54);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(17, 12);
            this.label38.TabIndex = 4;
            this.label38.Text = "他";
            // 
            // btnFuse3
            // 
            this.btnFuse3.AccessibleDescription = "伏せ字の四角";
            this.btnFuse3.Location = new System.Drawing.Point(77, 20);
            this.btnFuse3.Name = "btnFuse3";
            this.btnFuse3.Size = new System.Drawing.Size(31, 23);
            this.btnFuse3.TabIndex = 2;
            this.btnFuse3.Text = "□";
            this.btnFuse3.UseVisualStyleBackColor = true;
            this.btnFuse3.Click += new System.EventHandler(this.btnFuse3_Click);
            // 
            // btnFuse2
            // 
            this.btnFuse2.AccessibleDescription = "伏せ字の三角";
            this.btnFuse2.Location = new System.Drawing.Point(41, 20);
            this.btnFuse2.Name = "btnFuse2";
            this.btnFuse2.Size = new System.Drawing.Size(31, 23);
            this.btnFuse2.TabIndex = 1;
            this.btnFuse2.Text = "△";
            this.btnFuse2.UseVisualStyleBackColor = true;
            this.btnFuse2.Click += new System.EventHandler(this.btnFuse2_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label40);
            this.groupBox12.Controls.Add(this.btnOthers4);
            this.groupBox12.Controls.Add(this.btnOthers6);
            this.groupBox12.Controls.Add(this.btnOthers1);
            this.groupBox12.Controls.Add(this.btnOthers3);
            this.groupBox12.Controls.Add(this.label39);
            this.groupBox12.Controls.Add(this.btnOthers5);
            this.groupBox12.Controls.Add(this.btnOthers2);
            this.groupBox12.Location = new System.Drawing.Point(136, 414);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(194, 81);
            this.groupBox12.TabIndex = 12;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "その他";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(98, 25);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(41, 12);
            this.label40.TabIndex = 4;
            this.label40.Text = "注記符";
            // 
            // btnOthers4
            // 
            this.btnOthers4.Location = new System.Drawing.Point(41, 49);
            this.btnOthers4.Name = "btnOthers4";
            this.btnOthers4.Size = new System.Drawing.Size(31, 23);
            this.btnOthers4.TabIndex = 3;
            this.btnOthers4.Text = "＊";
            this.btnOthers4.UseVisualStyleBackColor = true;
            this.btnOthers4.Click += new System.EventHandler(this.btnOthers4_Click);
            // 
            // btnOthers6
            // 
            this.btnOthers6.AccessibleDescription = "空欄";
            this.btnOthers6.Location = new System.Drawing.Point(133, 49);
            this.btnOthers6.Name = "btnOthers6";
            this.btnOthers6.Size = new System.Drawing.Size(55, 23);
            this.btnOthers6.TabIndex = 7;
            this.btnOthers6.Text = "／ふふに";
            this.btnOthers6.UseVisualStyleBackColor = true;
            this.btnOthers6.Click += new System.EventHandler(this.btnOthers6_Click);
            // 
            // btnOthers1
            // 
            this.btnOthers1.Location = new System.Drawing.Point(6, 20);
            this.btnOthers1.Name = "btnOthers1";
            this.btnOthers1.Size = new System.Drawing.Size(31, 23);
            this.btnOthers1.TabIndex = 0;
            this.btnOthers1.Text = "％";
            this.btnOthers1.UseVisualStyleBackColor = true;
            this.btnOthers1.Click += new System.EventHandler(this.btnOthers1_Click);
            // 
            // btnOthers3
            // 
            this.btnOthers3.Location = new System.Drawing.Point(6, 49);
            this.btnOthers3.Name = "btnOthers3";
            this.btnOthers3.Size = new System.Drawing.Size(31, 23);
            this.btnOthers3.TabIndex = 2;
            this.btnOthers3.Text = "＃";
            this.btnOthers3.UseVisualStyleBackColor = true;
            this.btnOthers3.Click += new System.EventHandler(this.btnOthers3_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(98, 54);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(29, 12);
            this.label39.TabIndex = 6;
            this.label39.Text = "空欄";
            // 
            // btnOthers5
            // 
            this.btnOthers5.AccessibleDescription = "注記符";
            this.btnOthers5.Location = new System.Drawing.Point(145, 20);
            this.btnOthers5.Name = "btnOthers5";
            this.btnOthers5.Size = new System.Drawing.Size(31, 23);
            this.btnOthers5.TabIndex = 5;
            this.btnOthers5.Text = "※";
            this.btnOthers5.UseVisualStyleBackColor = true;
            this.btnOthers5.Click += new System.EventHandler(this.btnOthers5_Click);
            // 
            // btnOthers2
            // 
            this.btnOthers2.Location = new System.Drawing.Point(41, 20);
            this.btnOthers2.Name = "btnOthers2";
            this.btnOthers2.Size = new System.Drawing.Size(31, 23);
            this.btnOthers2.TabIndex = 1;
            this.btnOthers2.Text = "＆";
            this.btnOthers2.UseVisualStyleBackColor = true;
            this.btnOthers2.Click += new System.EventHandler(this.btnOthers2_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(339, 433);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 46);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "閉じる(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MarkInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 503);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarkInputForm";
            this.ShowInTaskbar = false;
            this.Text = "特殊記号入力パネル";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MarkInputForm_FormClosed);
            this.Load += new System.EventHandler(this.MarkInputForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
