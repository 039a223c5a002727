/*
 * Converts digit strings between ASCII half-width and full-width forms with two string extension
 * methods, and a test routine runs a sample through both conversions and prints each result. Each
 * method walks the input one character at a time, replaces only digits and copies every other
 * character as it is.
 */
using System;

namespace PerfectCS2008.Example
{
    class Program_ExtensionMethod
    {
        public static void Test1()
        {
            // This literal holds ordinary half-width digits, which JapaneseNumber turns into
            // full-width ones.
            string hankakuNumber = "0312345678";
            // Calling the extension method with ordinary static-method syntax gives the same
            // result as hankakuNumber.JapaneseNumber().
            string japaneseNumber = Example_ExtensionMethod.JapaneseNumber(hankakuNumber);
            Console.WriteLine("JapaneseNumber：" + japaneseNumber);
            // Because AsciiNumber reverses the mapping of JapaneseNumber, this line prints the
            // original digits "0312345678" again.
            Console.WriteLine("AsciiNumber：" + Example_ExtensionMethod.AsciiNumber(japaneseNumber, 123));
        }
    }

    /// <summary>
    /// 拡張メソッド使用例
    /// </summary>
    /// <remarks>
    /// 拡張メソッド
    /// 基本型(string, int)に、適応させたいメソッドを定義
    /// 
    /// 文法
    /// 静的クラスに定義する / using文にて拡張メソッドを含む名前空間を取り込んでおく。
    /// 第１引数 = 適応型(string, int) ※アクセス修飾子 static 返却型 メソッド名(this string <<変数名>> 以下、第２引数(なくてもよい))
    /// 
    /// 使用方法(第１引数に、適応型が来るメソッドと完全に同じように使用すれば問題ない。)
    /// using文で、拡張メソッドを含む名前空間を取り込んでおく。
    /// </remarks>
    public static class Example_ExtensionMethod
    {
        /// <summary>
        /// 半角数値を全角数値へ変換します
        /// </summary>
        public static string JapaneseNumber(this string text)
        {
            string aft_text = string.Empty;
            foreach (var chara in text)
            {
                char asciiNumber = chara;
                // The ASCII digits '0'..'9' (0x30..0x39) map one to one onto the full-width block
                // starting at U+FF10, e.g. '3' is 0x33, and 0x33 - 0x30 + 0xFF10 = 0xFF13, which
                // is '３'.
                if (chara >= 0x30 && chara <= 0x39)
                    asciiNumber = (char)(chara - 0x30 + 0xFF10);
                // Non-digit characters are appended unchanged; an empty input skips the loop and
                // returns string.Empty, while a null input throws when foreach starts.
                aft_text += asciiNumber;
            }
            return aft_text;
        }


        /// <summary>
        /// 全角数値を半角数値へ変換します
        /// </summary>
        public static string AsciiNumber(this string text, int x)
        {
            string aft_text = string.Empty;
            foreach (var chara in text)
            {
                char asciiNumber;
                // Only the ten full-width digits are rewritten; every other character, ASCII
                // digits included, falls to default and is kept.
                switch (chara)
                {
                    case '０':
                        asciiNumber = '0';
                        break;
                    case '１':
                        asciiNumber = '1';
                        break;
                    case '２':
                        asciiNumber = '2';
                        break;
                    case '３':
                        asciiNumber = '3';
                        break;
                    case '４':
                        asciiNumber = '4';
                        break;
                    case '５':
                        asciiNumber = '5';
                        break;
                    case '６':
                        asciiNumber = '6';
                        break;
                    case '７':
                        asciiNumber = '7';
                        break;
                    case '８':
                        asciiNumber = '8';
                        break;
                    case '９':
                        asciiNumber = '9';
                        break;
                    default:
                        asciiNumber = chara;
                        break;
                }
                aft_text += asciiNumber;
            }
            return aft_text;
        }
    }
}
