using DataAccess;

namespace Connections
{
    /// <summary>
    /// Opens the main connection for a piece of work unless it is open already; End closes it
    /// only when Begin opened it. The same as DataHelper.EnsureConnectionOpen/CloseIfOpened.
    /// </summary>
    public static class ConnectionScope
    {
        public static bool Begin()
        {
            return DataHelper.EnsureConnectionOpen();
        }

        public static void End(bool opened)
        {
            DataHelper.CloseIfOpened(opened);
        }
    }
}
