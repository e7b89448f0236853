namespace Database
{
    public static class Settings
    {
        /// <summary>
        /// Hides the settings tabs that only the main database uses (Setup.AppConfiguration); the
        /// twin code in AppShell.AppSetup tests DataHelper.UseLocalStorage.
        /// </summary>
        public static bool IsPeyamak;
    }
}
