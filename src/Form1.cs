namespace Chess {
    using System.Windows.Forms;

    internal class Module {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute]
        public static extern int abs(int p0);
        public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow) {
            System.Threading.Thread.CurrentThread.ApartmentState = System.Threading.ApartmentState.STA;
            System.Windows.Forms.Application.Run(new Chess.Form1());
            int e = 0;
            return e;
        }
    }
}
