using System;
using System.Runtime.InteropServices;

namespace ViceDisplay
{
    /// <summary>
    /// Thin P/Invoke wrappers around user32 window and mouse functions.
    /// </summary>
    public class Win32DLL
    {

        /// <summary>
        /// 把 Form 提升到顶层
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        public extern static bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 用来模拟鼠标动作
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);


        /// <summary>
        /// Retrieves information about a specified window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]

        static extern IntPtr GetWindowLong32(IntPtr hWnd, int nIndex);


        /// <summary>
        /// Retrieves information about a specified window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr")]

        static extern IntPtr GetWindowLong64(IntPtr hWnd, int nIndex);


        /// <summary>
        /// Changes an attribute of the specified window.
        /// </summary>

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]

        static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex,

                                             IntPtr dwNewLong);


        /// <summary>
        /// Changes an attribute of the specified window.
        /// </summary>

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]

        static extern IntPtr SetWindowLong64(IntPtr hWnd, int nIndex,

                                             IntPtr dwNewLong);
    }
}
