using System.Drawing;

namespace EasyAccounting.Properties
{
    /// <summary>
    /// The program's images and texts. The images are blank placeholders of the size that the name
    /// gives (Person_48 is 48x48; a name without a size is 16x16); each text says what its name
    /// says.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        // A window icon (Form.Icon) of the same kind.
        private static Icon BlankIcon(int size)
        {
            return Icon.FromHandle(Blank(size).GetHicon());
        }

        internal static Bitmap Back_BlueDark { get { return Blank(16); } }
        internal static Bitmap Back_BlueLight { get { return Blank(16); } }
        internal static Bitmap Back_BrownDark { get { return Blank(16); } }
        internal static Bitmap Back_BrownLight { get { return Blank(16); } }
        internal static Bitmap Back_GrayDark { get { return Blank(16); } }
        internal static Bitmap Back_GrayLight { get { return Blank(16); } }
        internal static Bitmap Back_GreenDark { get { return Blank(16); } }
        internal static Bitmap Back_GreenLight { get { return Blank(16); } }
        internal static Bitmap Back_PinkDark { get { return Blank(16); } }
        internal static Bitmap Back_PinkLight { get { return Blank(16); } }
        internal static Bitmap Back_PurpleDark { get { return Blank(16); } }
        internal static Bitmap Back_PurpleLight { get { return Blank(16); } }
        internal static Bitmap Back_RedDark { get { return Blank(16); } }
        internal static Bitmap Back_RedLight { get { return Blank(16); } }
        internal static Bitmap BarcodeCircle_16 { get { return Blank(16); } }
        internal static Icon Cost_48 { get { return BlankIcon(48); } }
        internal static Bitmap Database_16 { get { return Blank(16); } }
        internal static Bitmap Database_48 { get { return Blank(48); } }
        internal static Bitmap Down_16 { get { return Blank(16); } }
        internal static Bitmap EasyAccounting_64 { get { return Blank(64); } }
        internal static Bitmap Excel_16 { get { return Blank(16); } }
        internal static Bitmap Factor_Down_48 { get { return Blank(48); } }
        internal static Bitmap Factor_UpOrange_48 { get { return Blank(48); } }
        internal static Bitmap Factor_Up_48 { get { return Blank(48); } }
        internal static Bitmap FileBarcode_48 { get { return Blank(48); } }
        internal static Bitmap FolderAdd_48 { get { return Blank(48); } }
        internal static Bitmap FolderCopy_48 { get { return Blank(48); } }
        internal static Bitmap FolderDelete_48 { get { return Blank(48); } }
        internal static Bitmap FolderDown_48 { get { return Blank(48); } }
        internal static Bitmap FolderEdit_48 { get { return Blank(48); } }
        internal static Bitmap FolderExcel_48 { get { return Blank(48); } }
        internal static Bitmap FolderFishPrint_48 { get { return Blank(48); } }
        internal static Bitmap FolderPrintGreen_48 { get { return Blank(48); } }
        internal static Bitmap FolderPrint_48 { get { return Blank(48); } }
        internal static Bitmap FolderSMS_48 { get { return Blank(48); } }
        internal static Bitmap FolderUp_48 { get { return Blank(48); } }
        internal static Icon Income_64 { get { return BlankIcon(64); } }
        internal static Bitmap Pay_16 { get { return Blank(16); } }
        internal static Bitmap Pay_48 { get { return Blank(48); } }
        internal static Bitmap Pdf_16 { get { return Blank(16); } }
        internal static Bitmap Person_16 { get { return Blank(16); } }
        internal static Bitmap Person_48 { get { return Blank(48); } }
        internal static Icon Person_Green_16 { get { return BlankIcon(16); } }
        internal static Icon Person_Red_16 { get { return BlankIcon(16); } }
        internal static Bitmap PrintPreview_16 { get { return Blank(16); } }
        internal static Bitmap PrintSetup_16 { get { return Blank(16); } }
        internal static Bitmap Print_16 { get { return Blank(16); } }
        internal static Bitmap Product_16 { get { return Blank(16); } }
        internal static Bitmap Product_48 { get { return Blank(48); } }
        internal static Bitmap Refresh { get { return Blank(16); } }
        internal static Bitmap Refresh_16 { get { return Blank(16); } }
        internal static Bitmap ReportFactorDown_48 { get { return Blank(48); } }
        internal static Bitmap ReportFactorUp_48 { get { return Blank(48); } }
        internal static Bitmap Report_16 { get { return Blank(16); } }
        internal static Bitmap Report_48 { get { return Blank(48); } }
        internal static Bitmap Resize_16 { get { return Blank(16); } }
        internal static Bitmap Search_16 { get { return Blank(16); } }
        internal static Bitmap UpOrange_16 { get { return Blank(16); } }
        internal static Bitmap Up_16 { get { return Blank(16); } }
        internal static Icon Up_Orange_48 { get { return BlankIcon(48); } }
        internal static Bitmap down_1_16 { get { return Blank(16); } }
        internal static Icon down_48 { get { return BlankIcon(48); } }
        internal static Bitmap folderAdd { get { return Blank(16); } }
        internal static Bitmap folderDelete { get { return Blank(16); } }
        internal static Bitmap folderEdit { get { return Blank(16); } }
        internal static Bitmap folderPrint { get { return Blank(16); } }
        internal static Bitmap pdf_161 { get { return Blank(16); } }
        internal static Bitmap star { get { return Blank(16); } }
        internal static Bitmap up_1_16 { get { return Blank(16); } }
        internal static Icon up_48 { get { return BlankIcon(48); } }

        internal static string FalistForm_Title_Buy { get { return "فهرست فاکتورهای خرید"; } }
        internal static string SlistForm_Title_Buy { get { return "فهرست فاکتورهای فروش"; } }
        internal static string RlistForm_Title_Buy { get { return "فهرست فاکتورهای برگشت از فروش"; } }
        internal static string BrlistForm_Title { get { return "فهرست فاکتورهای برگشت از خرید"; } }
        internal static string PreSellFactor_StartupText { get { return "فهرست پیش فاکتورها"; } }
        internal static string RefColumn { get { return "شماره مرجع"; } }
        internal static string Refer { get { return "مرجع"; } }
        internal static string NetTax { get { return "مالیات و عوارض"; } }
        internal static string NetTax2 { get { return "مالیات و عوارض خرید"; } }
        internal static string TaxoonText { get { return "مالیات"; } }
        internal static string File_1 { get { return "ابزار پایگاه داده: نتیجه 0"; } }
        internal static string File_2 { get { return "ابزار پایگاه داده: نتیجه 1"; } }
        internal static string File_3 { get { return "ابزار پایگاه داده: نتیجه 10"; } }
        internal static string File_4 { get { return "ابزار پایگاه داده: نتیجه 11"; } }
        internal static string File_5 { get { return "ابزار پایگاه داده: نتیجه 12"; } }
        internal static string File_34 { get { return "ابزار پایگاه داده: نتیجه نامشخص"; } }
        internal static string File_35 { get { return "ابزار پایگاه داده اجرا نشد"; } }
    }
}
