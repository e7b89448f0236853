using System.Windows.Forms;
using EasyAccounting.PrintCheck;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The cheque print window that MainForm.MenuAndWindowHandlers.cs opens as a dialog with (0, DocTypes.BuyCheck), with no
    /// paid cheque to print (ChequeTests prints one entered through the screens).
    /// </summary>
    [Collection("Program state")]
    public class CheckPrintTests : ProgramSession
    {
        [Fact]
        public void WithNoPaidChequeNothingIsBuiltAndPrintSaysSo()
        {
            int items = -1;
            string page = "";
            WhenShown<CheckPrintForm>(form =>
            {
                items = Field<ToolStripComboBox>(form, "comboChecks").Items.Count;
                page = Field<string>(form, "page");
                Field<ToolStripButton>(form, "buttonPrint").PerformClick();
                form.Close();
            });

            new CheckPrintForm(0, DocTypes.BuyCheck).ShowDialog();

            Assert.Equal(0, items);
            Assert.Null(page);
            Assert.Contains("چکی برای چاپ انتخاب نشده است", Messages);
        }
    }
}
