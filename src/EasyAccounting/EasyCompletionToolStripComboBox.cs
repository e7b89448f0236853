using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EasyAccounting
{
    /// <summary>How typed text is matched against a completion box's items.</summary>
    public enum StringMatchingMethod
    {
        /// <summary>The item holds the typed text, letter case aside.</summary>
        NoWildcards,
        /// <summary>The typed text is a regular expression found in the item, letter case aside.</summary>
        UseRegexs
    }

    /// <summary>
    /// A tool-strip combo box that completes typed text: on Enter, or on leaving the box, the first
    /// item that the text matches (by MatchingMethod) is selected, so "pen" picks "Blue pen".
    /// With HighlightMatches the matched part of the chosen item's text is left selected.
    /// </summary>
    public class EasyCompletionToolStripComboBox : ToolStripComboBox
    {
        public bool HighlightMatches { get; set; } = true;

        public StringMatchingMethod MatchingMethod { get; set; } = StringMatchingMethod.NoWildcards;

        /// <summary>Where the text matches within the item's text; an empty match when it does not.</summary>
        private Match MatchItem(string item, string text)
        {
            string pattern = MatchingMethod == StringMatchingMethod.UseRegexs ? text : Regex.Escape(text);
            try
            {
                return Regex.Match(item, pattern, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                // A half-typed expression such as "(ab" matches as plain text.
                return Regex.Match(item, Regex.Escape(text), RegexOptions.IgnoreCase);
            }
        }

        /// <summary>Selects the first item that the typed text matches; the text stays when none does.</summary>
        private void Complete()
        {
            string text = Text;
            if (text == "" || (SelectedItem != null && SelectedItem.ToString() == text))
                return;
            for (int i = 0; i < Items.Count; i++)
            {
                Match match = MatchItem(Items[i].ToString(), text);
                if (!match.Success)
                    continue;
                SelectedIndex = i;
                if (HighlightMatches)
                    ComboBox.Select(match.Index, match.Length);
                return;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Complete();
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Complete();
            base.OnLeave(e);
        }
    }
}
