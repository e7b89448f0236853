/*
 * Drives the program's own controls one at a time, with no database and no program session: the
 * number box, the completion combo box, the date box, the tab strip for child windows, and the
 * helper that closes a window from another thread. Two private subclasses expose protected key and
 * leave handlers. That lets a test feed a key press or a focus change without a shown window, then
 * read back the control's text, value or selection.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using EasyAccounting;
using ValdaLor;
using ValdaLor.Controls;
using ValdaLor.MdiTabStrip;
using Xunit;

namespace EasyAccounting.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Reaches the protected OnKeyPress and OnLeave, so keys and leaving can be tested on a box
        /// that was never shown or focused.
        /// </summary>
        private class PriceBox : NumericTextBox
        {
            public bool Takes(char c)
            {
                // A refused key comes back with Handled set, so the negation reports acceptance;
                // for example '.' on a box with HasDecimal false returns false.
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }

            /// <summary>
            /// Leaving is when the box rewrites its text in Format, as the formatting test checks.
            /// </summary>
            public void LeaveBox() => OnLeave(EventArgs.Empty);
        }

        private class CompletionBox : EasyCompletionToolStripComboBox
        {
            /// <summary>
            /// Enter is the key that makes the box pick its first matching item.
            /// </summary>
            public void PressEnter() => OnKeyDown(new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void NumericTextBox_ReadsGroupedNegativeDecimalAndPersianDigits_ZeroWhenEmpty()
        {
            var box = new PriceBox();
            // Empty text reads as 0. Text with no number in it ("abc") also reads as 0 rather than
            // failing.
            Assert.Equal(0, box.GetValue());
            box.Text = "1,250,000";
            Assert.Equal(1250000, box.GetValue());
            box.Text = "-12.5";
            Assert.Equal(-12.5, box.GetValue());
            // Persian digits with the Persian group mark are read like ASCII digits, so 1,250
            // comes back as 1250.
            box.Text = "۱٬۲۵۰";
            Assert.Equal(1250, box.GetValue());
            box.Text = "abc";
            Assert.Equal(0, box.GetValue());
        }

        [Fact]
        public void NumericTextBox_FormatsOnLeaving_AndReadsItsOwnFormatBack()
        {
            var box = new PriceBox { Format = "N0", Text = "1250000" };
            // With Format N0 the box writes thousands groups and no decimals; GetValue reads that
            // grouped text back to the same number.
            box.LeaveBox();
            Assert.Equal("1,250,000", box.Text);
            Assert.Equal(1250000, box.GetValue());
        }

        [Fact]
        public void NumericTextBox_PriceBoxRefusesSignAndPoint_AmountBoxTakesThemOnce()
        {
            var price = new PriceBox { AcceptNegative = false, HasDecimal = false };
            Assert.True(price.Takes('7'));
            // Backspace has to pass, or the user could not delete in a box that refuses everything
            // but digits.
            Assert.True(price.Takes('\b'));
            Assert.False(price.Takes('.'));
            Assert.False(price.Takes('-'));
            Assert.False(price.Takes('x'));

            var amount = new PriceBox { AcceptNegative = true, HasDecimal = true };
            Assert.True(amount.Takes('-'));
            Assert.True(amount.Takes('.'));
            // With the caret after the last of the four characters of "-1.5", a text that already
            // holds a sign and a point takes neither again.
            amount.Text = "-1.5";
            amount.SelectionStart = 4;
            Assert.False(amount.Takes('.'));
            Assert.False(amount.Takes('-'));
        }

        [Fact]
        public void CompletionBox_EnterSelectsFirstItemTheTextMatches()
        {
            // In this mode the typed text is a regular expression and matching ignores case:
            // "^red" picks "Red pencil", index 1, the first item starting with red.
            var box = new CompletionBox { MatchingMethod = StringMatchingMethod.UseRegexs };
            box.Items.AddRange(new object[] { "Blue pen", "Red pencil", "Red ink" });

            box.Text = "^red";
            box.PressEnter();
            Assert.Equal(1, box.SelectedIndex);

            // A half-typed expression is matched as plain text.
            box.Text = "(ink";
            // As plain text "(ink" is in no item, so the earlier selection, index 1, stays.
            box.PressEnter();
            Assert.Equal(1, box.SelectedIndex);
            box.Text = "ink";
            box.PressEnter();
            Assert.Equal("Red ink", box.SelectedItem);

            // With no item matching, the typed text is kept, not cleared or replaced.
            box.Text = "chair";
            box.PressEnter();
            Assert.Equal("chair", box.Text);
        }

        [Fact]
        public void DateBox_ShowsPersianOrGregorianDate_EmptyOrBadTextIsNoDate()
        {
            var box = new ToolStripEasyDateTime { Value = new DateTime(2024, 7, 22) };
            // 22 July 2024 is 1 Mordad 1403, shown with two-digit month and day;
            // Picker.Controls[0] holds the text the user sees.
            Assert.Equal("1403/05/01", box.Picker.Controls[0].Text);
            box.UsePersianFormat = false;
            Assert.Equal("2024/07/22", box.Picker.Controls[0].Text);
            Assert.Equal(new DateTime(2024, 7, 22), box.Value);

            box.UsePersianFormat = true;
            // 1403 is a leap year, so its 30 Esfand exists and is 20 March 2025. Esfand never has
            // a 31st, so 1404/12/31 gives a null Value rather than an error.
            box.Picker.Controls[0].Text = "1403/12/30";
            Assert.Equal(new DateTime(2025, 3, 20), box.Value);
            box.Picker.Controls[0].Text = "1404/12/31";
            Assert.Null(box.Value);
            box.Value = null;
            Assert.Null(box.Value);
        }

        [Fact]
        public void MdiTabStrip_ChildWindowGetsTabUntilItCloses()
        {
            using (var main = new Form { IsMdiContainer = true })
            {
                var strip = new MdiTabStrip();
                main.Controls.Add(strip);
                int removed = 0;
                // A removal counts only if the tab list is already empty when the event fires; a
                // removal seen with tabs still listed sets -1. The final 1 therefore proves one
                // removal, made after the tab left the list.
                strip.TabRemoved += (s, e) => removed = strip.Tabs.Count == 0 ? removed + 1 : -1;
                main.Show();

                var child = new Form { MdiParent = main, Text = "A" };
                child.Show();
                // Pumps the pending messages so that the strip handles the child's activation
                // before the asserts run.
                Application.DoEvents();
                Assert.Single(strip.Tabs);
                Assert.Same(child, strip.Tabs[0].Form);
                Assert.True(strip.Tabs[0].Checked);

                child.Close();
                Application.DoEvents();
                Assert.Empty(strip.Tabs);
                Assert.Equal(1, removed);
            }
        }

        [Fact]
        public void PosHelper_ClosesFormShownOnAnotherThread()
        {
            // The dialog runs its own message loop on a second thread. Shown signals only after
            // the window exists, so CloseForm is called on a live form. The ten-second waits keep
            // a failure from hanging the run, and a true Join means ShowDialog returned.
            var splash = new Form();
            var shown = new ManualResetEvent(false);
            splash.Shown += (s, e) => shown.Set();
            var thread = new Thread(() => splash.ShowDialog());
            thread.Start();
            Assert.True(shown.WaitOne(10000));

            PosHelper.CloseForm(splash);
            Assert.True(thread.Join(10000));
        }
    }
}
