/*
 * Builds an XML tree of monthly maximum and minimum temperatures for two cities, Tokyo and Rome,
 * serializes it as text into a StringWriter in the constructor, and answers queries from that
 * text. Select parses the stored text into a fresh tree on every call, picks MonthlyTemperature
 * elements whose city matches and whose maximum reaches a threshold, sorts them by maximum
 * descending and prints one line per month. The writer field is the only state shared between the
 * constructor and Select, and the element and attribute name fields are used on both sides, so
 * building and querying stay in step.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace PerfectCS2008.Example
{
    /// <summary>
    /// The built XElement is a local of the constructor and is not kept; only its serialized text
    /// survives, so each query works on its own parsed copy and nothing a query does to that copy
    /// affects later calls.
    /// </summary>
    public class Exapmle_LINQtoXML
    {
        #region 属性
        /// <summary>
        /// 変数/定数(フィールド)を宣言します
        /// </summary>
        private StringWriter m_cityMonthlyTemperaturesXMLWriter;
        /// <summary>
        /// Fields prefixed c_tag_ name elements and those prefixed c_name_ name attributes; the
        /// same field feeds both the tree construction and the query, so renaming one value changes
        /// both consistently.
        /// </summary>
        private string c_tag_CityMonthlyTemperatures = "CityMonthlyTemperatures";
        /// <summary>
        /// One element of this name exists per city, holding CityName and MonthlyTemperatures;
        /// Select reaches it by climbing Parent.Parent from a MonthlyTemperature, so that nesting
        /// depth has to stay exactly as built.
        /// </summary>
        private string c_tag_CityMonthlyTemperature = "CityMonthlyTemperature";
        /// <summary>
        /// This wrapper sits between a city and its months; removing it or adding another level
        /// would make Parent.Parent land on the wrong element and the city filter would match
        /// nothing.
        /// </summary>
        private string c_tag_MonthlyTemperatures = "MonthlyTemperatures";
        /// <summary>
        /// Descendants collects elements with this name from every city at once, twelve per city
        /// and 24 in all, and the city filter is applied afterwards.
        /// </summary>
        private string c_tag_MonthlyTemperature = "MonthlyTemperature";
        /// <summary>
        /// Read through an explicit string cast, which yields null for a missing element, so such a
        /// month simply fails the city comparison; the == comparison is ordinal and case-sensitive,
        /// so "tokyo" matches nothing.
        /// </summary>
        private string c_tag_CityName = "CityName";
        /// <summary>
        /// Stored as the text "1" to "12" and cast to int when printed; casting a missing attribute
        /// to int throws rather than giving zero.
        /// </summary>
        private string c_name_Month = "Month";
        /// <summary>
        /// The text is converted with the XML (culture-invariant) number format by the double cast,
        /// so both "9.8" for Tokyo and whole numbers like "12" for Rome parse; non-numeric text
        /// would throw while the query runs.
        /// </summary>
        private string c_tag_MaxTemp = "MaxTemp";
        /// <summary>
        /// Used only for output; the threshold in Select tests the maximum, never the minimum.
        /// </summary>
        private string c_tag_MinTemp = "MinTemp";
        /// <summary>
        /// Every month is built with this attribute set to an empty string, so the last field of
        /// each printed line comes out empty.
        /// </summary>
        private string c_name_Mark = "Mark";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Exapmle_LINQtoXML()
        {
            // XMLへ
            XElement cityMonthlyTemperaturesXML = new XElement(c_tag_CityMonthlyTemperatures,
                   new XElement(c_tag_CityMonthlyTemperature,
                       new XElement(c_tag_CityName, "Tokyo"),
                       new XElement(c_tag_MonthlyTemperatures,
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "1"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "9.8"),
                               new XElement(c_tag_MinTemp, "2.1")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "2"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "10.0"),
                               new XElement(c_tag_MinTemp, "2.4")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "3"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "12.9"),
                               new XElement(c_tag_MinTemp, "5.1")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "4"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "18.4"),
                               new XElement(c_tag_MinTemp, "10.5")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "5"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "22.7"),
                               new XElement(c_tag_MinTemp, "15.1")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "6"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "25.2"),
                               new XElement(c_tag_MinTemp, "18.9")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "7"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "29.0"),
                               new XElement(c_tag_MinTemp, "22.5")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "8"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "30.8"),
                               new XElement(c_tag_MinTemp, "24.2")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "9"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "26.8"),
                               new XElement(c_tag_MinTemp, "20.7")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "10"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "21.6"),
                               new XElement(c_tag_MinTemp, "15.0")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "11"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "16.7"),
                               new XElement(c_tag_MinTemp, "9.5")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "12"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "12.3"),
                               new XElement(c_tag_MinTemp, "4.6")
                           )
                       )
                   ),
                   new XElement(c_tag_CityMonthlyTemperature,
                       new XElement(c_tag_CityName, "Rome"),
                       new XElement(c_tag_MonthlyTemperatures,
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "1"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "12"),
                               new XElement(c_tag_MinTemp, "3")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "2"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "13"),
                               new XElement(c_tag_MinTemp, "4")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "3"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "15"),
                               new XElement(c_tag_MinTemp, "5")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "4"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "19"),
                               new XElement(c_tag_MinTemp, "7")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "5"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "23"),
                               new XElement(c_tag_MinTemp, "12")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "6"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "28"),
                               new XElement(c_tag_MinTemp, "15")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "7"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "31"),
                               new XElement(c_tag_MinTemp, "18")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "8"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "31"),
                               new XElement(c_tag_MinTemp, "18")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "9"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "28"),
                               new XElement(c_tag_MinTemp, "15")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "10"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "22"),
                               new XElement(c_tag_MinTemp, "11")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "11"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "17"),
                               new XElement(c_tag_MinTemp, "7")
                           ),
                           new XElement(c_tag_MonthlyTemperature,
                               new XAttribute(c_name_Month, "12"),
                               new XAttribute(c_name_Mark, string.Empty),
                               new XElement(c_tag_MaxTemp, "13"),
                               new XElement(c_tag_MinTemp, "4")
                           )
                       )
                   )
                );

            // メモリ上のCityMonthlyTemperaturesを後で問い合わせる為に、XMLへ一度保存する
            // XMLのFile化は不要であり、Memory上のエンティティにて行う
            m_cityMonthlyTemperaturesXMLWriter = new StringWriter();
            // The writer is never cleared, so Save runs only once here; saving a second time into
            // the same writer would append another root element and make every later
            // XElement.Parse in Select throw.
            cityMonthlyTemperaturesXML.Save(m_cityMonthlyTemperaturesXMLWriter);
            // Each new instance echoes the whole XML document to the console as a side effect of
            // construction.
            Console.WriteLine(m_cityMonthlyTemperaturesXMLWriter.ToString());
        }
        #endregion

        #region メソッド
        /// <summary>
        /// LINQ to XMLで、指定した都市の最高気温が指定値以上の気温データを、最高気温の降順で取り出します
        /// </summary>
        /// <param name="cityName">都市名</param>
        /// <param name="borderTemp">最高気温の下限</param>
        public void Select(string cityName, double borderTemp)
        {
            // LINQ to XMLにより、XMLデータからデータを取り出します。
            var _result = from cityMonthlyTemperature in XElement.Parse(m_cityMonthlyTemperaturesXMLWriter.ToString()).Descendants(c_tag_MonthlyTemperature)
                          where (string)cityMonthlyTemperature.Parent.Parent.Element(c_tag_CityName) == cityName
                            && (double)cityMonthlyTemperature.Element(c_tag_MaxTemp) >= borderTemp
                          orderby (double)cityMonthlyTemperature.Element(c_tag_MaxTemp) descending
                          select cityMonthlyTemperature;
            // XElement.Parse already ran when the query expression was built, but filtering and
            // sorting are deferred until the foreach below starts; the header therefore prints
            // even when no month matches, such as for an unknown city.
            Console.WriteLine("-------- {0}", "Exapmle_LINQtoXML");
            // orderby buffers all matches before yielding the first one and keeps document order
            // among equal keys, e.g. Select("Tokyo", 25.0) keeps months 6 (25.2), 7 (29.0), 8
            // (30.8) and 9 (26.8) and prints them as 8, 7, 9, 6, while Select("Rome", 28) prints 7
            // and 8 (both 31) before 6 and 9 (both 28).
            foreach (var cityMonthlyTemperature in _result)
            {
                // d2 pads the month to two digits and n1 prints one decimal place using the
                // current culture's separators, so month 8 of Tokyo prints as "Tokyo[08] 30.8 -
                // 24.2 " followed by the empty mark, and a whole-number maximum of 12 for Rome
                // prints as "12.0".
                Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1} {4}", cityName
                                                                  , (int)cityMonthlyTemperature.Attribute(c_name_Month)
                                                                  , (double)cityMonthlyTemperature.Element(c_tag_MaxTemp)
                                                                  , (double)cityMonthlyTemperature.Element(c_tag_MinTemp)
                                                                  , (string)cityMonthlyTemperature.Attribute(c_name_Mark));
            }
        }
        #endregion
    }
}
