namespace EasyAccounting.Data
{
    /// <summary>
    /// Names of the log table and its query parts, of the text log files, and the software name
    /// that the version and log reports send. (ValdaLor.Classes code reaches it as DataConstants:
    /// there the name Constants is the namespace ValdaLor.Classes.Constants.)
    /// </summary>
    public static class Constants
    {
        public const string SoftwareName = "EasyAccounting";
        public const bool BoolTrue = true;
        public const string SPACE = " ";
        public const string NEWLINE = "\r\n";
        public const string DESC = " DESC";

        public const string LogTable = "tblLogs";
        public const string LogMaxIDTable = "tblLogs";
        public const string LogMaxIDField = "ID";
        public const string LogIDField = "ID";
        public const string LogNameField = "Name";
        public const string LogTypeField = "Type";
        public const string LogDateAndTimeField = "DateAndTime";
        public const string LogDescriptionField = "Description";
        public const string UserIDField = "UserID";
        public const string UserNameField = "UserName";
        public const string UserFirstNameField = "FirstName";
        public const string UserLastNameField = "LastName";
        /// <summary>
        /// The log rows with their user's names, as one table, so that a WHERE, a date range or an
        /// ORDER BY can follow it.
        /// </summary>
        public const string LogQuerySELECT = "SELECT * FROM (SELECT tblLogs.ID, tblLogs.Name, tblLogs.Type, tblLogs.DateAndTime, tblLogs.Description, tblLogs.UserID, tblUsers.UserName, tblUsers.FirstName, tblUsers.LastName FROM tblLogs LEFT JOIN tblUsers ON tblLogs.UserID = tblUsers.UserID) AS LogRows ";
        public const string LogQueryWHERE = "WHERE ID = ";
        public const string LogQueryORDER = " ORDER BY ";
        /// <summary>
        /// {1} the select, {0} the where, {2} the id.
        /// </summary>
        public const string LogQueryFormatWHERE = "{1}{0}{2}";
        public const string AllDataSortFields = "ID";

        public const string LogsDirName = "Logs";
        public const string BackedUpDirName = "BackedUp";
        public const string AllFilesPattern = "*.*";
        public const string TextFileExtension = ".txt";
        /// <summary>
        /// The log file name: date, one separator, time (LogHelper reads it back by position).
        /// </summary>
        public const string DateTimeKeyFormat = "yyyyMMdd_HHmmss";
        public const string TimeFormat = "HH:mm:ss";
        public const string ERROR_MESSAGE = "Message: ";
        public const string ERROR_STACK_TRACE = "StackTrace: ";
        public const string ERROR_INNER_EXCEPTION = "InnerException: ";
    }
}
