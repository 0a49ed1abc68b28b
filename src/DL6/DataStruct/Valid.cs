using System;
using System.Text.RegularExpressions;

namespace DL6.DataStruct
{
    class Valid
    {
        /// <summary>
        /// The pattern is not anchored, so this is true when any hex digit appears anywhere, e.g.
        /// "zz1" passes. Lowercase letters alone do not match.
        /// </summary>
        public static Boolean Hex(string s)
        {
            string pattern = @"[0-9A-F]+";
            Regex rx = new Regex(pattern);
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
        /// <summary>
        /// True when the string holds at least one digit anywhere.
        /// </summary>
        public static Boolean IntNum(string s)
        {
            string pattern = @"[0-9]+";
            Regex rx = new Regex(pattern);
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
        /// <summary>
        /// True when the string holds at least one digit or dot anywhere.
        /// </summary>
        public static Boolean DecNum(string s)
        {
            string pattern = @"[0-9\.]+";
            Regex rx = new Regex(pattern);
            Match m = Regex.Match(s, pattern);
            if (m.Success) return true;
            return false;
        }
    }
}
