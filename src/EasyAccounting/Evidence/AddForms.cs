/*
 * Binds each document kind to its entry forms. Every class here only passes a DocTypes value and a
 * table name to DocAddForm or DocAddGroupForm, which do the work. The single forms also take a
 * document id and an access mode and pass them on unchanged.
 */
using ValdaLor.Code;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Evidence
{
    // The entry forms that FinancialListForm opens for each document kind, each on its table.

    public class ReceiveAddForm : DocAddForm
    {
        /// <summary>
        /// Received documents live in tblReceived, the same table name that CheckListForm maps to
        /// FinanceTypes.Received.
        /// </summary>
        public ReceiveAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Received, "tblReceived") { }
    }

    public class PayAddForm : DocAddForm
    {
        public PayAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Pay, "tblPays") { }
    }

    public class FundAddForm : DocAddForm
    {
        public FundAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Fund, "tblFundDocs") { }
    }

    public class HarvestAddForm : DocAddForm
    {
        public HarvestAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Harvest, "tblHarvestDocs") { }
    }

    public class IncomeAddForm : DocAddForm
    {
        public IncomeAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Income, "tblIncomes") { }
    }

    public class CostAddForm : DocAddForm
    {
        public CostAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Cost, "tblCosts") { }
    }

    public class CreditorAddForm : DocAddForm
    {
        /// <summary>
        /// Creditor and Debtor share tblCredsDebs; only the DocTypes value passed tells them apart.
        /// </summary>
        public CreditorAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Creditor, "tblCredsDebs") { }
    }

    public class DebtorAddForm : DocAddForm
    {
        /// <summary>
        /// Same table as CreditorAddForm, with the Debtor kind.
        /// </summary>
        public DebtorAddForm(int id, Constants.DocAccessEnter enter) : base(id, enter, DocTypes.Debtor, "tblCredsDebs") { }
    }

    // The group entry forms: several documents of one kind at once.

    public class ReceiveAddGroupForm : DocAddGroupForm
    {
        /// <summary>
        /// The group forms take no id or access mode, only the kind and its table.
        /// </summary>
        public ReceiveAddGroupForm() : base(DocTypes.Received, "tblReceived") { }
    }

    public class PayAddGroupForm : DocAddGroupForm
    {
        public PayAddGroupForm() : base(DocTypes.Pay, "tblPays") { }
    }

    public class FundAddGroupForm : DocAddGroupForm
    {
        public FundAddGroupForm() : base(DocTypes.Fund, "tblFundDocs") { }
    }

    public class HarvestAddGroupForm : DocAddGroupForm
    {
        public HarvestAddGroupForm() : base(DocTypes.Harvest, "tblHarvestDocs") { }
    }

    public class CreditorAddGroupForm : DocAddGroupForm
    {
        /// <summary>
        /// The group forms for creditors and debtors also share tblCredsDebs.
        /// </summary>
        public CreditorAddGroupForm() : base(DocTypes.Creditor, "tblCredsDebs") { }
    }

    public class DebtorAddGroupForm : DocAddGroupForm
    {
        public DebtorAddGroupForm() : base(DocTypes.Debtor, "tblCredsDebs") { }
    }
}
