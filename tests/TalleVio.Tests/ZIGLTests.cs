/*
 * These tests check helpers from ZI.GL: turning hex text into bytes, reading comma-decimal
 * numbers, chaining exception messages, and formatting numbers with grouped thousands.
 */
using System;
using Xunit;
using ZI.GL;

namespace TalleVio.Tests
{
    public class ZIGLTests
    {
        // Printer init/final codes: hex pairs, any separator skipped, nothing for empty text.
        [Theory]
        [InlineData("1B 6A,04-ff", "1B6A04FF")]
        [InlineData("", "")]
        [InlineData(null, "")]
        public void ByteFromString_ReadsHexPairs(string text, string hex)
        {
            // Convert.ToHexString prints uppercase, so "ff" comes back as "FF". Null and empty
            // text both give an empty array.
            Assert.Equal(hex, Convert.ToHexString(DataConversion.ByteFromString(text)));
        }

        [Fact]
        public void ToDecimal_ReadsTheDeviceNumber()
        {
            // The comma is read as the decimal separator, so "12,5" becomes 12.5.
            Assert.Equal(12.5m, DataConversion.ToDecimal("12,5"));
        }

        [Fact]
        public void GetMessageFromException_AddsInnerMessages()
        {
            var ex = new Exception("a", new InvalidOperationException("b", new Exception("c")));
            // Messages are joined outer to innermost with " --> ". A lone exception gives just its
            // own message.
            Assert.Equal("a --> b --> c", DataConversion.GetMessageFromException(ex));
            Assert.Equal("c", DataConversion.GetMessageFromException(new Exception("c")));
        }

        [Theory]
        [InlineData(2, 1234567.891, "1.234.567,89")]
        [InlineData(0, 1234.4, "1.234")]
        public void FormatNumber_ThousandsAndDecimals(int decimali, double value, string text)
        {
            // The value arrives as a double and is cast to decimal. With 2 decimals, 1234567.891
            // becomes "1.234.567,89"; with 0, 1234.4 becomes "1.234".
            Assert.Equal(text, FormattazioneNumeri.FormatNumberDecimaliSeparatoreMigliaia(decimali, (decimal)value));
        }
    }
}
