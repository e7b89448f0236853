/*
 * Handed to ValidatePro handlers as a passing result that still runs the default empty test. A
 * handler may fail it, supply a message or skip that test.
 */
using System;
using System.Windows.Forms;

namespace EasyAccounting
{
    public class ValidateProEventArgs : EventArgs
    {
        public ValidateProEventArgs()
        {
            ValidateOK = true;
            PerformDefault = true;
            ErrorString = "";
        }

        public ValidateProEventArgs(Control control) : this()
        {
            Control = control;
        }

        public string ErrorString { get; set; }

        public bool ValidateOK { get; set; }

        public bool PerformDefault { get; set; }

        public Control Control { get; private set; }
    }
}
