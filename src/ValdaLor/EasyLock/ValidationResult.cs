namespace ValdaLor.EasyLock
{
    /// <summary>The outcome of <c>LicenseManager.ValidateKey</c>.</summary>
    public enum ValidationResult { Valid, InvalidCode, CustomerMismatch, HardwareMismatch, ClockRollback, Expired }
}
