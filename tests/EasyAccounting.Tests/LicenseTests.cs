/*
 * Checks LicenseManager's licence helpers: that the hardware code has the right form and repeats,
 * which digits ConvertToBase writes and which bases it accepts, and that ValidateKey refuses keys
 * it can't read.
 */
using System.Numerics;
using System.Text.RegularExpressions;
using Licensing;
using ValdaLor.EasyLock;
using Xunit;

namespace EasyAccounting.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void HardwareCode_IsBase37AndTheSameOnEachCall()
        {
            string code = LicenseManager.BuildHardwareCode();
            // The 37 symbols are the ten digits, the capitals and a lower-case 'a'. The code is at
            // least 25 of them long.
            Assert.Matches(new Regex("^[0-9A-Za]{25,}$"), code);
            Assert.Equal(code, LicenseManager.BuildHardwareCode());
        }

        [Fact]
        public void ConvertToBase_GivesTheDigitsOfEachBase_UpToSixtyDigitNumbers()
        {
            Assert.Equal("0", LicenseManager.ConvertToBase(0, 37));
            Assert.Equal("FF", LicenseManager.ConvertToBase(255, 16));
            Assert.Equal("10", LicenseManager.ConvertToBase(37, 37));
            // -36 is one digit of value 36, written 'a' after a minus sign.
            Assert.Equal("-a", LicenseManager.ConvertToBase(-36, 37));
            // 63 * 64 + 62 is the two base-64 digits 63 and 62, written '/' and '.'.
            Assert.Equal("/.", LicenseManager.ConvertToBase(63 * 64 + 62, 64));
            string sixty = "320" + new string('9', 57);
            Assert.Equal(sixty, LicenseManager.ConvertToBase(BigInteger.Parse(sixty), 10));
            // Bases 1 and 65 fall just outside the bases the calls above use, and both throw
            // ArgumentException.
            Assert.Throws<System.ArgumentException>(() => LicenseManager.ConvertToBase(5, 1));
            Assert.Throws<System.ArgumentException>(() => LicenseManager.ConvertToBase(5, 65));
        }

        [Theory]
        [InlineData("")]                                  // empty
        [InlineData("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!")] // not base64
        [InlineData("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA")] // base64 that does not decrypt
        public void ValidateKey_RefusesWrongGarbledOrEmptyKeys(string key)
        {
            var license = new LicenseManager("pass");
            Assert.Equal(ValidationResult.InvalidCode, license.ValidateKey(key, "1234567"));
            // A refused key leaves the manager unregistered.
            Assert.False(license.IsRegistered);
        }
    }
}
