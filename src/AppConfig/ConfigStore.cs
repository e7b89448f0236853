namespace AppConfig
{
    public static class ConfigStore
    {
        public static readonly StoreSettings Settings = new StoreSettings();

        public class StoreSettings
        {
            /// <summary>
            /// Leaves the vendor footer off printed receipts (ReceiptPrinting.ReceiptFormatter);
            /// the twin footer in PrintFormatting.ReceiptFormatter reads LicenseManager.VendorCooperation.
            /// </summary>
            public bool HideFooter;
        }
    }
}
