/*
 * Maps a log entry to the log table through OleDb and the DataAccess helpers. GetList and Get open
 * the shared main connection, fill entries through ReadItem, and then close the connection.
 * ReadItem also fills user name fields from columns returned alongside each row. Insert allocates
 * the next id and stamps the current time. Update leaves the time column untouched because it
 * builds its columns with addPrimary set to true. ItemToQueryFieldList supplies the column list
 * for both writes. New entries take the current user's id when they are constructed.
 */
using System;
using System.Collections.Generic;

using ValdaLor.Entities;
using ValdaLor.Code;
using System.Data.OleDb;
using DataAccess;
using DataConstants = EasyAccounting.Data.Constants;

namespace ValdaLor.Classes
{
    public class Log : IEntity
    {
        private int _id;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _type;

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private DateTime _dateTime;

        public DateTime DateAndTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }

        private string _desc;

        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private int _userID;

        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _userFullName;

        public string UserFullName
        {
            get { return _userFullName; }
            set { _userFullName = value; }
        }

        public Log()
        {
            // Each new entry is stamped with the current user; ReadItem later overwrites this with
            // the stored UserID.
            UserID = User.CurrentUser.ID;
        }

        public Log(int id, string name)
        {
            ID = id;
            Name = name;
            UserID = User.CurrentUser.ID;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<Log> GetList()
        {
            // Uses the default sort in descending order, with no date range or user filter.
            return GetList(DataConstants.AllDataSortFields, false, null, null, null);
        }

        /// <summary>
        /// The query is built as SELECT, an optional user filter, ORDER, the raw sort text and an
        /// optional DESC. The date range is applied by GetDateCmd on the log date field.
        /// </summary>
        public static List<Log> GetList(string sort, bool asc, DateTime? from, DateTime? to, int? userID)
        {
            List<Log> list = new List<Log>();
            Code.Utils.OpenConnection();
            OleDbDataReader reader =
                Code.Utils.GetDateCmd(
                    DataConstants.LogQuerySELECT + (userID.HasValue ? string.Format("WHERE UserID={0}", userID) : "") +
                    DataConstants.LogQueryORDER + sort + (asc ? "" : DataConstants.DESC), DataConstants.LogDateAndTimeField,
                    from, to).
                    ExecuteReader();
            while (reader.Read())
            {
                list.Add(ReadItem(reader));
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return list;
        }

        public static Log Get(int id)
        {
            Log item = null;
            Code.Utils.OpenConnection();
            // The argument order (WHERE fragment, SELECT, id) must match the placeholders in
            // LogQueryFormatWHERE.
            OleDbDataReader reader = new OleDbCommand(
                string.Format(
                    DataConstants.LogQueryFormatWHERE,
                    DataConstants.LogQueryWHERE,
                    DataConstants.LogQuerySELECT,
                    id),
                DataHelper.MainConnection).ExecuteReader();
            // Only the first matching row is read; when there is no row, null is returned.
            if (reader.Read())
            {
                item = ReadItem(reader);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return item;
        }

        public static int Insert(Log item)
        {
            // The flag returned here is handed to CloseIfOpened at the end, which pairs this open
            // with the close.
            bool con = DataHelper.EnsureConnectionOpen();
            // The id is computed from the current maximum before the row is written, so it is not
            // taken from item.ID.
            int id = DataHelper.GetNextIdentity(DataConstants.LogMaxIDTable, DataConstants.LogMaxIDField);
            List<DBQueryField> columns = ItemToQueryFieldList(item, false);
            // Index 0 is the ID column because ItemToQueryFieldList adds it first. The item object
            // itself keeps its old ID; only the return value carries the new one.
            columns[0].Value = id;
            DataHelper.InsertRecord(columns, DataConstants.LogTable);
            DataHelper.CloseIfOpened(con);

            return id;
        }

        public static int Update(Log item)
        {
            // With addPrimary true, the date column is omitted, so an update keeps the original
            // timestamp.
            return DataHelper.UpdateRecordWithConnection(ItemToQueryFieldList(item, true), DataConstants.LogTable);
        }

        private static Log ReadItem(OleDbDataReader reader)
        {
            // The int and DateTime casts throw if those columns hold DBNull. A DBNull name part
            // converts to an empty string, so "Ann" plus a space plus an empty last name trims
            // down to "Ann".
            Log item = new Log((int)reader[DataConstants.LogIDField], reader[DataConstants.LogNameField].ToString())
                           {
                               Type = (int)reader[DataConstants.LogTypeField],
                               DateAndTime = (DateTime)reader[DataConstants.LogDateAndTimeField],
                               Desc = reader[DataConstants.LogDescriptionField].ToString(),
                               UserID = (int)reader[DataConstants.UserIDField],
                               UserName = reader[DataConstants.UserNameField].ToString(),
                               UserFullName =
                                   (reader[DataConstants.UserFirstNameField]?.ToString() + DataConstants.SPACE +
                                    reader[DataConstants.UserLastNameField]?.ToString()).Trim()
                           };
            return item;
        }

        private static List<DBQueryField> ItemToQueryFieldList(Log item, bool addPrimary)
        {
            List<DBQueryField> columns = new List<DBQueryField>();

            columns.Add(new DBQueryField(DataConstants.LogIDField, item.ID, DBDataType.Integer));
            // A null Name throws here, so both Insert and Update need a name.
            columns.Add(new DBQueryField(DataConstants.LogNameField, item.Name.Trim(), DBDataType.String));
            columns.Add(new DBQueryField(DataConstants.LogTypeField, item.Type, DBDataType.Integer));
            columns.Add(new DBQueryField(DataConstants.LogDescriptionField, item.Desc, DBDataType.String));
            columns.Add(new DBQueryField(DataConstants.UserIDField, item.UserID, DBDataType.Integer));

            List<DBQueryField> list = columns;
            // Only the insert path (addPrimary false) adds the timestamp, using DBDataType.Now
            // with the current time.
            if (!addPrimary)
            {
                list.Add(new DBQueryField(DataConstants.LogDateAndTimeField, DateTime.Now, DBDataType.Now));
            }
            return list;
        }

        /// <summary>
        /// Offers four sortable columns; each uses the field name as both of its first two values.
        /// </summary>
        public static SortItem[] SortItems =
            {
                new SortItem(DataConstants.LogIDField, DataConstants.LogIDField, true),
                new SortItem(DataConstants.LogNameField, DataConstants.LogNameField, true),
                new SortItem(DataConstants.LogDateAndTimeField, DataConstants.LogDateAndTimeField, true),
                new SortItem(DataConstants.LogDescriptionField, DataConstants.LogDescriptionField, true)
            };
    }
}
