/*
 * Shows how the bunsetsu under the cursor was analysed. It reruns BestBunsetu for that bunsetsu
 * with AnalistFlag and PSFlag set, then opens AnalysForm as a modal dialog. AnalistFlag stays true
 * until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        // 解析リスト: カーソルのある文節を選んだ解析（候補と語の並び）を木で見せる
        private void subMenuList_Click(object sender, EventArgs e)
        {
            // A negative CurrentBunsetuNum would be an invalid index into WakatiBunsetu, so
            // nothing is shown.
            if (0 > clsTenyaku.CurrentBunsetuNum)
            {
                return;
            }
            TBunsetuArray bun = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum];
            // The candidate buffer holds Threshold1 + 1 entries and is passed by ref.
            TBunsetuArray[] kouho = new TBunsetuArray[clsTenyaku.Threshold1 + 1];
            int resultMax = 0;
            int bestPoint = 0;
            clsTenyaku.GlobalArrayInitialize();//大域的配列の初期化
            clsTenyaku.AnalistFlag = true;
            clsTenyaku.PSFlag = true;
            clsTenyaku.BestBunsetu(bun.GenbunPos, bun, ref resultMax, ref bestPoint, ref kouho);
            // PSFlag is cleared right after the analysis, while AnalistFlag stays set for the
            // dialog.
            clsTenyaku.PSFlag = false;
            using (AnalysForm form = new AnalysForm())
            {
                form.ShowDialog(this);
            }
            clsTenyaku.AnalistFlag = false;
        }
    }
}
