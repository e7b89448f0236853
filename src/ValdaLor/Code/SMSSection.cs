namespace ValdaLor.Code
{
    /// <summary>
    /// A text message setting: its ID, its title and its text.
    /// </summary>
    public class SMSSection
    {
        public int ID;
        public string Title;
        public string Text;

        public SMSSection(int id, string title, string text)
        {
            ID = id;
            Title = title;
            Text = text;
        }
    }

    /// <summary>
    /// One text message to send: the mobile number, the name of the person and the text.
    /// </summary>
    public class SMSMessage
    {
        public string Number;
        public string Name;
        public string Text;

        public SMSMessage(string number, string name, string text)
        {
            Number = number;
            Name = name;
            Text = text;
        }
    }
}
