/*
 * Adds a Contains that takes a StringComparison by testing whether IndexOf finds the value.
 */
using System;

namespace App.Startup
{
    //# net48 的 string 没有 Contains(string, StringComparison)
    internal static class StringExtensions
    {
        public static bool Contains(this string text, string value, StringComparison comparisonType)
        {
            return text.IndexOf(value, comparisonType) >= 0;
        }
    }
}
