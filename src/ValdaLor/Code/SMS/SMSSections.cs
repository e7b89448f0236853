namespace ValdaLor.Code.SMS
{
    /// <summary>
    /// The documents that send a text message; the value is the ID of its AppSetup.SmsSections entry.
    /// </summary>
    public enum SMSSections
    {
        Receive, Pay, Fund, Harvest, Income, AddCreditor, AddDebtor, InvEntry, InvExit, InvInBack, InvOutBack,
        FactorBuy, FactorSell, FactorBack, FactorReturn, FactorPrv, Wage
    }
}
