using System;
using System.Globalization;
using System.Threading;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.ClassLibraries
{
    public class NumbersBitsLicenceTests
    {
        [Fact]
        public void NumbersTravelWithADecimalPointWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                Assert.Equal(1250.5, Conversion.StringToDouble("1250.5"));
                Assert.Equal("-0.25", Conversion.DoubleToString(-0.25));
                Assert.Equal("1.2346", Conversion.DoubleToString(1.23456, 4));
                Assert.Equal("2", Conversion.DoubleToString(2.0, 4));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BitsAreSetTestedAndListedFromTheLowest()
        {
            Assert.Equal(0x15, BitUtils.SetBitInt32(0x05, 4));
            Assert.Equal(0x80000000u, BitUtils.SetBitUInt32(0, 31));
            Assert.True(BitUtils.IsBitSetInt32(0x05, 2));
            Assert.False(BitUtils.IsBitSetUInt16(0x05, 1));
            Assert.Equal(new[] { 0, 2, 31 }, BitUtils.GetBitIndicesInt32(unchecked((int)0x80000005)));
        }

        [Fact]
        public void TheDesignerLicenceIsRefusedWithoutTheHardwareKey()
        {
            Assert.Throws<System.ComponentModel.LicenseException>(() => PrinefenLicense.Validate("RalneVo.OpenGLViewport.v2"));
        }
    }
}
