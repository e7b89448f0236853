// Stands in for the vendor's update service (the version check and the installer download of
// UpdateForm), which can't be had here: no call leaves this machine. It knows of no newer version,
// and a check from the update window ends as a check that could not reach the service.
using System;
using EasyAccounting.About;

namespace EasyAccounting
{
    public class DownloadedVersionInfo
    {
        public bool error;
        public string installerUrl = "";
        public Version latestVersion;
        public int size;
    }

    public class DownloadInstallerInfo
    {
        public bool error;
        public string path = "";
    }

    public class CheckForUpdate
    {
        private readonly UpdateForm form;

        public CheckForUpdate(UpdateForm form)
        {
            this.form = form;
        }

        public static bool CheckNewVersion(Version version)
        {
            return false;
        }

        public void OnCheckForUpdate()
        {
            form.OnCheckForUpdateFinished(new DownloadedVersionInfo { error = true });
        }

        public void StopThread()
        {
        }
    }
}
