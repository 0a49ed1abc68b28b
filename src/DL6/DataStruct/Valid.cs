using System;
using System.Text.RegularExpressions;

namespace DL6.DataStruct
{
    class Valid
    {
        /// <summary>
        /// True when the whole string is hex digits, in either case.
        /// </summary>
        public static Boolean Hex(string s)
        {
            string pattern = @"^[0-9A-Fa-f]+$";
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
        /// <summary>
        /// True when the whole string is digits.
        /// </summary>
        public static Boolean IntNum(string s)
        {
            string pattern = @"^[0-9]+$";
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
        /// <summary>
        /// True when the whole string is digits with at most one dot.
        /// </summary>
        public static Boolean DecNum(string s)
        {
            string pattern = @"^([0-9]+\.?[0-9]*|\.[0-9]+)$";
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
    }
}
