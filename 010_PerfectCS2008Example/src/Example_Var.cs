/*
 * Builds one Tokyo January reading from var locals, inferred as string, int, double and double,
 * and prints the city, month, high and low; the four-value constructor leaves Mark null.
 */
using System;

namespace PerfectCS2008.Example
{
    // "ローカル変数型推論" の使用例
    public class Example_Var
    {
        public void Test()
        {
            // 変数の型は初期値から推論される
            var cityName = "東京";
            var month = 1;
            var maxTemp = 9.8;
            var minTemp = 2.1;
            var cityMonthlyTemperature = new CityMonthlyTemperature(cityName, month, maxTemp, minTemp);
            Console.WriteLine(cityMonthlyTemperature.CityName + "‐" + cityMonthlyTemperature.Month + "："
                    + cityMonthlyTemperature.MaxTemp + "‐" + cityMonthlyTemperature.MinTemp);
        }
    }
}
