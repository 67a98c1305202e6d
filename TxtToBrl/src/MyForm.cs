using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// Base of the program's dialogs and panels (PrintSelectForm, MarkInputForm).
    /// </summary>
    public class MyForm : Form
    {
        public MyForm()
        {
        }

        /// <summary>
        /// Centres the form on the primary screen, as MainForm does.
        /// </summary>
        protected void SetCenterForm()
        {
            int iCursorX = 0;
            int iCursorY = 0;
            int ScreenHeight = 0;
            int ScreenWidth = 0;
            int iOther = 0;
            Program.GetScreenBound(ref iCursorX, ref iCursorY, ref ScreenHeight, ref ScreenWidth, ref iOther);
            int CenterX = ScreenWidth - this.Width;
            int CenterY = ScreenHeight - this.Height;
            this.Location = new System.Drawing.Point(CenterX / 2, CenterY / 2);
        }
    }
}
