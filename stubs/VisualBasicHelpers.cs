// Stand-in for the Visual Basic runtime helpers that Form1 calls (Microsoft.VisualBasic.dll of the .NET Framework):
// Debian's Mono ships only a reference assembly of that library, so these three members are written here on the base library.
using System;
using System.Globalization;

namespace Microsoft.VisualBasic.CompilerServices
{
    internal static class StringType
    {
        public static int StrCmp(string sLeft, string sRight, bool TextCompare)
        {
            return string.Compare(sLeft ?? "", sRight ?? "", TextCompare ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        public static string FromInteger(int Value)
        {
            return Value.ToString(CultureInfo.CurrentCulture);
        }
    }

    internal static class IntegerType
    {
        /// <summary>
        /// int.Parse rejects decimals and &amp;H hex strings, which the Visual Basic runtime
        /// converts.
        /// </summary>
        public static int FromString(string Value)
        {
            return int.Parse(Value, CultureInfo.CurrentCulture);
        }
    }
}
