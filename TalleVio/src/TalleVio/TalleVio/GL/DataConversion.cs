using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZI.GL
{
    public static class DataConversion
    {
        /// <summary>
        /// Printer code text as hex byte pairs, e.g. "1B 6A,04"; any other character is a
        /// separator and is skipped. Null or empty text gives no bytes.
        /// </summary>
        public static byte[] ByteFromString(string value)
        {
            string hex = "";
            foreach (char c in value ?? "")
            {
                if (Uri.IsHexDigit(c))
                    hex += c;
            }
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < hex.Length; i += 2)
            {
                bytes.Add(Convert.ToByte(hex.Substring(i, Math.Min(2, hex.Length - i)), 16));
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// The exception's message followed by those of its inner exceptions.
        /// </summary>
        public static string GetMessageFromException(Exception ex)
        {
            string msg = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                msg += " --> " + inner.Message;
            }
            return msg;
        }

        /// <summary>
        /// A number as typed on the device ("12,5"), read with the current culture.
        /// </summary>
        public static decimal ToDecimal(string value)
        {
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }
    }
}
