using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// Window messages and window calls. A message for a window of this process is delivered
    /// through WinForms itself (the control's WindowTarget, which runs its WndProc), so it works
    /// wherever WinForms does, Mono included. user32 is called only for windows of other processes.
    /// </summary>
    public static class WinAPI
    {
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// WM_COPYDATA data with a raw buffer: lpData points to cbData bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT2
        {
            public IntPtr dwData;
            public uint cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// WM_COPYDATA data with a string, marshalled as UTF-16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public uint cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        [DllImport("user32")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32", EntryPoint = "PostMessageW")]
        private static extern bool PostMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            return Send(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        public static bool SendMessage(IntPtr hWnd, uint msg, int wParam, ref COPYDATASTRUCT2 lParam)
        {
            return SendStruct(hWnd, msg, wParam, lParam);
        }

        public static bool SendMessage(IntPtr hWnd, uint msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            return SendStruct(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Queues the message and returns at once; a window of this process gets it through
        /// BeginInvoke, after the current message is handled.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return PostMessageW(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
            }
            control.BeginInvoke(new Action(() => Deliver(control, hWnd, msg, (IntPtr)wParam, (IntPtr)lParam)));
            return true;
        }

        /// <summary>
        /// The structure is copied to unmanaged memory for the time of the call, as Windows does,
        /// so the receiver reads it with Marshal.PtrToStructure from lParam.
        /// </summary>
        private static bool SendStruct<T>(IntPtr hWnd, uint msg, int wParam, T data) where T : struct
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                Marshal.StructureToPtr(data, p, false);
                IntPtr result = Send(hWnd, msg, (IntPtr)wParam, p);
                Marshal.DestroyStructure(p, typeof(T));
                return result != IntPtr.Zero;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>
        /// Synchronous, like user32's SendMessage: a call from another thread waits until the
        /// window's thread has handled the message.
        /// </summary>
        private static IntPtr Send(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return SendMessageW(hWnd, msg, wParam, lParam);
            }
            if (control.InvokeRequired)
            {
                return (IntPtr)control.Invoke(new Func<IntPtr>(() => Deliver(control, hWnd, msg, wParam, lParam)));
            }
            return Deliver(control, hWnd, msg, wParam, lParam);
        }

        private static IntPtr Deliver(Control control, IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Message m = Message.Create(hWnd, (int)msg, wParam, lParam);
            control.WindowTarget.OnMessage(ref m);
            return m.Result;
        }
    }
}
