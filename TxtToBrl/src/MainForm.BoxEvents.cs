namespace TxtToBrl
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the candidate chosen in lstBunsetu to the current phrase and may first re-rank
        /// dictionary readings. It then re-segments the following text until it rejoins the old
        /// segmentation, and redraws the kana and braille output.
        /// </summary>
        private void SelectClick()
        {
            // 最も優先される見出し語のものに修正

            int i;
            int BunNum = 0;
            int Cnum;
            int HinsiPri;
            int f = 0;
            int s = 0;
            int SearchPos = 0;
            int BestWPos;
            int LastLen = 0;
            int Selstt;
            int Maisu = 0;
            int Best1 = 0;
            int Best2 = 0;
            int Best3 = 0;
            int BestPri;
            int OldPri;
            int BBox;
            TBunsetuArray NewBun = default(TBunsetuArray);
            TBunsetuArray OldBun = default(TBunsetuArray);
            bool nSenmon1;
            string OBase = string.Empty;
            string OldOHinsi;
            string PBase;
            string BestLevel;
            TDicRecArray BestRec;
            TDicRecArray[] TgRec = new TDicRecArray[31];
            int[] PRec = new int[31];

            // There is nothing to apply while analysis is running, no phrase is current, or no
            // candidate is selected.
            if (clsTenyaku.AnalistFlag || (0 > clsTenyaku.CurrentBunsetuNum))
            {
                return;
            }
            if (0 > lstBunsetu.SelectedIndex)
            {
                return;
            }

            // WakChange stays false during the rebuild and is set back to true on every return
            // after this point.
            clsTenyaku.WakChange = false;

            BBox = lstBunsetu.SelectedIndex;

            Selstt = rtxtWakati.SelectionStart;

            clsTenyaku.WakBuffer = string.Empty;
            // WakatiBunsetu1 keeps the phrases as they were before this selection, so the
            // unchanged tail can be copied back. WakBuffer restarts with the readings of the
            // phrases before the current one only.
            for (i = 0; i < clsTenyaku.BunsetuCount; i++)
            {
                clsTenyaku.WakatiBunsetu1[i] = clsTenyaku.WakatiBunsetu[i];
                if (i < clsTenyaku.CurrentBunsetuNum)
                {
                    clsTenyaku.WakBuffer += clsTenyaku.WakatiBunsetu[i].Yomi;
                }
            }

            // Learning needs a candidate other than the first, since index 0 is the one already in
            // use. DicLearn must also rank below NotLearn.
            if ((BBox >= 1) && (clsTenyaku.DicLearn < TDicLearn.NotLearn))
            {
                OBase = clsTenyaku.KirinaosiBunsetu[0].BaseTango;
                OldOHinsi = clsTenyaku.KirinaosiBunsetu[0].BaseHinsi;
                nSenmon1 = true;
                // If any of the six terminology flags is set, learning is skipped.
                // stsTerminology_Click shows the same condition as learning disabled.
                for (i = 0; i < 6; i++)
                {
                    if (clsTenyaku.SenmonFlag[i])
                    {
                        nSenmon1 = false;
                        break;
                    }
                }
                if (nSenmon1 && (OBase != string.Empty) && (clsTenyaku.KirinaosiBunsetu[BBox].BaseTango != string.Empty))
                {
                    // HinsiPri is 2 when both parts of speech pass LearnHinsi and 1 when they are
                    // identical. At 0 no learning takes place.
                    if (clsTenyaku.LearnHinsi(OldOHinsi) && clsTenyaku.LearnHinsi(clsTenyaku.KirinaosiBunsetu[BBox].BaseHinsi))
                    {
                        HinsiPri = 2;
                    }
                    else if (OldOHinsi == clsTenyaku.KirinaosiBunsetu[BBox].BaseHinsi)
                    {
                        HinsiPri = 1;
                    }
                    else
                    {
                        HinsiPri = 0;
                    }
                    if (HinsiPri > 0)
                    {
                        if (OBase == clsTenyaku.KirinaosiBunsetu[BBox].BaseTango)
                        {
                            // Learning only applies when the headword is the same but the reading
                            // differs. The BaseLevel gap must also equal the Level gap between the
                            // two phrases, and the first candidate must not be below the chosen
                            // one.
                            if ((clsTenyaku.KirinaosiBunsetu[0].BaseYomi != clsTenyaku.KirinaosiBunsetu[BBox].BaseYomi) && ((clsTenyaku.KirinaosiBunsetu[0].BaseLevel - clsTenyaku.KirinaosiBunsetu[BBox].BaseLevel) == (clsTenyaku.KirinaosiBunsetu[0].Level - clsTenyaku.KirinaosiBunsetu[BBox].Level)) && (clsTenyaku.KirinaosiBunsetu[0].BaseLevel >= clsTenyaku.KirinaosiBunsetu[BBox].BaseLevel))
                            {
                                f = 0;
                                Best1 = -1;
                                Best2 = -1;
                                Best3 = -1;
                                BestPri = 100;
                                // This walks every dictionary record under headword OBase and
                                // stops at the first record whose Tango differs.
                                BestRec = clsTenyaku.TangoSearch(OBase, ref SearchPos, false);
                                while (BestRec.Tango == OBase)
                                {
                                    // At most 30 records are collected, so indices stay within the
                                    // 31-element TgRec and PRec.
                                    if (clsTenyaku.Jiritugo(BestRec) && (f < 30))
                                    {
                                        if (((HinsiPri == 1) && (BestRec.Hinsi == OldOHinsi)) || ((HinsiPri == 2) && clsTenyaku.LearnHinsi(BestRec.Hinsi)))
                                        {
                                            // A lower value means a higher priority, since BestPri
                                            // keeps the minimum. An empty level counts as 0, and a
                                            // level missing from LevelString gives -1 - 9 = -10.
                                            if (BestRec.Level == string.Empty)
                                            {
                                                OldPri = 0;
                                            }
                                            else
                                            {
                                                OldPri = clsTenyaku.LevelString.IndexOf(BestRec.Level) - 9;
                                            }
                                            PRec[f] = OldPri;
                                            TgRec[f] = BestRec;
                                            // The strict less-than makes Best3 the first record at
                                            // the best priority. Best1 and Best2 take the last
                                            // match instead.
                                            if (OldPri < BestPri)
                                            {
                                                BestPri = OldPri;
                                                Best3 = f;
                                            }
                                            // Best1 marks the record behind the old first
                                            // candidate, and Best2 marks the record behind the
                                            // chosen one.
                                            if ((BestRec.Yomi == clsTenyaku.KirinaosiBunsetu[0].BaseYomi) && (BestRec.Hinsi == OldOHinsi))
                                            {
                                                Best1 = f;
                                            }
                                            if ((BestRec.Yomi == clsTenyaku.KirinaosiBunsetu[BBox].BaseYomi) && (BestRec.Hinsi == clsTenyaku.KirinaosiBunsetu[BBox].BaseHinsi))
                                            {
                                                Best2 = f;
                                            }

                                            f++;
                                        }
                                    }
                                    BestRec = clsTenyaku.NextTango(ref SearchPos);
                                }

                                // The rewrite needs both records found and distinct, the old
                                // reading ranked no lower than the chosen one, and the old reading
                                // at the best priority seen for this headword.
                                if ((Best1 >= 0) && (Best2 >= 0) && Best1 != Best2 && PRec[Best1] <= PRec[Best2] && PRec[Best1] == PRec[Best3])
                                {
                                    System.Windows.Forms.DialogResult Answer = System.Windows.Forms.DialogResult.Yes;
                                    // In Message mode the user must confirm. In any other learning
                                    // mode the rewrite proceeds as if Yes was answered.
                                    if (clsTenyaku.DicLearn == TDicLearn.Message)
                                        Answer = clsTenyaku.OtenMessage("S007 「" + OBase + "」の読みとして「" + TgRec[Best2].Yomi + "」が「" + TgRec[Best1].Yomi + "」より優先するように辞書を書き換えますか？", 4, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    if (Answer == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        lblLearn.Visible = true;
                                        lblLearn.Refresh();
                                        BestLevel = TgRec[Best1].Level;
                                        // When both readings have the same priority, the chosen
                                        // record keeps its level and the other records at that
                                        // priority move to the next entry of LevelString. An empty
                                        // level becomes "１", a full-width space there means an
                                        // empty level, and at the end of the string the level is
                                        // kept.
                                        if (PRec[Best1] == PRec[Best2])
                                        {
                                            if (BestLevel == string.Empty)
                                            {
                                                PBase = "１";
                                            }
                                            else
                                            {
                                                Maisu = clsTenyaku.LevelString.IndexOf(BestLevel) + 1;
                                                if (Maisu < clsTenyaku.LevelString.Length)
                                                {
                                                    PBase = clsTenyaku.LevelString.Substring(Maisu, 1);
                                                    if (PBase == clsTenyaku.ZenSpace1)
                                                    {
                                                        PBase = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    PBase = BestLevel;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When the priorities differ, the levels are swapped:
                                            // the chosen record takes Best1's level, and the
                                            // records at Best1's priority take the chosen record's
                                            // old level.
                                            PBase = TgRec[Best2].Level;
                                            BestRec = TgRec[Best2];
                                            BestRec.Level = BestLevel;
                                            nSenmon1 = clsTenyaku.DicRewrite(BestRec);
                                        }
                                        // From here nSenmon1 holds the result of DicRewrite. In
                                        // the equal-priority branch it is still true from the
                                        // check above, and the loop stops at the first failed
                                        // rewrite.
                                        for (i = 0; i < f; i++)
                                        {
                                            if (!nSenmon1)
                                            {
                                                break;
                                            }
                                            // Other records sharing the chosen reading are lifted
                                            // to the same level as the chosen record.
                                            if (i != Best2 && TgRec[i].Yomi == TgRec[Best2].Yomi)
                                            {
                                                BestRec = TgRec[i];
                                                BestRec.Level = BestLevel;
                                                nSenmon1 = clsTenyaku.DicRewrite(BestRec);
                                            }
                                            else if (i != Best2 && PRec[i] == PRec[Best1])
                                            {
                                                BestRec = TgRec[i];
                                                BestRec.Level = PBase;
                                                nSenmon1 = clsTenyaku.DicRewrite(BestRec);
                                            }
                                        }
                                        if (!nSenmon1)
                                        {
                                            if (clsTenyaku.ProcMode == "開発")
                                                clsTenyaku.OtenMessage("辞書の更新に失敗しました", 2, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                            // If a rewrite fails, every collected record is
                                            // deleted and added again through TangoDel and
                                            // TangoAdd.
                                            for (i = 0; i < f; i++)
                                            {
                                                clsTenyaku.DicRecFound(TgRec[i]);
                                                clsTenyaku.TangoDel(TgRec[i]);
                                                clsTenyaku.TangoAdd(TgRec[i]);
                                            }
                                        }
                                        lblLearn.Visible = false;
                                        lblLearn.Refresh();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The undo snapshot is taken before WakatiBunsetu changes. UndoNotAdd stays raised
            // until every exit below clears it.
            undoData.AddUndo(clsTenyaku.GenBuffer, rtxtGenbun_Rtf, clsTenyaku.GenTextStringPos, rtxtWakati_Text, clsTenyaku.WakatiBunsetu, rtxtGenbun_SelStart, rtxtGenbun_SetFocus, rtxtWakati_SelStart, rtxtWakati_SetFocus, true);
            UndoNotAdd = true;

            // 選択文節を更新
            Cnum = clsTenyaku.CurrentBunsetuNum;
            // Segmentation resumes right after the chosen candidate's source length. For example,
            // a phrase at GenbunPos 10 with a candidate of BunsetuLen 3 resumes at 13.
            BestWPos = clsTenyaku.WakatiBunsetu[Cnum].GenbunPos;
            clsTenyaku.WakatiBunsetu[Cnum].Hinsi = clsTenyaku.KirinaosiBunsetu[BBox].Hinsi;
            clsTenyaku.WakatiBunsetu[Cnum].Yomi = clsTenyaku.KirinaosiBunsetu[BBox].Yomi;
            clsTenyaku.WakatiBunsetu[Cnum].Condition = clsTenyaku.KirinaosiBunsetu[BBox].Condition;
            clsTenyaku.WakBuffer += clsTenyaku.WakatiBunsetu[Cnum].Yomi;

            BestWPos += clsTenyaku.KirinaosiBunsetu[BBox].BunsetuLen;
            BunNum = Cnum;
            nSenmon1 = false;
            f = 0;
            OldBun.Hinsi = clsTenyaku.WakatiBunsetu[Cnum].Hinsi;
            OldBun.Yomi = clsTenyaku.WakatiBunsetu[Cnum].Yomi;
            OldBun.Condition = clsTenyaku.WakatiBunsetu[Cnum].Condition;

            // Re-segmentation runs forward until a new phrase starts at the same source position
            // as an old phrase from the current index on, with the same reading. From that phrase
            // on, the old segmentation is reused.
            while (BestWPos < clsTenyaku.GenTextCount)
            {
                // A line feed is always a phrase of its own with length 1. Right after another
                // paragraph-head phrase, it is prefixed with MinHeadSpace full-width spaces.
                if (clsTenyaku.GenTextString.Substring(BestWPos, 1) == clsTenyaku.Lf)
                {
                    NewBun.BunsetuLen = 1;
                    NewBun.Hinsi = clsTenyaku.DanHeadHinsi;
                    if (OldBun.Hinsi != clsTenyaku.DanHeadHinsi)
                    {
                        NewBun.Yomi = clsTenyaku.Lf;
                    }
                    else
                    {
                        NewBun.Yomi = clsTenyaku.DupeString(clsTenyaku.ZenSpace1, clsTenyaku.MinHeadSpace) + clsTenyaku.Lf;
                    }
                    NewBun.Condition = string.Empty;
                }
                else
                {
                    NewBun = clsTenyaku.BestBunsetu(BestWPos, OldBun, ref LastLen, ref s, ref clsTenyaku.KirinaosiBunsetu);
                }
                OldBun = NewBun;
                BunNum++;
                // Once BunsetuMax is reached, Cnum stops advancing and the last slot is
                // overwritten. BunNum keeps counting so the overflow can be caught below.
                if (BunNum < clsTenyaku.BunsetuMax)
                {
                    Cnum += 1;
                }
                clsTenyaku.WakatiBunsetu[Cnum].GenbunPos = BestWPos;
                clsTenyaku.WakatiBunsetu[Cnum].WakatiPos = clsTenyaku.WakBuffer.Length;
                clsTenyaku.WakatiBunsetu[Cnum].Hinsi = NewBun.Hinsi;
                clsTenyaku.WakatiBunsetu[Cnum].Yomi = NewBun.Yomi;
                clsTenyaku.WakatiBunsetu[Cnum].Condition = NewBun.Condition;
                clsTenyaku.WakBuffer += clsTenyaku.WakatiBunsetu[Cnum].Yomi;
                nSenmon1 = false;
                for (i = clsTenyaku.CurrentBunsetuNum; i < clsTenyaku.BunsetuCount; i++)
                {
                    if (clsTenyaku.WakatiBunsetu1[i].GenbunPos == BestWPos && (clsTenyaku.WakatiBunsetu1[i].Yomi == clsTenyaku.WakatiBunsetu[Cnum].Yomi))
                    {
                        nSenmon1 = true;
                        f = i;
                        break;
                    }
                }
                if (nSenmon1)
                {
                    break;
                }
                BestWPos = BestWPos + NewBun.BunsetuLen;
            }
            if ((BunNum < clsTenyaku.BunsetuMax))
            {
                if (nSenmon1)
                {
                    // Old phrases after the rejoin point are copied back, with WakatiPos
                    // recomputed from the rebuilt buffer length.
                    for (i = (f + 1); i < clsTenyaku.BunsetuCount; i++)
                    {
                        BunNum++;
                        if ((BunNum < clsTenyaku.BunsetuMax))
                        {
                            Cnum += 1;
                        }
                        clsTenyaku.WakatiBunsetu[Cnum].GenbunPos = clsTenyaku.WakatiBunsetu1[i].GenbunPos;
                        clsTenyaku.WakatiBunsetu[Cnum].WakatiPos = clsTenyaku.WakBuffer.Length;
                        clsTenyaku.WakatiBunsetu[Cnum].Hinsi = clsTenyaku.WakatiBunsetu1[i].Hinsi;
                        clsTenyaku.WakatiBunsetu[Cnum].Yomi = clsTenyaku.WakatiBunsetu1[i].Yomi;
                        clsTenyaku.WakatiBunsetu[Cnum].Condition = clsTenyaku.WakatiBunsetu1[i].Condition;
                        clsTenyaku.WakBuffer += clsTenyaku.WakatiBunsetu[Cnum].Yomi;
                    }
                }
                // Too many phrases, or a kana buffer longer than twice MaxGenText, returns before
                // BunsetuCount, the kana box and the braille output are updated.
                if ((BunNum > clsTenyaku.BunsetuMax))
                {
                    clsTenyaku.LongDanrakuError(3, BunNum);
                    UndoNotAdd = false;
                    clsTenyaku.WakChange = true;
                    return;
                }
                else if ((clsTenyaku.WakBuffer.Length > (2 * clsTenyaku.MaxGenText)))
                {
                    clsTenyaku.LongDanrakuError(4, clsTenyaku.WakBuffer.Length);
                    UndoNotAdd = false;
                    clsTenyaku.WakChange = true;
                    return;
                }
                // Cnum is the last index written, so the count is one more than it.
                clsTenyaku.BunsetuCount = Cnum + 1;
                rtxtWakati.Text = clsTenyaku.WakBuffer;
                lstBunsetu.Items.Clear();
                // Selstt was read before the rebuild, so the caret goes back to the same offset,
                // but only when TenjiTrans succeeds.
                if (clsTenyaku.TenjiTrans(clsTenyaku.WakBuffer, clsTenyaku.LineChrs, false, true))
                {
                    clsTenyaku.TenjiOutput();
                    rtxtWakati.Focus();
                    rtxtWakati.SelectionStart = Selstt;
                }
            }

            GenRtf = rtxtGenbun_Rtf;
            UndoNotAdd = false;
            clsTenyaku.WakChange = true;

        }

        private void rtxtGenbun_Enter(object sender, System.EventArgs e)
        {
            // グローバルエリアに記入がある場合は変換スキップで原文がFoucus位置に来るが
            // その場合は入力支援は無用
            btnMarkInput1.Enabled = false;
            btnMarkInput2.Enabled = false;
            menuMarkInput.Enabled = false;
            lstBunsetu.Items.Clear();
            rtxtGenbun.SelectionLength = 0;
        }

        private void rtxtWakati_Enter(object sender, System.EventArgs e)
        {
            int i;

            // While the kana box shows the WantReTrans or BesEdit text, mark input stays off and
            // no phrase is selected.
            if (rtxtWakati_Text == WantReTrans)
            {
                return;
            }
            if (rtxtWakati_Text == BesEdit)
            {
                return;
            }

            btnMarkInput1.Enabled = true;
            btnMarkInput2.Enabled = true;
            menuMarkInput.Enabled = true;

            // On an empty box the mark input controls are enabled, but no phrase is selected.
            if (0 >= rtxtWakati.TextLength)
            {
                return;
            }

            // If the caret sits on full-width spaces, it moves to the first other character after
            // them, unless that lies at or past the end.
            i = 0;
            while (clsTenyaku.InSubstring(rtxtWakati.Text, rtxtWakati.SelectionStart + i, 1) == clsTenyaku.ZenSpace1)
            {
                i++;
                if (clsTenyaku.InSubstring(rtxtWakati.Text, rtxtWakati.SelectionStart + i, 1) != clsTenyaku.ZenSpace1)
                {
                    if (rtxtWakati.SelectionStart + i < rtxtWakati.TextLength)
                    {
                        rtxtWakati.SelectionStart += i;
                        break;
                    }
                    break;
                }
            }
            rtxtWakati.SelectionLength = 0;
            clsTenyaku.CurrentBunsetuNum = -1;
            rtxtWakati_SelectionChanged(sender, e);
        }

        private void rtxtTenji_Enter(object sender, System.EventArgs e)
        {
            btnMarkInput1.Enabled = false;
            btnMarkInput2.Enabled = false;
            menuMarkInput.Enabled = false;
            lstBunsetu.Items.Clear();
            int i;
            if (0 >= rtxtTenji.TextLength)
            {
                return;
            }

            // The caret skips a run of the MakeWord(175, 37) character, stopping at the end of the
            // text.
            i = 0;
            while ((clsTenyaku.InSubstring(rtxtTenji.Text, rtxtTenji.SelectionStart + i, 1) == System.Convert.ToChar(clsTenyaku.MakeWord(175, 37)).ToString()))
            {
                i++;
                if ((rtxtTenji.SelectionStart + i) >= rtxtTenji.TextLength)
                {
                    break;
                }
                if ((clsTenyaku.InSubstring(rtxtTenji.Text, rtxtTenji.SelectionStart + i, 1) != System.Convert.ToChar(clsTenyaku.MakeWord(175, 37)).ToString()))
                {
                    rtxtTenji.SelectionStart += i;
                    break;
                }
            }
            rtxtTenji.SelectionLength = 0;
        }

        private void rtxtTenji_TextChanged(object sender, System.EventArgs e)
        {
            // Line spacing is reapplied after every text change.
            rtxtTenji.SetLineSpace(clsTenyaku.TenLineSpaceNum);
        }

        private void lstBunsetu_Enter(object sender, System.EventArgs e)
        {
            btnMarkInput1.Enabled = false;
            btnMarkInput2.Enabled = false;
            menuMarkInput.Enabled = false;
        }

        private void lstBunsetu_DoubleClick(object sender, System.EventArgs e)
        {
            SelectClick();
        }

        /// <summary>
        /// A single click applies the candidate only when BunOneClick is set. A double click or
        /// Enter always applies it.
        /// </summary>
        private void lstBunsetu_Click(object sender, System.EventArgs e)
        {
            if (clsTenyaku.BunOneClick)
            {
                SelectClick();
            }
        }

        private void lstBunsetu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                SelectClick();
            }
        }

        private void stsLabel_Click(object sender, System.EventArgs e)
        {
            bool changed = false;
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();
            // Settings are reloaded from the file on each click and saved only when a mode was
            // toggled. Entry 9 holds OtherSetting, where Process 1 is quality and 2 is speed.
            clsSettings.LoadFromXmlFile(ref mylist, "", "TxtToBrl");

            if (((System.Windows.Forms.ToolStripStatusLabel)sender).Name.Equals("stsLabel2"))
            {
                // 処理モード切り替え(stsLabel2)
                if (clsTenyaku.QualityMode == TQualityMode.Quality)
                {
                    clsTenyaku.QualityMode = TQualityMode.Speed;
                    ((OtherSetting)mylist[9]).Process = 2;
                    stsLabel2.Text = "高速";
                    changed = true;
                }
                else
                {
                    clsTenyaku.QualityMode = TQualityMode.Quality;
                    ((OtherSetting)mylist[9]).Process = 1;
                    stsLabel2.Text = "高精度";
                    changed = true;
                }
            }
            if (changed)
                clsSettings.SaveToXmlFile(mylist, "", "TxtToBrl");
        }

        private void stsTerminology_Click(object sender, System.EventArgs e)
        {
            bool changed = false;
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();
            // Entry 3 holds DictTerminologySettings. SenmonFlag[n] pairs with label
            // stsTerminology(n+1) and field Terminology(n+1).
            clsSettings.LoadFromXmlFile(ref mylist, "", "TxtToBrl");

            var label = (System.Windows.Forms.ToolStripStatusLabel)sender;
            if (label.Name.Equals("stsTerminology1"))
            {
                // 歴史的仮名遣い・古語表示変更
                if (clsTenyaku.SenmonFlag[0])
                {
                    clsTenyaku.SenmonFlag[0] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology1 = clsTenyaku.SenmonFlag[0];
                    stsTerminology1.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[0] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology1 = clsTenyaku.SenmonFlag[0];
                    stsTerminology1.Text = "歴史的仮名遣い・古語";
                    changed = true;
                }
            }
            if (label.Name.Equals("stsTerminology2"))
            {
                // 仏教専門用語表示変更
                if (clsTenyaku.SenmonFlag[1])
                {
                    clsTenyaku.SenmonFlag[1] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology2 = clsTenyaku.SenmonFlag[1];
                    stsTerminology2.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[1] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology2 = clsTenyaku.SenmonFlag[1];
                    stsTerminology2.Text = "仏教専門用語";
                    changed = true;
                }
            }
            if (label.Name.Equals("stsTerminology3"))
            {
                // 医学専門用語表示変更
                if (clsTenyaku.SenmonFlag[2])
                {
                    clsTenyaku.SenmonFlag[2] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology3 = clsTenyaku.SenmonFlag[2];
                    stsTerminology3.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[2] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology3 = clsTenyaku.SenmonFlag[2];
                    stsTerminology3.Text = "医学専門用語";
                    changed = true;
                }
            }
            if (label.Name.Equals("stsTerminology4"))
            {
                // 法律専門用語表示変更
                if (clsTenyaku.SenmonFlag[3])
                {
                    clsTenyaku.SenmonFlag[3] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology4 = clsTenyaku.SenmonFlag[3];
                    stsTerminology4.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[3] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology4 = clsTenyaku.SenmonFlag[3];
                    stsTerminology4.Text = "法律専門用語";
                    changed = true;
                }
            }
            if (label.Name.Equals("stsTerminology5"))
            {
                // 物理学専門用語表示変更
                if (clsTenyaku.SenmonFlag[4])
                {
                    clsTenyaku.SenmonFlag[4] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology5 = clsTenyaku.SenmonFlag[4];
                    stsTerminology5.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[4] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology5 = clsTenyaku.SenmonFlag[4];
                    stsTerminology5.Text = "物理学専門用語";
                    changed = true;
                }
            }
            if (label.Name.Equals("stsTerminology6"))
            {
                // 数学記号表示変更
                if (clsTenyaku.SenmonFlag[5])
                {
                    clsTenyaku.SenmonFlag[5] = false;
                    ((DictTerminologySettings)mylist[3]).Terminology6 = clsTenyaku.SenmonFlag[5];
                    stsTerminology6.Text = "";
                    changed = true;
                }
                else
                {
                    clsTenyaku.SenmonFlag[5] = true;
                    ((DictTerminologySettings)mylist[3]).Terminology6 = clsTenyaku.SenmonFlag[5];
                    stsTerminology6.Text = "数学記号";
                    changed = true;
                }
            }

            // Any terminology flag shows learning as disabled, matching the skip in SelectClick.
            // Otherwise the label follows DicLearn.
            if (clsTenyaku.SenmonFlag[0] || clsTenyaku.SenmonFlag[1] || clsTenyaku.SenmonFlag[2] || clsTenyaku.SenmonFlag[3] || clsTenyaku.SenmonFlag[4] || clsTenyaku.SenmonFlag[5])
            {
                stsDicLarn.Text = ("辞書学習：無効");
            }
            else if (clsTenyaku.DicLearn == TDicLearn.NotLearn)
            {
                stsDicLarn.Text = ("辞書学習：なし");
            }
            else if (clsTenyaku.DicLearn == TDicLearn.Message)
            {
                stsDicLarn.Text = ("辞書学習：手動");
            }
            else if (clsTenyaku.DicLearn == TDicLearn.Auto)
            {
                stsDicLarn.Text = ("辞書学習：自動");
            }
            if (changed)
                clsSettings.SaveToXmlFile(mylist, "", "TxtToBrl");
        }

        // 原文検索のF3ボタン、shift+F3ボタン対応
        private void rtxtGenbun_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Repeating a search needs a non-empty search word, processed text and an open
            // document.
            if (e.KeyCode == System.Windows.Forms.Keys.F3 && clsTenyaku.GenSearchWord != "")
            {
                if (clsTenyaku.ProcessMode == TProcessMode.NotProcessed)
                    return;
                else if (clsTenyaku.GenFileRec.Count == 0)
                {
                    clsTenyaku.OtenMessage("E030 文書が開かれていません。", 6, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return;
                }
                if (e.Shift)
                {
                    clsTenyaku.SearchGenBack(0);
                }
                else
                {
                    clsTenyaku.SearchGenNext(0);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F && e.Control)
            {
                if (clsTenyaku.ProcessMode == TProcessMode.NotProcessed)
                    return;
                menuGenSearch_Click(sender, null);
            }
        }

        // 仮名検索のF3ボタン、shift+F3ボタン対応
        private void rtxtWakati_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Repeating a search needs a non-empty search word, processed text and an open
            // document.
            if (e.KeyCode == System.Windows.Forms.Keys.F3 && clsTenyaku.WakSearchWord != "")
            {
                if (clsTenyaku.ProcessMode == TProcessMode.NotProcessed)
                    return;
                else if (clsTenyaku.GenFileRec.Count == 0)
                {
                    clsTenyaku.OtenMessage("E030 文書が開かれていません。", 6, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return;
                }
                if (e.Shift)
                {
                    clsTenyaku.SearchWakBack(0);
                }
                else
                {
                    clsTenyaku.SearchWakNext(0);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F && e.Control)
            {
                if (clsTenyaku.ProcessMode == TProcessMode.NotProcessed)
                    return;
                menuWakSearch_Click(sender, null);
            }
        }
    }
}
