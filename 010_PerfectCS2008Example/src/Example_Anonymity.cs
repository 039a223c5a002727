/*
 * Prints country and capital pairs held in anonymous types: one built from the class's own two
 * fields, one with named properties, and a five-element implicitly typed array.
 */
using System;

namespace PerfectCS2008.Example
{
    // Anonymity タイプの使用例
    public class Example_Anonymity
    {
        private string m_countryName = "日本";
        private string m_capitalName = "東京";

        public void Test()
        {
            // Anonymity タイプのローカル変数を使用する
            var obj1 = new { m_countryName, m_capitalName };
            // The projection initializer names the properties after the fields, which is why they
            // read as obj1.m_countryName and obj1.m_capitalName.
            Console.WriteLine(obj1.m_countryName + "：" + obj1.m_capitalName);

            // 匿名型のプロパティ名を指定する
            var obj2 = new { Name = "日本", CapitalName = "東京" };
            Console.WriteLine(obj2.Name + "：" + obj2.CapitalName);

            // 複数(配列)の匿名型のクラス
            var obj3 = new[]
            {
                new { Name = "イギリス", CapitalName = "ロンドン" }, 
                new { Name = "オランダ", CapitalName = "アムステルダム" }, 
                new { Name = "フランス", CapitalName = "パリ" },
                new { Name = "ドイツ", CapitalName = "ベルリン" },
                new { Name = "イタリア", CapitalName = "ローマ" }
            };

            // All five elements share property names, types and order, so the compiler gives the
            // array a single anonymous element type.
            foreach (var countryCapital in obj3)
                Console.WriteLine(countryCapital.Name + "：" + countryCapital.CapitalName);
        }
    }
}
