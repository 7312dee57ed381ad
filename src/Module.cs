/*
 * Program entry: Main runs on a single-threaded apartment thread and calls WinMain with null
 * handles, which runs a Form1 until it closes and then returns 0.
 */
namespace Chess {
    using System.Windows.Forms;

    /// <summary>
    /// Empty struct, used here only as the pointee type of WinMain's handle parameters.
    /// </summary>
    struct HINSTANCE__ { }

    internal class Module {
        [System.STAThread]
        static unsafe int Main() {
            return WinMain(null, null, null, 0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute]
        [System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int abs(int p0);
        public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow) {
            System.Windows.Forms.Application.Run(new Chess.Form1());
            return 0;
        }
    }
}
