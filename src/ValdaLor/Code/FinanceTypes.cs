namespace ValdaLor.Code
{
    /// <summary>
    /// The kinds of financial document that a printout or a linked finance row refers to.
    /// </summary>
    public enum FinanceTypes
    {
        Pay, PayLoan, Received, ReceivedLoan, Cost, Income, Transfer, Dealing, BuyCheck, SellCheck, Harvest, Fund, Wage
    }
}
