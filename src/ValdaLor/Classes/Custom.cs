#region

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using DataAccess;
using ValdaLor.Code;

#endregion

namespace ValdaLor.Classes
{
	#region CustomShow Class

	/// <summary>
	/// نمایشهای سفارشی نرمافزار را در خود نگهداری می نماید
	/// </summary>
	public class CustomShow :ValdaLor.Entities.IEntity
	{

		#region Methods

		#region Access

        /// <summary>
        /// لیست تمام ستونها را به صورت سفارشی شده برمی گرداند
        /// </summary>
        public static List<CustomShow> GetList()
        {
            // Rows for all forms are returned, newest ID first.
            return GetList("ID", false, null);
        }

        /// <summary>
        /// لیست ستونهای جدول را به صورت سفارشی شده برمی گرداند
        /// </summary>
        public static List<CustomShow> GetList(string formName)
        {
            return GetList("ID", false, formName);
        }

        /// <summary>
        /// لیست تمام ستونها را به صورت سفارشی شده برمی گرداند
        /// </summary>
        public static List<CustomShow> GetList(string sort, bool asc, string formName)
        {
            List<CustomShow> list = new List<CustomShow>();
            // The returned flag is passed to CloseIfOpened, so the connection is handled according
            // to how it was found.
            bool isOpen = DataHelper.EnsureConnectionOpen();
            // The WHERE clause is added only for a non-empty form name, and the parameter is added
            // under the same test so the placeholder count always matches. The sort column is
            // placed into the text as given, in brackets, and rows come back descending unless asc
            // is true.
            OleDbCommand command = new OleDbCommand("SELECT * FROM [CustomShows] " + (string.IsNullOrEmpty(formName) ? "" : "WHERE [FormName]=?") + " ORDER BY [" + sort + "]" + (asc ? "" : " DESC"), DataHelper.MainConnection);
            if (!string.IsNullOrEmpty(formName))
            {
                // OleDb binds parameters by position, not by name, so the name given here has no
                // effect on matching.
                command.Parameters.AddWithValue("@FormName", formName);
            }
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(GetCustomShow(reader));
            }
            reader.Close();
            DataHelper.CloseIfOpened(isOpen);
            return list;
        }

