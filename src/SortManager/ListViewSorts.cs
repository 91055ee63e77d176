using System;
using System.Collections.Generic;

namespace SortManager
{
    /// <summary>
    /// Ordinal text comparison.
    /// </summary>
    public class ListViewTextSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.CompareOrdinal(x ?? string.Empty, y ?? string.Empty);
        }
    }

    /// <summary>
    /// Ordinal text comparison ignoring case.
    /// </summary>
    public class ListViewTextCaseInsensitiveSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(x ?? string.Empty, y ?? string.Empty);
        }
    }

    /// <summary>
    /// Compares the leading whole number of the text ("3", "3/12"); text without one sorts first.
    /// Digits are compared as strings, so any length works.
    /// </summary>
    public class ListViewInt32Sort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            string a = LeadingDigits(x);
            string b = LeadingDigits(y);

            if (a == null || b == null)
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);

            if (a.Length != b.Length)
                return a.Length < b.Length ? -1 : 1;

            return string.CompareOrdinal(a, b);
        }

        /// <summary>
        /// The leading digits without leading zeros ("" for zero), or null if there are none.
        /// </summary>
        private static string LeadingDigits(string s)
        {
            if (s == null)
                return null;

            s = s.TrimStart();
            int end = 0;
            while (end < s.Length && s[end] >= '0' && s[end] <= '9')
                end++;

            if (end == 0)
                return null;

            return s.Substring(0, end).TrimStart('0');
        }
    }

    /// <summary>
    /// Compares track lengths shown as "m:ss" (or "h:mm:ss") in seconds; other text sorts first.
    /// </summary>
    public class ListViewTrackLengthSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return ToSeconds(x).CompareTo(ToSeconds(y));
        }

        private static long ToSeconds(string s)
        {
            if (string.IsNullOrEmpty(s))
                return -1;

            long total = 0;
            foreach (string part in s.Trim().Split(':'))
            {
                if (part.Length == 0 || part.Length > 9)
                    return -1;

                foreach (char c in part)
                {
                    if (c < '0' || c > '9')
                        return -1;
                }

                total = total * 60 + long.Parse(part);
            }
            return total;
        }
    }
}
