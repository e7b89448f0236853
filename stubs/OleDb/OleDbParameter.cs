// Stands in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection: OleDb binds
// parameters by their position, so the name is kept but never matched against the SQL text.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter
    {
        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
            items.Add(parameter);
            return parameter;
        }

        public new OleDbParameter this[int index] => items[index];

        public override int Count => items.Count;

        public override object SyncRoot => items;

        public override int Add(object value)
        {
            items.Add((OleDbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear() => items.Clear();

        public override bool Contains(object value) => items.Contains(value as OleDbParameter);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => items.GetEnumerator();

        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];

        public override int IndexOf(object value) => items.IndexOf(value as OleDbParameter);

        public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);

        public override void Insert(int index, object value) => items.Insert(index, (OleDbParameter)value);

        public override void Remove(object value) => items.Remove(value as OleDbParameter);

        public override void RemoveAt(int index) => items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));

        protected override void SetParameter(int index, DbParameter value) => items[index] = (OleDbParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (OleDbParameter)value;
    }
}
