using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace BaseCode6.My
{
    /// <summary>
    /// The VB "My" namespace: the default form instances, the computer and the assembly's
    /// information.
    /// </summary>
    internal static class MyProject
    {
        internal static readonly Computer Computer = new Computer();

        internal static class Application
        {
            internal static readonly AssemblyInfo Info = new AssemblyInfo(typeof(MyProject).Assembly);
        }

        internal static class Forms
        {
            private static BaseCode6.fMain _fMain;
            private static BaseCode6.baseMain _baseMain;

            /// <summary>The default instance; a new one once the last was disposed.</summary>
            internal static BaseCode6.fMain fMain
            {
                get { return _fMain is null || _fMain.IsDisposed ? (_fMain = new BaseCode6.fMain()) : _fMain; }
            }

            internal static BaseCode6.baseMain baseMain
            {
                get { return _baseMain is null || _baseMain.IsDisposed ? (_baseMain = new BaseCode6.baseMain()) : _baseMain; }
            }
        }
    }
}
