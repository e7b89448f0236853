namespace ValdaLor.Entities
{
    /// <summary>
    /// A class whose objects are rows of a table.
    /// </summary>
    public interface IEntity
    {
    }

    /// <summary>
    /// A column that a list can be sorted on: its caption, its field and whether it sorts up.
    /// </summary>
    public class SortItem
    {
        public string Title;
        public string Field;
        public bool Asc;

        public SortItem(string title, string field, bool asc)
        {
            Title = title;
            Field = field;
            Asc = asc;
        }
    }

    /// <summary>
    /// The sort that a search asks for: a first and a second field, each up or down. A null
    /// field leaves the list's default.
    /// </summary>
    public class SearchFilter
    {
        public string Sort1;
        public bool SortAsc1 = true;
        public string Sort2;
        public bool SortAsc2 = true;
    }
}
