/*
 * Counts words by splitting on spaces, periods and question marks and dropping empty pieces, so
 * "Hi. Go?" gives 2.
 */
using System;

namespace ExtensionMethods
{
    public static class MyExtensions
    {
        public static int WordCount(this string str)
        {
            return str.Split(new char[] { ' ', '.', '?' },
                             StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }
}
