/*
 * Checks whether an SMS section belongs to the form's current document type.
 */
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.Factor
{
    public partial class FactorListForm : LocalForm
    {
        private bool MatchesDocType(SMSSection section)
        {
            // Compares the section ID with the converted docType's integer value.
            return section.ID == (int)DataHelper.ToSmsSection(docType);
        }
    }
}
