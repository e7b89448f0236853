namespace ValdaLor.Forms
{
    /// <summary>
    /// The tools window of the game-club menu: MainToolsForm under that menu's name.
    /// </summary>
    public class GameToolsForm : MainToolsForm
    {
    }
}
