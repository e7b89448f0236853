using AppShell;
using Licensing;

namespace Launcher
{
    /// <summary>
    /// The licence of the start. Program.cs holds Main, which waits for the login and main windows;
    /// the printouts read the licence before.
    /// </summary>
    internal static partial class Program
    {
        public static LicenseManager License = new LicenseManager(AppSetup.InitializeSettings());
    }
}
