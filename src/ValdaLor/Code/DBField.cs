namespace ValdaLor.Code
{
    /// <summary>
    /// A row of a sub-ledger list: its sub ID and name.
    /// </summary>
    public class DBField
    {
        public int SubID { get; set; }
        public string SubName { get; set; }
    }

    /// <summary>
    /// How DataHelper writes a field: Ignore leaves it out, DateTime and Now go into the SQL text,
    /// the others are parameters.
    /// </summary>
    public enum DBDataType
    {
        Ignore, String, StringTrim, Integer, Double, Date, DateTime, Now, Boolean
    }

    /// <summary>
    /// A column and its value for DataHelper's insert and update builders.
    /// </summary>
    public class DBQueryField
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public DBDataType DataType { get; set; }

        public DBQueryField(string name, object value, DBDataType dataType)
        {
            Name = name;
            Value = value;
            DataType = dataType;
        }
    }
}
