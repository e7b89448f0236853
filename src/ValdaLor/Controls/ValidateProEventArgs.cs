/*
 * Carries the result of a custom check on a Windows Forms control: a handler sets ValidateOK,
 * ErrorString and whether the default check should still run. A new instance starts as passed,
 * with the default check on and an empty error string.
 */
using System;
namespace ValdaLor.Controls
{
    public class ValidateProEventArgs : EventArgs
    {
        public ValidateProEventArgs()
        {
            // With these defaults, a handler that changes nothing lets validation pass and leaves
            // the default check enabled.
            ValidateOK = true;
            PerformDefault = true;
            ErrorString = "";
        }
        /// <param name="control"></param>
        public ValidateProEventArgs(System.Windows.Forms.Control control)
            : this()
        {
            // Chaining to this() keeps those defaults, so this constructor adds just the control.
            Control = control;
        }

        string _ErrorString;
        /// <summary>
        /// 检验字符串
        /// </summary>
        public string ErrorString
        {
            get { return _ErrorString; }
            set { _ErrorString = value; }
        }

        bool _ValidateOK;
        /// <summary>
        /// 检验是否通过，返回True是通过，False是不通过
        /// </summary>
        public bool ValidateOK
        {
            get { return _ValidateOK; }
            set { _ValidateOK = value; }
        }

        bool _PerformDefault;
        /// <summary>
        /// 是否执行默认检验，True是执行，False是不执行默认检验
        /// </summary>
        public bool PerformDefault
        {
            get { return _PerformDefault; }
            set { _PerformDefault = value; }
        }

        System.Windows.Forms.Control _Control;
        /// <summary>
        /// 当前控件
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _Control; }
            // The setter is private, so Control is fixed at construction; the parameterless
            // constructor leaves it null.
            private set { _Control = value; }
        }
    }
}
