/*
 * Shows object and collection initializers. A Country is built by setting properties after the
 * default constructor and is then printed, and a List of five Country objects is filled through
 * the list's Add call, one element at a time in order.
 */
using System;
using System.Collections.Generic;

namespace PerfectCS2008.Example
{
    // "オブジェクト初期化子" の使用例
    public class Example_ObjectInitializer
    {
        public void Test1()
        {
            // 単一オブジェクトの初期化
            Country obj1 = new Country { CountryName = "日本", CapitalName = "東京" };

            Console.WriteLine(obj1.CountryName + "：" + obj1.CapitalName);

            // "オブジェクト初期化子"文法
            List<Country> countries = new List<Country>
            {
                new Country { CountryName = "イギリス", CapitalName = "ロンドン" },
                new Country { CountryName = "オランダ", CapitalName = "アムステルダム" },
                new Country { CountryName = "フランス", CapitalName = "パリ" },
                new Country { CountryName = "ドイツ", CapitalName = "ベルリン" },
                new Country { CountryName = "イタリア", CapitalName = "ローマ" }
            };
        }
    }
}
