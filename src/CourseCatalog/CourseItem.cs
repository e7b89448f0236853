/*
 * Course entry on DBField that adds free-text fields defaulting to empty strings. It can be
 * created from an id and name, and its ToString shows SubName.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using ValdaLor.Code;
using ValdaLor.Classes;
namespace CourseCatalog
{
	internal class CourseItem : DBField
	{
		public string Title = "";

		public string Description = "";

		public string Location = "";

		public string Teacher = "";

		public string Remarks = "";

		public CourseItem()
		{
		}

		public CourseItem(int subID, string subName)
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
