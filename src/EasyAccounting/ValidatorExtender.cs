/*
 * Adds design-time Required and ErrorMessage properties to input controls. When Validate is
 * called, it checks the registered controls in tab order and stops at the first one that fails. A
 * single dictionary keyed by control records both properties: presence means required, and the
 * value is the balloon message. For each control the ValidatePro event runs first, so a handler
 * can add its own rule or turn off the built-in empty test. A failure shows a balloon tooltip and
 * raises ValidateError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace EasyAccounting
{
    [ProvideProperty("Required", typeof(Control))]
    [DesignTimeVisible(true)]
    [ProvideProperty("RequiredErrorMessage", typeof(Control))]
    public class ValidatorExtender : Component, IExtenderProvider, IValidatorPro
    {
        /// <summary>
        /// Owns the tooltip, so disposing the extender disposes the tooltip too.
        /// </summary>
        private IContainer prvComponents;
        private Dictionary<Control, string> prvControlErrorMessages;
        private ToolTip prvErrorMessage;

        public event EventHandler<ValidateProEventArgs> ValidatePro;

        public event EventHandler<ValidateEventArgs> ValidateError;

        public ValidatorExtender()
        {
            prvComponents = new Container();
            prvControlErrorMessages = new Dictionary<Control, string>();
            prvErrorMessage = new ToolTip(prvComponents);
            prvErrorMessage.IsBalloon = true;
            prvErrorMessage.OwnerDraw = true;
            prvErrorMessage.ToolTipIcon = ToolTipIcon.Error;
            // Balloon display time in milliseconds, matching the DefaultValue attribute on
            // TipDelay.
            TipDelay = 2000;
        }

        public ValidatorExtender(IContainer container) : this()
        {
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && prvComponents != null)
                prvComponents.Dispose();
            base.Dispose(disposing);
        }

        [Browsable(true)]
        [DefaultValue(2000)]
        [Category("Misc")]
        public int TipDelay { get; set; }

        private void OnValidatorPro(ValidateProEventArgs e)
        {
            if (ValidatePro != null)
                ValidatePro(this, e);
        }

        bool IExtenderProvider.CanExtend(object extendee)
        {
            // Controls that implement IValidatorPro themselves are left out, so they get no
            // Required property from this extender.
            return (extendee is TextBox || extendee is ComboBox || extendee is DataGridView || extendee is ListView
                    || extendee is ListBox || extendee is TreeView || extendee is NumericUpDown)
                   && !(extendee is IValidatorPro);
        }

        [DisplayName("Required")]
        [Browsable(true)]
        [Category("Validation")]
        [DefaultValue(false)]
        public void SetRequired(Control extendee, bool value)
        {
            // Turning Required on registers the control with an empty message unless it is already
            // present. A repeat call neither duplicates the entry nor adds a second Disposed
            // handler. Turning Required off drops the message as well.
            if (value)
            {
                if (!prvControlErrorMessages.ContainsKey(extendee))
                {
                    prvControlErrorMessages.Add(extendee, "");
                    extendee.Disposed += extendee_Disposed;
                }
                return;
            }
            extendee.Disposed -= extendee_Disposed;
            prvControlErrorMessages.Remove(extendee);
        }

        [Browsable(true)]
        [Category("Validation")]
        [DisplayName("Required")]
        [DefaultValue(false)]
        public bool GetRequired(Control extendee)
        {
            return prvControlErrorMessages.ContainsKey(extendee);
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("Validation")]
        [DisplayName("ErrorMessage")]
        [DefaultValue("")]
        public void SetRequiredErrorMessage(Control extendee, string value)
        {
            // An empty message un-registers the control, so clearing ErrorMessage also clears
            // Required. A non-empty message registers the control if needed.
            if (value == "")
            {
                if (prvControlErrorMessages.ContainsKey(extendee))
                {
                    extendee.Disposed -= extendee_Disposed;
                    prvControlErrorMessages.Remove(extendee);
                }
                return;
            }

            if (!prvControlErrorMessages.ContainsKey(extendee))
            {
                prvControlErrorMessages.Add(extendee, value);
                extendee.Disposed += extendee_Disposed;
                return;
            }

            prvControlErrorMessages[extendee] = value;
        }

        private void extendee_Disposed(object sender, EventArgs e)
        {
            // Drops a disposed control from the dictionary so that Validate no longer visits it.
            prvControlErrorMessages.Remove((Control)sender);
        }

        [DefaultValue("")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
        [Category("Validation")]
        [Browsable(true)]
        [DisplayName("ErrorMessage")]
        public string GetRequiredErrorMessage(Control extendee)
        {
            if (prvControlErrorMessages.ContainsKey(extendee))
                return prvControlErrorMessages[extendee];
            return "";
        }

        private void OnValidateError(Control c, ValidateEventArgs e)
        {
            if (ValidateError != null)
                ValidateError(c, e);
        }

        public bool Validate()
        {
            // Scans tab index 0, 1, 2 and so on, and in each pass handles every registered control
            // with that index, until as many controls as are registered have been seen. For
            // example, with TabIndex values 0, 5 and 5 the loop runs six passes and checks the two
            // index-5 controls in dictionary order.
            int total = prvControlErrorMessages.Count;
            int visited = 0;
            int tabIndex = -1;

            while (visited < total)
            {
                tabIndex++;
                foreach (KeyValuePair<Control, string> pair in prvControlErrorMessages)
                {
                    Control control = pair.Key;
                    if (control.TabIndex != tabIndex)
                        continue;

                    visited++;
                    // Disabled controls and those with CausesValidation off still count as seen,
                    // but they are never checked.
                    if (!control.Enabled || !control.CausesValidation)
                        continue;

                    ValidateProEventArgs args = new ValidateProEventArgs(control);
                    OnValidatorPro(args);

                    // The built-in empty test runs only if no handler cleared PerformDefault. It
                    // is checked before ValidateOK, so a missing value takes precedence over a
                    // handler's error message.
                    if (args.PerformDefault && IsMissing(control))
                    {
                        // Location is relative to the parent, so the balloon for a grid is placed
                        // on the parent at the grid's centre.
                        if (control is DataGridView)
                        {
                            Point center = new Point(control.Location.X + control.Width / 2, control.Location.Y + control.Height / 2);
                            prvErrorMessage.Show(pair.Value, control.Parent, center, TipDelay);
                            prvErrorMessage.Show(pair.Value, control.Parent, center, TipDelay);
                        }
                        else
                        {
                            prvErrorMessage.Show(pair.Value, control, TipDelay);
                            prvErrorMessage.Show(pair.Value, control, TipDelay);
                        }
                        // ValidateError is raised with the failing control as sender and a null
                        // value, and then the scan stops.
                        OnValidateError(control, new ValidateEventArgs(null));
                        return false;
                    }

                    if (!args.ValidateOK)
                    {
                        Control owner;
                        Point location;
                        if (control is DataGridView)
                        {
                            owner = control.Parent;
                            location = new Point(control.Location.X + control.Width / 2, control.Location.Y + control.Height / 2);
                        }
                        else
                        {
                            owner = control;
                            location = new Point(control.Width / 2, control.Height / 2);
                        }

                        // A handler's ErrorString takes priority; otherwise the control's
                        // registered message is shown.
                        string message = string.IsNullOrEmpty(args.ErrorString) ? pair.Value : args.ErrorString;

                        prvErrorMessage.Show(message, owner, location, TipDelay);
                        prvErrorMessage.Show(message, owner, location, TipDelay);
                        OnValidateError(control, new ValidateEventArgs(null));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Decides whether a control counts as unfilled for the built-in test. A read-only TextBox
        /// never does, and a NumericUpDown holding exactly zero does. A TreeView has no branch here
        /// and never counts, so it can only fail through a ValidatePro handler.
        /// </summary>
        private static bool IsMissing(Control control)
        {
            TextBox textBox = control as TextBox;
            if (textBox != null)
                return !textBox.ReadOnly && textBox.Text == "";

            ComboBox comboBox = control as ComboBox;
            if (comboBox != null)
                return comboBox.SelectedIndex == -1;

            DataGridView gridView = control as DataGridView;
            if (gridView != null)
                return gridView.SelectedRows.Count == 0;

            ListView listView = control as ListView;
            if (listView != null)
                return listView.SelectedItems.Count == 0;

            ListBox listBox = control as ListBox;
            if (listBox != null)
                return listBox.SelectedIndex == -1;

            NumericUpDown numeric = control as NumericUpDown;
            if (numeric != null)
                return numeric.Value == 0m;

            return false;
        }
    }
}
