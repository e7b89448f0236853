namespace ValdaLor.Classes.Constants
{
    /// <summary>
    /// The editions of the program; AppSetup.CurrentSoftware tells which one runs.
    /// </summary>
    public enum Softwares
    {
        Accounting, AccountingPlus, AS, Inventory, Guard, Taxpayer, Factor, Asset, Finance, Loan, Bourse, Salary,
        SalaryPlus, Coin, Club, GameClub, Charge, Queue, Apartment, Building, Academy, Check
    }

    public enum SoftwareGroups
    {
        Accounting, Charge, Club, Exchange
    }

    /// <summary>
    /// Theme colours of the editions.
    /// </summary>
    public static class SoftwareColors
    {
        public static readonly System.Drawing.Color Blue = System.Drawing.Color.FromArgb(0, 162, 232);
    }

    /// <summary>
    /// Document numbering patterns, by the ID of their AppSetup.PatternDefinitions entry.
    /// </summary>
    public enum FactorPatterns
    {
        Exit = 0
    }

    /// <summary>
    /// How a financial document form is entered: which list opened it.
    /// </summary>
    public enum DocAccessEnter
    {
        ReceivePay, Fund, Harvest, ObjectDoc
    }
}
