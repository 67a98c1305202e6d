// Stand-in for ttUpdate.exe, the vendor's updater, which TxtToBrl starts at start-up
// ("/app:TxtToBrl.exe /v<version> /check2 /active") and from ヘルプ ▸ 更新 ("/app:TxtToBrl.exe /v<version>").
// The vendor's update server isn't here, so it can't check for updates: asked from the menu it says
// so and exits, and TxtToBrl's window comes back; the quiet start-up check (/check2) just exits.
// Built by TxtToBrl.csproj into bin/ttUpdate.exe.
using System;
using System.Windows.Forms;

static class TtUpdate
{
    [STAThread]
    static int Main(string[] args)
    {
        if (Array.IndexOf(args, "/check2") >= 0) return 0;
        MessageBox.Show("更新を確認できません。更新サーバーに接続できません。", "アップデート", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return 0;
    }
}
