namespace EasyAccounting.About
{
    /// <summary>
    /// The user's comments on the program, kept in tblComments.
    /// </summary>
    public class CommentListForm : EasyAccounting.Framework.TableListForm
    {
        public CommentListForm()
            : base("نظرات", "tblComments", "CommentID", new[] { "CommentText" }, new[] { "نظر" }, new bool[1])
        {
        }
    }
}
