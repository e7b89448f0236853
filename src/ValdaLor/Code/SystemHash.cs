using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using ValdaLor.Classes;

namespace ValdaLor.Code
{
    /// <summary>
    /// Watches the program file: its SHA-256 is kept in a file beside it, and a start that finds the
    /// program changed writes that to the text log (which LogHelper sends on) and keeps the new hash.
    /// </summary>
    public static class SystemHash
    {
        public static void CheckHash()
        {
            string program = Application.ExecutablePath;
            string hashFile = Path.Combine(AppShell.AppSetup.ExecutableDirectory, Path.GetFileName(program) + ".hash");
            string hash;
            using (SHA256 sha = SHA256.Create())
            using (FileStream stream = File.OpenRead(program))
            {
                hash = Convert.ToBase64String(sha.ComputeHash(stream));
            }

            if (File.Exists(hashFile) && File.ReadAllText(hashFile) == hash)
                return;
            if (File.Exists(hashFile))
                LogHelper.TextLogError("فایل برنامه تغییر کرده است", null);
            File.WriteAllText(hashFile, hash);
        }
    }
}
