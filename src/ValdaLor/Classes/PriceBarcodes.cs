/*
 * Holds one shared set of price-barcode settings as static read/write properties: an enable flag,
 * a product id, a product amount and three integer counts. The class is static, so every caller
 * reads and writes the same single copy. A value set anywhere stays in effect for the whole
 * process until something overwrites it. None of the setters validate anything, so the stored
 * values are exactly what callers assign.
 */
namespace ValdaLor.Classes
{
    #region Using Directives

    
    #endregion // Using Directives

    public static class PriceBarcodes
    {
        #region Fields

        #region IsEnabled

        /// <summary>
        /// Starts false, so the feature is off until a caller sets PriceBarcodeEnable; the property
        /// name differs from the field's name.
        /// </summary>
        private static bool m_IsEnabled = false;
        public static bool PriceBarcodeEnable
        {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; }
        } // PriceBarcodeEnable

        #endregion // IsEnabled


        #region ProductID

        private static int m_ProductID = 0;
        public static int ProductID
        {
            get { return m_ProductID; }
            set { m_ProductID = value; }
        } // ProductID

        #endregion // ProductID


        #region ProductAmount

        /// <summary>
        /// Stored as a double and starting at 0; any value, including negative or fractional, is
        /// kept as given.
        /// </summary>
        private static double m_ProductAmount = 0;
        public static double ProductAmount
        {
            get { return m_ProductAmount; }
            set { m_ProductAmount = value; }
        } // ProductAmount

        #endregion // ProductAmount


        #region BarcodePreCount

        /// <summary>
        /// This and the next two counts start at 0 and accept any int, including negatives, with no
        /// check against one another.
        /// </summary>
        private static int m_BarcodePreCount = 0;
        public static int BarcodePreCount
        {
            get { return m_BarcodePreCount; }
            set { m_BarcodePreCount = value; }
        } // BarcodePreCount

        #endregion // BarcodePreCount


        #region BarcodeCount

        private static int m_BarcodeCount = 0;
        public static int BarcodeCount
        {
            get { return m_BarcodeCount; }
            set { m_BarcodeCount = value; }
        } // BarcodeCount

        #endregion // BarcodeCount


        #region BarcodePostCount

        private static int m_BarcodePostCount = 0;
        public static int BarcodePostCount
        {
            get { return m_BarcodePostCount; }
            set { m_BarcodePostCount = value; }
        } // BarcodePostCount

        #endregion // BarcodePostCount

        #endregion // Fields
    }
}