        /// <summary>
        /// اطلاعات را از از روی شماره یکتای سیستم برمی گرداند
        /// </summary>
        public static CustomShow Get(int id)
        {
            CustomShow item = null;
            Utils.OpenConnection();
            // The ID is an int, so formatting it into the text can only produce a number.
            OleDbDataReader reader = new OleDbCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2}", "CustomShows", "ID", id), DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                item = GetCustomShow(reader);
            }
            reader.Close();
            // The connection is closed here whatever state it was in before the call.
            DataHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// اطلاعات را ثبت می نماید
        /// </summary>
        public static int Insert(CustomShow item)
        {
            return DataHelper.InsertWithNewId(GetFields(item, false), "CustomShows");
        }

        /// <summary>
        /// تنها اطلاعات مشخص شده را ثبت می نماید
        /// </summary>
        public static void InsertPartial(CustomShow item)
        {
            DataHelper.InsertRecord(GetFields(item, false), "CustomShows");
        }

        /// <summary>
        /// اطلاعات گروهی ترتیب نمایش را ثبت می نماید
        /// </summary>
        public static void InsertGroup(string formName, List<CustomShow> items)
        {
            Utils.OpenConnection();
            // Rows are matched with StrComp in binary mode, so only an exact, case-sensitive match
            // of the form name is deleted. Single quotes are doubled to keep the name inside the
            // literal, and a null name is treated as an empty string.
            DataHelper.ExecuteCommand("DELETE FROM [CustomShows] WHERE StrComp([FormName],'" + (formName ?? "").Replace("'", "''") + "',1)=0");
            // With an empty list the form's rows are still removed, so passing no items clears
            // that form's layout.
            if (items.Count < 1)
            {
                DataHelper.MainConnection.Close();
                return;
            }
            // New IDs continue from the table's current maximum, read after the delete so IDs
            // freed by it can be reused.
            OleDbCommand cmd = new OleDbCommand("SELECT MAX([ID]) FROM [CustomShows]", DataHelper.MainConnection);
            int id = 1;
            // On an empty table MAX returns DBNull and the cast throws; the exception is swallowed
            // so numbering starts at 1.
            try
            {
                // For example, a maximum of 41 gives three items the IDs 42, 43 and 44.
                id = (int)cmd.ExecuteScalar() + 1;
            }
            catch
            {
            }

            foreach (CustomShow item in items)
            {
                // IDs are handed out in list order and written back onto the caller's objects.
                item.ID = id++;
                // Each row goes in with its ID already set, so this uses InsertRecord rather than
                // InsertWithNewId.
                DataHelper.InsertRecord(GetFields(item, false), "CustomShows");
            }
            DataHelper.MainConnection.Close();
        }

        /// <summary>
        /// اطلاعات را ویرایش می نماید
        /// </summary>
        public static int Update(CustomShow item)
        {
            return DataHelper.UpdateRecordWithConnection(GetFields(item, true), "CustomShows");
        }

        /// <summary>
        /// تنها اطلاعات مشخص شده را ویرایش می نماید
        /// </summary>
        public static void UpdatePartial(CustomShow item)
        {
            DataHelper.UpdateRecord(GetFields(item, true), "CustomShows");
        }

        /// <summary>
        /// اطلاعات را از از روی سطر جاری در جدول پایگاه داده دریافت می نماید
        /// </summary>
        private static CustomShow GetCustomShow(OleDbDataReader reader)
        {
            // The FormName column goes through the constructor into both Name and FormName.
            // EditTime is read here but is never written by GetFields.
            return new CustomShow((int)reader["ID"], reader["FormName"].ToString()) { ColumnName = reader["ColumnName"].ToString(), ColumnNameFa = reader["ColumnNameFa"].ToString(), RegTime = (DateTime)reader["RegTime"], EditTime = (DateTime)reader["EditTime"], UserID = (int)reader["UserID"] };
        }

        /// <summary>
        /// فیلدهای اطلاعاتی را هنگام ثبت یا ویرایش مشخص می کند
        /// </summary>
        private static List<DBQueryField> GetFields(CustomShow item, bool edit)
        {
            List<DBQueryField> fields = new List<DBQueryField>();
            fields.Add(new DBQueryField("ID", item.ID, DBDataType.Integer));
            fields.Add(new DBQueryField("FormName", item.FormName, DBDataType.StringTrim));
            fields.Add(new DBQueryField("ColumnName", item.ColumnName, DBDataType.StringTrim));
            fields.Add(new DBQueryField("ColumnNameFa", item.ColumnNameFa, DBDataType.StringTrim));
            // RegTime is stamped with the current time on every insert and every update, so it
            // holds the time of the last save.
            fields.Add(new DBQueryField("RegTime", DateTime.Now, DBDataType.Now));
            // The stored user is always the one currently logged in, not the item's UserID.
            fields.Add(new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer));
            return fields;
        }

        #endregion

        #endregion

		#region Properties

		#region CustomShow Fields

		#region ID

		/// <summary>
		/// شماره یکتای سیستم
		/// </summary>
		public int ID
		{
            get;
            set;
		}

		#endregion

		#region Name

		/// <summary>
		/// عنوان
		/// </summary>
		public string Name
		{
            get;
			set;
		}

		#endregion

		#region FormName

		/// <summary>
		/// نام صفحه
		/// </summary>
		public string FormName
		{
            get;
			set;
		}

		#endregion

		#region ColumnName

		/// <summary>
		/// نام ستون
		/// </summary>
		public string ColumnName
		{
            get;
			set;
		}

		#endregion

		#region ColumnNameFa

		/// <summary>
		/// عنوان ستون
		/// </summary>
		public string ColumnNameFa
		{
            get;
			set;
		}

		#endregion

		#region RegTime

		/// <summary>
		/// زمان ثبت
		/// </summary>
		public DateTime RegTime
		{
            get;
			set;
		}

		#endregion

		#region EditTime

		/// <summary>
		/// زمان آخرین ویرایش
		/// </summary>
		public DateTime EditTime
		{
            get;
			set;
		}

		#endregion

		#region UserID

		/// <summary>
		/// شماره کاربر
		/// </summary>
		public int UserID
		{
            get;
			set;
		}

		#endregion

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// سازنده کلاس
		/// </summary>
        public CustomShow()
        {
		}

        /// <summary>
        /// سازنده کلاس
        /// </summary>
        public CustomShow(int id, string name)
        {
            this.ID = id;
            // Both properties take the same value, so FormName and Name start out equal.
            this.FormName = this.Name = name;
        }

		#endregion

		#region Methods

		#region Override Methods

		/// <summary>
		/// رشته معادل را برمی گرداند
		/// </summary>
		public override string ToString()
		{
            // Returns the form name, which is what lists show for this item.
            return this.FormName;
		}

		#endregion

		#endregion
	}

	#endregion

	#region CustomSort Class

	/// <summary>
	/// مرتبسازی سفارشی ستونهای نمایش اطلاعات را در خود نگهداری می نماید
	/// </summary>
    public class CustomSort : ValdaLor.Entities.IEntity
	{

		#region Methods

		#region Access

        /// <summary>
        /// لیست تمام مرتبسازیهای سفارشی را برمی گرداند
        /// </summary>
        public static List<CustomSort> GetList()
        {
            return GetList("ID", false, null);
        }

        /// <summary>
        /// لیست مرتبسازیهای سفارشی صفحه مربوطه را برمی گرداند
        /// </summary>
        public static List<CustomSort> GetList(string formName)
        {
            return GetList("ID", false, formName);
        }

        /// <summary>
        /// لیست تمام مرتبسازیهای سفارشی را برمی گرداند
        /// </summary>
        public static List<CustomSort> GetList(string sort, bool asc, string formName)
        {
            List<CustomSort> list = new List<CustomSort>();
            Utils.OpenConnection();
            // The WHERE clause is added only for a non-empty form name, and the parameter only in
            // that case, so the placeholder count always matches.
            OleDbCommand command = new OleDbCommand("SELECT * FROM [CustomSorts] " + (string.IsNullOrEmpty(formName) ? "" : "WHERE [FormName]=?") + " ORDER BY [" + sort + "]" + (asc ? "" : " DESC"), DataHelper.MainConnection);
            if (!string.IsNullOrEmpty(formName))
            {
                command.Parameters.AddWithValue("@FormName", formName);
            }
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(GetCustomSort(reader));
            }
            reader.Close();
            // The connection is closed regardless of whether it was already open.
            DataHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// اطلاعات مرتبسازیهای سفارشی را از از روی شماره یکتا برمی گرداند
        /// </summary>
        public static CustomSort Get(int id)
        {
            CustomSort item = null;
            Utils.OpenConnection();
            OleDbDataReader reader = new OleDbCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2}", "CustomSorts", "ID", id), DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                item = GetCustomSort(reader);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// اطلاعات مرتبسازهای سفارشی مربوط به فرم مشخص شده را از از روی نام فرم برمی گرداند
        /// </summary>
        public static CustomSort Get(string formName)
        {
            CustomSort item = null;
            bool isOpen = DataHelper.EnsureConnectionOpen();
            // TOP 1 with ID descending picks the newest sort for the form when there are several.
            OleDbCommand command = new OleDbCommand("SELECT TOP 1 * FROM [CustomSorts] WHERE [FormName]=? ORDER BY [ID] DESC", DataHelper.MainConnection);
            // A null form name is sent as an empty string, so it matches only rows stored with an
            // empty name.
            command.Parameters.AddWithValue("@FormName", formName ?? "");
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                item = GetCustomSort(reader);
            }
            reader.Close();
            // The connection is closed only according to the flag from EnsureConnectionOpen.
            DataHelper.CloseIfOpened(isOpen);
            return item;
        }

        /// <summary>
        /// اطلاعات مرتبسازیهای سفارشی را ثبت می نماید
        /// </summary>
        public static int Insert(CustomSort item)
        {
            return DataHelper.InsertWithNewId(GetFields(item, false), "CustomSorts");
        }

        /// <summary>
        /// اطلاعات مرتبسازیهای سفارشی را ویرایش می نماید
        /// </summary>
        public static int Update(CustomSort item)
        {
            return DataHelper.UpdateRecordWithConnection(GetFields(item, true), "CustomSorts");
        }

        /// <summary>
        /// اطلاعات را از از روی سطر جاری در جدول پایگاه داده دریافت می نماید
        /// </summary>
        private static CustomSort GetCustomSort(OleDbDataReader reader)
        {
            // The FormName column fills both Name and FormName through the constructor. The
            // boolean columns are cast directly, so they must not hold nulls.
            return new CustomSort((int)reader["ID"], reader["FormName"].ToString()) { Level1Name = reader["Level1Name"].ToString(), Level1Asc = (bool)reader["Level1Asc"], Level2Name = reader["Level2Name"].ToString(), Level2Asc = (bool)reader["Level2Asc"], UseCustomShow = (bool)reader["UseCustomShow"], RegTime = (DateTime)reader["RegTime"], EditTime = (DateTime)reader["EditTime"], UserID = (int)reader["UserID"] };
        }

        /// <summary>
        /// فیلدهای اطلاعاتی را هنگام ثبت یا ویرایش مشخص می کند
        /// </summary>
        private static List<DBQueryField> GetFields(CustomSort item, bool edit)
        {
            List<DBQueryField> fields = new List<DBQueryField>();
            fields.Add(new DBQueryField("ID", item.ID, DBDataType.Integer));
            fields.Add(new DBQueryField("FormName", item.FormName, DBDataType.StringTrim));
            fields.Add(new DBQueryField("Level1Name", item.Level1Name, DBDataType.StringTrim));
            fields.Add(new DBQueryField("Level1Asc", item.Level1Asc, DBDataType.Boolean));
            fields.Add(new DBQueryField("Level2Name", item.Level2Name, DBDataType.StringTrim));
            fields.Add(new DBQueryField("Level2Asc", item.Level2Asc, DBDataType.Boolean));
            fields.Add(new DBQueryField("UseCustomShow", item.UseCustomShow, DBDataType.Boolean));
            // RegTime is set to the current time on every save, whether insert or update.
            fields.Add(new DBQueryField("RegTime", DateTime.Now, DBDataType.Now));
            // The current user's ID is always stored, regardless of the item's UserID.
            fields.Add(new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer));
            return fields;
        }

        #endregion

        #endregion

		#region Properties

		#region CustomSort Fields

		#region ID

		/// <summary>
		/// شماره یکتای سیستم
		/// </summary>
		public int ID
		{
            get;
			set;
		}

		#endregion

		#region Name

		/// <summary>
		/// عنوان
		/// </summary>
		public string Name
		{
            get;
			set;
		}

		#endregion

		#region FormName

		/// <summary>
		/// نام صفحه
		/// </summary>
		public string FormName
		{
            get;
			set;
		}

		#endregion

		#region Level1Name

		/// <summary>
		/// مرتبسازی سطح 1
		/// </summary>
		public string Level1Name
		{
            get;
			set;
		}

		#endregion

		#region Level1Asc

		/// <summary>
		/// ترتیب مرتبسازی سطح 1
		/// </summary>
		public bool Level1Asc
		{
            get;
			set;
		}

		#endregion

		#region Level2Name

		/// <summary>
		/// مرتبسازی سطح 2
		/// </summary>
		public string Level2Name
		{
            get;
			set;
		}

		#endregion

		#region Level2Asc

		/// <summary>
		/// ترتیب مرتبسازی سطح 2
		/// </summary>
		public bool Level2Asc
		{
            get;
			set;
		}

		#endregion

		#region UseCustomShow

		/// <summary>
		/// مختص نمایش
		/// </summary>
		public bool UseCustomShow
		{
            get;
			set;
		}

		#endregion

		#region RegTime

		/// <summary>
		/// زمان ثبت
		/// </summary>
		public DateTime RegTime
		{
            get;
			set;
		}

		#endregion

		#region EditTime

		/// <summary>
		/// زمان آخرین ویرایش
		/// </summary>
		public DateTime EditTime
		{
            get;
			set;
		}

		#endregion

		#region UserID

		/// <summary>
		/// شماره کاربر
		/// </summary>
		public int UserID
		{
            get;
			set;
		}

		#endregion

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// سازنده کلاس
		/// </summary>
        public CustomSort()
        {
		}
        
        /// <summary>
        /// سازنده کلاس
        /// </summary>
        public CustomSort(int id, string name)
        {
            this.ID = id;
            // FormName and Name start out equal.
            this.FormName = this.Name = name;
        }

		#endregion

		#region Methods

		#region Override Methods

		/// <summary>
		/// رشته معادل را برمی گرداند
		/// </summary>
		public override string ToString()
		{
            return this.FormName;
		}

		#endregion

		#endregion
	}

	#endregion
}
