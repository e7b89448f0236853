namespace ValdaLor.Globalization
{
    /// <summary>
    /// The program's short texts for the kinds of invoice and a person's standing, as
    /// src/EasyAccounting/Factor/ShowPersonForm.cs shows them.
    /// </summary>
    public static class AppStrings
    {
        public const string Buy = "خرید";
        public const string Sell = "فروش";
        public const string Sell1 = "فروش";
        public const string BuyBack = "برگشت از خرید";
        public const string SellBack = "برگشت از فروش";
        public const string Hisab = "تسویه";
        public const string ThereIsNothing = "ندارد";
    }
}
