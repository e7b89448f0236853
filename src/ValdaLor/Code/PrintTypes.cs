namespace ValdaLor.Code
{
    /// <summary>
    /// Page layouts of a printout: A4, A5, thermal roll, or straight to the printer.
    /// </summary>
    public enum PrintTypes
    {
        A4, A5, Thermal, Print
    }
}
