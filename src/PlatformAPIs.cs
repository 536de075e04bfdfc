/*
 * Declares P/Invoke bindings to the Windows CE libraries coredll.dll and aygshell.dll, plus the
 * flag values those calls take. The bindings cover alpha-blended drawing, finding and showing
 * windows, enabling window input and switching full-screen mode.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLRILIN
{
    public class PlatformAPIs
    {
        [DllImport("coredll.dll", EntryPoint = "AlphaBlend")]
        public extern static int AlphaBlend(
            IntPtr hdcDest,
            int xDest,
            int yDest,
            int cxDest,
            int cyDest,
            IntPtr hdcSrc,
            int xSrc,
            int ySrc,
            int cxSrc,
            int cySrc,
            BlendFunction blendFunction);

        /// <summary>
        /// The state argument takes FullScreenFlags values cast to int; SetLastError lets a false
        /// result be explained through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("aygshell.dll", SetLastError = true)]
        public static extern bool SHFullScreen(IntPtr hwnd, int state);

        [DllImport("coredll.dll", EntryPoint = "FindWindowW", SetLastError = true)]
        public static extern IntPtr FindWindowW(string lpClass, string lpWindow);

        [DllImport("coredll.dll", EntryPoint = "GetForegroundWindow", SetLastError = true)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("coredll.dll", EntryPoint = "EnableWindow")]
        public static extern bool EnableWindow(IntPtr hwnd, bool bEnable); 

        /// <summary>
        /// Values for ShowWindow's nCmdShow, passed as int.
        /// </summary>
        public enum ShowWindowFlags
        {
            SW_HIDE = 0,
            SW_SHOW = 1
        }

        [DllImport("coredll.dll", EntryPoint = "ShowWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow); 

        /// <summary>
        /// Members combine with |; for example, HideTaskbar | HideSipButton gives 0x0A.
        /// </summary>
        [Flags()]
        public enum FullScreenFlags
        {
            SwHide = 0,
            ShowTaskbar = 0x01,
            HideTaskbar = 0x02,
            ShowSipButton = 0x04,
            HideSipButton = 0x08,
            /// <summary>
            /// Has the same bits as ShowTaskbar | HideSipButton (0x01 | 0x08), so a combined value
            /// of 9 prints as SwRestore.
            /// </summary>
            SwRestore = 0x09,
            ShowStartIcon = 0x10,
            HideStartIcon = 0x20
        }
    }
}
