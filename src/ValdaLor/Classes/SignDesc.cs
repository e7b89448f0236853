/*
 * Describes one item's sign and description settings as a plain mutable object: an enable flag and
 * count for signs, up to four sign strings, a digital-sign flag, and a description with its own
 * enable flag. Unlike the static settings classes, each instance keeps its own values, so separate
 * objects never affect one another. Every property is a simple getter and setter with no
 * validation or cross-checking between them. Flags default to false, the count to 0 and all
 * strings to null, so readers must cope with null text on a new instance.
 */
namespace ValdaLor.Classes
{
    #region Using Directives

    
    #endregion // Using Directives

    public class SignDesc
    {
        #region Fields

        #region SignEnable

        private bool m_SignEnable = false;
        public bool SignEnable
        {
            get { return m_SignEnable; }
            set { m_SignEnable = value; }
        } // SignEnable

        #endregion // SignEnable


        #region SignCount

        /// <summary>
        /// Nothing ties this count to how many of Sign1 to Sign4 are non-null; keeping them
        /// consistent is the caller's job.
        /// </summary>
        private int m_SignCount = 0;
        public int SignCount
        {
            get { return m_SignCount; }
            set { m_SignCount = value; }
        } // SignCount

        #endregion // SignCount


        #region Sign1

        /// <summary>
        /// Null until assigned, as are Sign2 to Sign4 and Desc.
        /// </summary>
        private string m_Sign1 = null;
        public string Sign1
        {
            get { return m_Sign1; }
            set { m_Sign1 = value; }
        } // Sign1

        #endregion // Sign1


        #region Sign2

        private string m_Sign2 = null;
        public string Sign2
        {
            get { return m_Sign2; }
            set { m_Sign2 = value; }
        } // Sign2

        #endregion // Sign2


        #region Sign3

        private string m_Sign3 = null;
        public string Sign3
        {
            get { return m_Sign3; }
            set { m_Sign3 = value; }
        } // Sign3

        #endregion // Sign3


        #region Sign4

        private string m_Sign4 = null;
        public string Sign4
        {
            get { return m_Sign4; }
            set { m_Sign4 = value; }
        } // Sign4

        #endregion // Sign4


        #region SignDigitalEnable

        private bool m_SignDigitalEnable = false;
        public bool SignDigitalEnable
        {
            get { return m_SignDigitalEnable; }
            set { m_SignDigitalEnable = value; }
        } // SignDigitalEnable

        #endregion // SignDigitalEnable


        #region DescEnable

        /// <summary>
        /// Independent of SignEnable; a description can be enabled while signs are disabled, or the
        /// reverse.
        /// </summary>
        private bool m_DescEnable = false;
        public bool DescEnable
        {
            get { return m_DescEnable; }
            set { m_DescEnable = value; }
        } // DescEnable

        #endregion // DescEnable


        #region Desc

        private string m_Desc = null;
        public string Desc
        {
            get { return m_Desc; }
            set { m_Desc = value; }
        } // Desc

        #endregion // Desc

        #endregion // Fields
    }
}
