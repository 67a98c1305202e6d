/*
 * Maps a click in rtxtTenji or rtxtGenbun to a phrase index in clsTenyaku.WakatiBunsetu, then
 * works out the matching ranges in rtxtGenbun, rtxtWakati and rtxtTenji and colors them with
 * clsTenyaku.ClBunsetu. The form fields StartGenPos/LengthGenPos, StartWakPos/LengthWakPos and
 * StartTenPos/LengthTenPos hold the highlight from the last call. Each call first paints that old
 * highlight back to the box background, then finds the phrase, stores the new ranges and paints
 * them only when SelectColor is set. Both methods return at once while UndoRedoFlg is set. The
 * GenSelection, WakSelection and TenSelection flags are lowered while code moves a box's selection
 * and raised again afterwards.
 */
using System;
using System.IO.Compression;
using ttblib;
using Microsoft.VisualBasic;
using System.Windows.Forms;
#pragma warning disable IDE1006
#pragma warning disable IDE0059
#pragma warning disable IDE0060
#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable CS0414
#pragma warning disable CS0169
namespace TxtToBrl
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// ClickPosition is a 0-based character index in rtxtTenji. A blank phrase, a click past
		/// the end or an empty phrase list leaves CurrentBunsetuNum at -1.
		/// </summary>
		public void CorrectAnalysTenji (int ClickPosition)
		{
			int EndPos;
			int Pos;
			int StartRnum;
			int EndRnum;
			int sMoji;
			int SaveSelLength;
			if (UndoRedoFlg) {
				return;
			}
			GenSelection = false;
			rtxtGenbun.SelectionStart = StartGenPos;
			rtxtGenbun.SelectionLength = LengthGenPos;
			rtxtGenbun.SelectionBackColor = rtxtGenbun.BackColor;
			GenSelection = true;
			WakSelection = false;
			rtxtWakati.SelectionStart = StartWakPos;
			rtxtWakati.SelectionLength = LengthWakPos;
			rtxtWakati.SelectionBackColor = rtxtWakati.BackColor;
			WakSelection = true;
			// The old braille range is cleared only if its length is at least 1. Drawing is frozen
			// and the user's caret and selection are saved and restored, so clearing does not move
			// them. Each step is skipped when the range would run past the text, and any exception
			// is swallowed.
			if ((0 <= StartTenPos)  &&  (1 <= LengthTenPos)) {
				LockWindowUpdate (rtxtTenji.Handle);
				TenSelection = false;
				try {
					Pos = rtxtTenji.SelectionStart;
					SaveSelLength = rtxtTenji.SelectionLength;
					if (rtxtTenji.TextLength > StartTenPos) {
						rtxtTenji.SelectionStart = StartTenPos;
					}
					if (rtxtTenji.TextLength >= (StartTenPos + LengthTenPos)) {
						rtxtTenji.SelectionLength = LengthTenPos;
					}
					if (rtxtTenji.TextLength > StartTenPos  &&  rtxtTenji.TextLength >= (StartTenPos + LengthTenPos)) {
						rtxtTenji.SelectionBackColor = rtxtTenji.BackColor;
					}
					rtxtTenji.ScrollToCaret();
					rtxtTenji.SelectionStart = Pos;
					rtxtTenji.SelectionLength = SaveSelLength;
				}
				catch {
				}
				TenSelection = true;
				LockWindowUpdate (IntPtr.Zero);
			}

			// A click at or past the end of the text, or an empty phrase list, leaves no current
			// phrase and changes nothing else.
			if (ClickPosition >= rtxtTenji.TextLength  ||  (clsTenyaku.BunsetuCount == 0)) {
				clsTenyaku.CurrentBunsetuNum = -1;
				return;
			}
			clsTenyaku.CurrentBunsetuNum = -1;
			// TenPos holds 1-based positions, so the click is made 1-based too.
			StartRnum = ClickPosition + 1;
			// Phrase Pos covers 1-based braille positions from TenPos of its own WakatiPos up to,
			// but not including, that of the next phrase. For example, with phrases starting at 1
			// and 5, a click at index 4 gives StartRnum 5 and matches phrase 1.
			for (Pos = 0; Pos < clsTenyaku.BunsetuCount; Pos++) {
				// The last phrase is closed at TextLength + 1 so that its final cell still
				// matches.
				if (Pos + 1 == clsTenyaku.BunsetuCount) {
					EndRnum = rtxtTenji.TextLength + 1;
				}
				else {
					EndRnum = clsTenyaku.TenPos [clsTenyaku.WakatiBunsetu [Pos + 1].WakatiPos];
				}
				if (StartRnum >= clsTenyaku.TenPos [clsTenyaku.WakatiBunsetu [Pos].WakatiPos]  &&  StartRnum < EndRnum) {
					clsTenyaku.CurrentBunsetuNum = Pos;
					break;
				}
			}
			sMoji = 0;
			if (clsTenyaku.CurrentBunsetuNum >= 0) {
				bool BlankFlg = true;
				// The phrase's GenbunPos is kept in sMoji and is later looked up in
				// GenTextStringPos to find where the phrase starts in rtxtGenbun.
				sMoji = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].GenbunPos;
				if (sMoji >= 0) {
					string Hinsi = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Hinsi;
					// A phrase counts as blank only if every braille cell from its start up to the
					// click is the space cell. Space and paragraph-head phrases are always
					// blank. A blank phrase clears every highlight range and nothing is
					// highlighted.
					if (Hinsi != clsTenyaku.SpaceHinsi  &&  Hinsi != clsTenyaku.DanHeadHinsi) {
						// TenPos is 1-based, so subtracting 1 gives a 0-based index into
						// rtxtTenji. The scan runs up to and including the clicked cell.
						Pos = clsTenyaku.TenPos [clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].WakatiPos] - 1;
						for (; Pos <= ClickPosition; Pos++) {
							if (rtxtTenji.Text.Substring (Pos, 1) != Convert.ToChar (clsTenyaku.MakeWord (175, 37)).ToString ()) {
								BlankFlg = false;
								break;
							}
						}
					}
				}
				if (BlankFlg) {
					clsTenyaku.CurrentBunsetuNum = -1;
					StartGenPos = 0;
					LengthGenPos = 0;
					StartWakPos = 0;
					LengthWakPos = 0;
					StartTenPos = 0;
					LengthTenPos = 0;
					return;
				}
				// If Yomi is null, the Wak and Ten ranges keep their earlier values. An exception
				// here is swallowed and can leave them partly updated.
				try {
					if (clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi != null) {
						StartRnum = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].WakatiPos;
						StartWakPos = StartRnum;
						StartTenPos = clsTenyaku.TenPos [StartRnum] - 1;
						// For the last phrase, the wakati length is the Yomi length. The braille
						// length runs to the TenPos of its last wakati character. For example,
						// WakatiPos 10, Yomi length 3, TenPos[10]=21 and TenPos[12]=24 give
						// StartTenPos 20 and LengthTenPos 4.
						if (clsTenyaku.CurrentBunsetuNum + 1 >= clsTenyaku.BunsetuCount  &&  0 < clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length) {
							LengthWakPos = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length;
							LengthTenPos = clsTenyaku.TenPos [StartRnum + clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length - 1] - StartTenPos;
						}
						else {
							// For any other phrase, the next phrase's WakatiPos bounds the range.
							// The braille end is the TenPos of the character just before it.
							LengthWakPos = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].WakatiPos - StartWakPos;
							LengthTenPos = clsTenyaku.TenPos [clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].WakatiPos - 1] - StartTenPos;
						}
					}
				}
				catch {
				}
			}
			else {
				return;
			}
			// EndRnum becomes the last GenTextStringPos value that belongs to the phrase:
			// GenTextCount for the last phrase, otherwise the next phrase's GenbunPos minus 1.
			if (clsTenyaku.CurrentBunsetuNum + 1 == clsTenyaku.BunsetuCount) {
				EndRnum = clsTenyaku.GenTextCount;
			}
			else {
				EndRnum = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].GenbunPos - 1;
			}
			StartGenPos = 0;
			EndPos = 0;
			// StartGenPos takes the last index that matches sMoji before the first index matching
			// EndRnum, and the loop stops there. If either is never found, it stays 0.
			for (Pos = 0; Pos < rtxtGenbun.TextLength; Pos++) {
				if (clsTenyaku.GenTextStringPos [Pos] == sMoji) {
					StartGenPos = Pos;
				}
				if (clsTenyaku.GenTextStringPos [Pos] == EndRnum) {
					EndPos = Pos;
					break;
				}
			}
			// When ProcMode equals the string shown, a zero start or end shows a message and
			// returns before painting, although the new ranges are already stored.
			if (clsTenyaku.ProcMode == "開発") {
				if (StartGenPos == 0  ||  EndPos == 0) {
					clsTenyaku.OtenMessage ("Programming Error (CorrectAnalys) StartGenPos=" + Convert.ToString (StartGenPos) + " EndGenPos=" + Convert.ToString (EndPos), 2, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			// The end index is inclusive. For example, StartGenPos 12 and EndPos 15 give a length
			// of 4, and a negative result is clamped to 0.
			if (0 < EndPos - StartGenPos + 1) {
				LengthGenPos = EndPos - StartGenPos + 1;
			}
			else {
				LengthGenPos = 0;
			}			// ---------------------カーソル点滅時は点訳欄と文節欄を色付け
			if (SelectColor) {
				GenSelection = false;
				if (rtxtGenbun.TextLength > StartGenPos) {
					rtxtGenbun.SelectionStart = StartGenPos;
				}
				if (rtxtGenbun.TextLength > (StartGenPos + LengthGenPos)) {
					rtxtGenbun.SelectionLength = LengthGenPos;
				}
				if (rtxtGenbun.TextLength > StartGenPos  &&  rtxtGenbun.TextLength > (StartGenPos + LengthGenPos)) {
					rtxtGenbun.SelectionBackColor = clsTenyaku.ClBunsetu;
				}

				// Unlike rtxtTenji, the rtxtGenbun and rtxtWakati carets are left on the new
				// range, and each box is scrolled to it.
				rtxtGenbun.ScrollToCaret ();
				GenSelection = true;

				WakSelection = false;
				if (rtxtWakati.TextLength > StartWakPos) {
					rtxtWakati.SelectionStart = StartWakPos;
				}
				if (rtxtWakati.TextLength >= (StartWakPos + LengthWakPos)) {
					rtxtWakati.SelectionLength = LengthWakPos;
				}
				if (rtxtWakati.TextLength > StartWakPos  &&  rtxtWakati.TextLength >= StartWakPos + LengthWakPos) {
					rtxtWakati.SelectionBackColor = clsTenyaku.ClBunsetu;
				}
				rtxtWakati.ScrollToCaret ();
				WakSelection = true;

				// The braille range is painted, scrolled into view, and then the user's caret and
				// selection are restored.
				LockWindowUpdate (rtxtTenji.Handle);
				TenSelection = false;
				try {
					Pos = rtxtTenji.SelectionStart;
					SaveSelLength = rtxtTenji.SelectionLength;
					if (rtxtTenji.TextLength > StartTenPos) {
						rtxtTenji.SelectionStart = StartTenPos;
					}
					if (rtxtTenji.TextLength >= (StartTenPos + LengthTenPos)) {
						rtxtTenji.SelectionLength = LengthTenPos;
					}
					if (rtxtTenji.TextLength > StartTenPos  &&  rtxtTenji.TextLength >= (StartTenPos + LengthTenPos)) {
						rtxtTenji.SelectionBackColor = clsTenyaku.ClBunsetu;
					}
					rtxtTenji.ScrollToCaret ();
					rtxtTenji.SelectionStart = Pos;
					rtxtTenji.SelectionLength = SaveSelLength;
				}
				catch {
				}
				TenSelection = true;
				LockWindowUpdate (IntPtr.Zero);
			}
		}
		/// <summary>
		/// This works like CorrectAnalysTenji, but ClickPosition is a 0-based index in rtxtGenbun,
		/// and the rtxtGenbun caret is saved and restored both while clearing and while painting.
		/// </summary>
		public void CorrectAnalysGenbun (int ClickPosition)
		{
			bool StartFlg;
			int KaigyoSuu;
			int StartRnum;
			int EndRnum;
			int EndPos;
			int Pos;
			int sMoji;
			int SaveSelLength;
			bool BlankFlg = false;
			if (UndoRedoFlg) {
				return;
			}
			LockWindowUpdate (rtxtGenbun.Handle);
			GenSelection = false;
			sMoji = rtxtGenbun.SelectionStart;
			SaveSelLength = rtxtGenbun.SelectionLength;
			rtxtGenbun.SelectionStart = StartGenPos;
			rtxtGenbun.SelectionLength = LengthGenPos;
			rtxtGenbun.SelectionBackColor = rtxtGenbun.BackColor;
			rtxtGenbun.SelectionStart = sMoji;
			rtxtGenbun.SelectionLength = SaveSelLength;
			GenSelection = true;
			LockWindowUpdate (IntPtr.Zero);
			WakSelection = false;
			rtxtWakati.SelectionStart = StartWakPos;
			rtxtWakati.SelectionLength = LengthWakPos;
			rtxtWakati.SelectionBackColor = rtxtWakati.BackColor;
			WakSelection = true;
			// Here the old braille range is cleared without bounds checks or exception handling.
			if ((0 <= StartTenPos)  &&  (1 <= LengthTenPos)) {
				TenSelection = false;
				rtxtTenji.SelectionStart = StartTenPos;
				rtxtTenji.SelectionLength = LengthTenPos;
				rtxtTenji.SelectionBackColor = rtxtTenji.BackColor;
				TenSelection = true;
			}
			if (ClickPosition >= rtxtGenbun.TextLength  ||  (clsTenyaku.BunsetuCount == 0)) {
				clsTenyaku.CurrentBunsetuNum = -1;
				return;
			}
			clsTenyaku.CurrentBunsetuNum = -1;
			sMoji = 0;
			StartFlg = false;
			KaigyoSuu = 0;
			// At ClickPosition, the phrase is chosen whose GenbunPos range contains
			// GenTextStringPos of the click, with the last phrase running to TextLength. KaigyoSuu
			// counts zero entries in GenTextStringPos that come after the first non-zero entry and
			// before the click.
			for (; sMoji <= clsTenyaku.MaxGenText; sMoji++) {
				if (sMoji == ClickPosition) {
					EndRnum = clsTenyaku.GenTextStringPos [sMoji];
					for (StartRnum = 0; StartRnum < clsTenyaku.BunsetuCount; StartRnum++) {
						if (StartRnum + 1 == clsTenyaku.BunsetuCount) {
							EndPos = rtxtGenbun.TextLength;
						}
						else {
							EndPos = clsTenyaku.WakatiBunsetu [StartRnum + 1].GenbunPos;
						}
						if (EndRnum >= clsTenyaku.WakatiBunsetu [StartRnum].GenbunPos  &&  EndRnum < EndPos) {
							clsTenyaku.CurrentBunsetuNum = StartRnum;
							break;
						}
					}
					if (clsTenyaku.CurrentBunsetuNum >= 0) {
						break;
					}
				}
				if (StartFlg  &&  sMoji >= 1  &&  clsTenyaku.GenTextStringPos [sMoji] == 0) {
					KaigyoSuu++;
				}
				else if (clsTenyaku.GenTextStringPos [sMoji] != 0) {
					StartFlg = true;
				}
			}
			sMoji = 0;
			if (clsTenyaku.CurrentBunsetuNum >= 0) {
				BlankFlg = true;
				sMoji = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].GenbunPos;
				if (sMoji >= 0) {
					string Hinsi = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Hinsi;
					if (Hinsi != clsTenyaku.SpaceHinsi  &&  Hinsi != clsTenyaku.DanHeadHinsi) {
						for (Pos = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].GenbunPos; Pos <= ClickPosition; Pos++) {
							// For phrase 0, once KaigyoSuu is at least 1, every position is
							// skipped, so BlankFlg stays true and the phrase is handled as blank.
							if (clsTenyaku.CurrentBunsetuNum == 0  &&  KaigyoSuu >= 1) {
								continue;
							}
							// A character counts as blank only if it equals ZenSpace1.
							if (rtxtGenbun.Text.Substring (Pos, 1) != clsTenyaku.ZenSpace1) {
								BlankFlg = false;
								break;
							}
						}
					}
				}
				if (BlankFlg) {
					clsTenyaku.CurrentBunsetuNum = -1;
					StartGenPos = 0;
					LengthGenPos = 0;
					StartWakPos = 0;
					LengthWakPos = 0;
					StartTenPos = 0;
					LengthTenPos = 0;
					return;
				}
				// Unlike the braille version, this range update has no exception handling.
				if (clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi != null) {
					StartRnum = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].WakatiPos;
					StartWakPos = StartRnum;
					StartTenPos = clsTenyaku.TenPos [StartRnum] - 1;
					if (clsTenyaku.CurrentBunsetuNum + 1 >= clsTenyaku.BunsetuCount  &&  0 < clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length) {
						LengthWakPos = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length;
						LengthTenPos = clsTenyaku.TenPos [StartRnum + clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum].Yomi.Length - 1] - StartTenPos;
					}
					else {
						LengthWakPos = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].WakatiPos - StartWakPos;
						LengthTenPos = clsTenyaku.TenPos [clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].WakatiPos - 1] - StartTenPos;
					}
				}
			}
			else {
				return;
			}
			if (clsTenyaku.CurrentBunsetuNum + 1 == clsTenyaku.BunsetuCount) {
				// For the last phrase, the end value here is rtxtGenbun.TextLength rather than
				// GenTextCount.
				EndRnum = rtxtGenbun.TextLength;
			}
			else {
				EndRnum = clsTenyaku.WakatiBunsetu [clsTenyaku.CurrentBunsetuNum + 1].GenbunPos - 1;
			}
			StartGenPos = 0;
			// EndPos starts at -1 so that a missing end can be told apart from a match at 0. In
			// that case it falls back to TextLength - 2.
			EndPos = -1;
			for (Pos = 0; Pos < rtxtGenbun.TextLength; Pos++) {
				if (clsTenyaku.GenTextStringPos [Pos] == sMoji) {
					StartGenPos = Pos;
				}
				if (clsTenyaku.GenTextStringPos [Pos] == EndRnum) {
					EndPos = Pos;
					break;
				}
			}
			if (0 > EndPos) {
				EndPos = rtxtGenbun.TextLength - 2;
			}
			if (clsTenyaku.ProcMode == "開発") {
				if (StartGenPos == 0  ||  EndPos == 0) {
					clsTenyaku.OtenMessage ("Programming Error (CorrectAnalys) StartGenPos=" + Convert.ToString (StartGenPos) + " EndGenPos=" + Convert.ToString (EndPos), 2, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			if (0 < EndPos - StartGenPos + 1) {
				LengthGenPos = EndPos - StartGenPos + 1;
			}
			else {
				LengthGenPos = 0;
			}
			// ---------------------カーソル点滅時は点訳欄と文節欄を色付け
			if (SelectColor) {
				LockWindowUpdate (rtxtGenbun.Handle);
				GenSelection = false;
				sMoji = rtxtGenbun.SelectionStart;
				SaveSelLength = rtxtGenbun.SelectionLength;
				if (rtxtGenbun.TextLength > StartGenPos) {
					rtxtGenbun.SelectionStart = StartGenPos;
				}
				if (rtxtGenbun.TextLength > (StartGenPos + LengthGenPos)) {
					rtxtGenbun.SelectionLength = LengthGenPos;
				}
				if (rtxtGenbun.TextLength > StartGenPos  &&  rtxtGenbun.TextLength > (StartGenPos + LengthGenPos)) {
					rtxtGenbun.SelectionBackColor = clsTenyaku.ClBunsetu;
				}
				rtxtGenbun.SelectionStart = sMoji;
				rtxtGenbun.SelectionLength = SaveSelLength;
				GenSelection = true;
				LockWindowUpdate (IntPtr.Zero);
				// これは、分かち書き欄のスクロール位置を退避しておく
				WakSelection = false;
				// Moving the caret to the end gives the index of the last line in rtxtWakati. That
				// index is stored in KaigyoSuu, which is reused for this.
				rtxtWakati.SelectionStart = rtxtWakati.Text.Length;
				KaigyoSuu = rtxtWakati.GetLineFromCharIndex (rtxtWakati.SelectionStart);
				if (rtxtWakati.TextLength > StartWakPos) {
					rtxtWakati.SelectionStart = StartWakPos;
				}
				if (rtxtWakati.TextLength >= (StartWakPos + LengthWakPos)) {
					rtxtWakati.SelectionLength = LengthWakPos;
				}
				if (rtxtWakati.TextLength > StartWakPos  &&  rtxtWakati.TextLength >= (StartWakPos + LengthWakPos)) {
					rtxtWakati.SelectionBackColor = clsTenyaku.ClBunsetu;
				}
				rtxtWakati.ScrollToCaret ();
				// After scrolling, if the selection's line plus 2 is still before the last line,
				// message 0xb6 is sent with 0 and -2.
				if (rtxtWakati.GetLineFromCharIndex (rtxtWakati.SelectionStart) + 2 < KaigyoSuu) {
					WinAPI.SendMessage (rtxtWakati.Handle, 0xb6, 0, -2);
				}
				WakSelection = true;
				// The braille range is painted only when it is valid. Here the rtxtTenji caret is
				// left on the range and not restored.
				if ((0 <= StartTenPos)  &&  (1 <= LengthTenPos)) {
					TenSelection = false;
					try {
						if (0 <= StartTenPos  &&  rtxtTenji.TextLength > StartTenPos) {
							rtxtTenji.SelectionStart = StartTenPos;
						}
						if (1 <= LengthTenPos  &&  rtxtTenji.TextLength >= (StartTenPos + LengthTenPos)) {
							rtxtTenji.SelectionLength = LengthTenPos;
						}
						if (rtxtTenji.TextLength > StartTenPos  &&  rtxtTenji.TextLength >= StartTenPos + LengthTenPos) {
							rtxtTenji.SelectionBackColor = clsTenyaku.ClBunsetu;
						}
						rtxtTenji.ScrollToCaret ();
					}
					catch {
					}
					TenSelection = true;
				}
			}
		}
	}
}
