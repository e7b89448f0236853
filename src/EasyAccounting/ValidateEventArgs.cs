/*
 * Carries a checked value to error handlers; ExceptionSuppress starts false and handlers may set
 * it.
 */
using System;

namespace EasyAccounting
{
    public class ValidateEventArgs : EventArgs
    {
        public ValidateEventArgs(object value)
        {
            Value = value;
            ExceptionSuppress = false;
        }

        public object Value { get; private set; }

        public bool ExceptionSuppress { get; set; }
    }
}
