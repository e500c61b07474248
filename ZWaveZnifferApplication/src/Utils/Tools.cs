namespace Utils
{
    using System;
    using System.Text;

    /// <summary>The Zniffer's helpers; where a member is the same as Pridevex.Framework.Tools it is that code.</summary>
    public static class Tools
    {
        /// <summary>Hex digits of data joined by separator, upper case unless isLowerCase.</summary>
        public static string GetHex(byte[] data, string separator, bool isLowerCase)
        {
            if (data == null)
                return string.Empty;
            if (separator == " " && !isLowerCase)
                return Pridevex.Framework.Tools.GetHex(data);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                if (sb.Length > 0)
                    sb.Append(separator);
                sb.Append(b.ToString(isLowerCase ? "x2" : "X2"));
            }
            return sb.ToString();
        }

        public static byte[] GetBytes(string hex)
        {
            return Pridevex.Framework.Tools.FromHexString(hex);
        }

        /// <summary>Node ids as three decimal digits joined by separator, e.g. "002, 005".</summary>
        public static string GetNodeIds(byte[] ids, string separator)
        {
            if (ids == null)
                return string.Empty;
            return string.Join(separator, Array.ConvertAll(ids, id => id.ToString("000")));
        }

        public static DateTime CurrentDateTime
        {
            get { return Pridevex.Framework.Tools.CurrentDateTime; }
        }

        public static void StartHighPrecisionTimer()
        {
            Pridevex.Framework.Tools.StartHighPrecisionTimer();
        }

        public static void _writeDebugDiagnosticExceptionMessage(string message)
        {
            Pridevex.Framework.Tools._writeDebugDiagnosticExceptionMessage(message);
        }
    }
}
