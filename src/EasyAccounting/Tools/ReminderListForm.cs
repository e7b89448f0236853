namespace EasyAccounting.Tools
{
    /// <summary>
    /// The reminder list: Framework.ReminderForm, the list of the reminders table, under the tools
    /// menu's name.
    /// </summary>
    public class ReminderListForm : EasyAccounting.Framework.ReminderForm
    {
    }
}
