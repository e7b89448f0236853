namespace EasyAccounting.Classes
{
    /// <summary>
    /// Stored codes of the invoice tables. DocType holds an invoice's state: confirmed or waiting.
    /// </summary>
    public static class CsIB
    {
        public static class DocType
        {
            public const string FactorConfirm = "Confirm";
            public const string FactorWait = "Wait";
        }
    }
}
