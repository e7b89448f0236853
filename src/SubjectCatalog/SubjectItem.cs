/*
 * Subject entry on DBField that can be set from an id and name and displays its SubName.
 */
using ValdaLor.Code;
using ValdaLor.Classes;
namespace SubjectCatalog
{
	internal class SubjectItem : DBField
	{
		public SubjectItem()
		{
		}

		public SubjectItem(int subID, string subName)
		{
			base.SubID = subID;
			base.SubName = subName;
		}

		public override string ToString()
		{
			return base.SubName;
		}
	}
}
