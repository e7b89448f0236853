namespace ValdaLor.Code
{
    /// <summary>
    /// The kinds of document that the lists, reports and printouts show.
    /// </summary>
    public enum DocTypes
    {
        Factor, BuyFactor, SellFactor, PreSellFactor, BackFactor, ReturnFactor,
        Received, Pay, Cost, Income, Creditor, Debtor, Fund, Harvest, Wage, Salary, Loan, LoanDetail,
        Transfer, Dealing, BuyCheck, SellCheck, Enter, Exit, InBack, OutBack
    }
}
