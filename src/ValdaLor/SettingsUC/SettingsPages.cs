using System.Windows.Forms;

namespace ValdaLor.SettingsUC
{
    // The settings pages that AppSetup.BuildSettingsTabs adds to the settings window, in their
    // plainest form: each is an empty page, and Init fills it when it is shown.

    public class PatternSettings : UserControl
    {
        public void Init()
        {
        }
    }

    public class FactorSettings : UserControl
    {
        public void Init()
        {
        }
    }

    public class NetworkSettings : UserControl
    {
        public void Init()
        {
        }
    }

    public class MovadianSettings : UserControl
    {
        public void Init()
        {
        }
    }

    public class PriceBarcodeSettings : UserControl
    {
        public void Init()
        {
        }
    }
}
