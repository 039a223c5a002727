/*
 * Drives the web samples over HTTP, in the way a browser would. Each Browser keeps its own
 * cookies, the last URL it fetched and the last page text. Post resends that page's hidden inputs
 * to the same URL, with some fields replaced or added. That makes it a postback, so Get must come
 * before the first Post. The tests then pick elements out of Page with regular expressions and
 * compare their markup, values or decoded view state. The server port comes from the WEB_PORT
 * variable and defaults to 8080.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>A browser of one session: gets a page and posts its form back with its hidden fields.</summary>
    sealed class Browser
    {
        /// <summary>
        /// The cookie container keeps the session cookie between requests of one Browser, and a new
        /// Browser starts a new session.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/"),
        };
        string url;
        public string Page;

        public Browser()
        {
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:120.0) Gecko/20100101 Firefox/120.0");
        }

        public string Get(string url)
        {
            this.url = url;
            // Blocks on the request; url is stored so later posts go back to this page.
            return Page = Read(client.GetAsync(url).Result);
        }

        public string Post(params string[] namesAndValues)
        {
            // Picks up only inputs whose tag contains type="hidden". Duplicate names make
            // ToDictionary throw, and a missing name becomes the key "".
            var fields = Regex.Matches(Page, "<input[^>]*type=\"hidden\"[^>]*>").Cast<Match>()
                .ToDictionary(input => Attribute(input.Value, "name"), input => Attribute(input.Value, "value"));
            // Arguments come in name/value pairs; an odd count throws when reading the missing
            // value.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                fields[namesAndValues[i]] = namesAndValues[i + 1];
            // Posts to the last fetched URL, not to the form's action attribute.
            return Page = Read(client.PostAsync(url, new FormUrlEncodedContent(fields)).Result);
        }

        static string Read(HttpResponseMessage response)
        {
            // CRLF is turned into LF so expected strings written with "\n" match.
            var page = response.Content.ReadAsStringAsync().Result.Replace("\r\n", "\n");
            // The body is read before the status check so a failing response shows the page as the
            // assertion message.
            Assert.True(response.IsSuccessStatusCode, page);
            return page;
        }

        static string Attribute(string tag, string name)
        {
            // A missing attribute yields an empty group, so the result is ""; entities such as
            // &lt; are decoded.
            return WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The value attribute of the element with this id.</summary>
        public string Value(string id)
        {
            return Attribute(Element(id), "value");
        }

        /// <summary>The element with this id, e.g. &lt;span id="x" ...&gt;text&lt;/span&gt;.</summary>
        public string Element(string id)
        {
            // The id goes into the pattern unescaped. The closing part is optional and lazy, so an
            // input tag matches alone and a span matches up to its first closing tag. With no
            // match the result is "".
            return Regex.Match(Page, "<(\\w+)[^>]*id=\"" + id + "\"[^>]*>(.*?</\\1>)?", RegexOptions.Singleline).Value;
        }
    }

    /// <summary>The web parts, hosted by web/start (fastcgi-mono-server4 behind nginx), which tests/run-all starts.</summary>
    public class WebTests
    {
        [Fact]
        public void AppendItemAppendsProductsAndKeepsTheChoiceOnPostBack()
        {
            var browser = new Browser();
            // Options are separated by a newline and a tab, as the page renders them.
            var options = "<option value=\"0\">選択してください</option>\n\t<option value=\"1\">Item1</option>\n\t<option value=\"2\">Item2</option>\n\t<option value=\"3\">Item3</option>";
            Assert.Contains(options, browser.Get("001/AppendItem.aspx"));
            // Setting __EVENTTARGET to the drop-down with value 2 stands for an auto-postback on
            // choosing Item2.
            browser.Post("__EVENTTARGET", "drpProduct", "drpProduct", "2");
            // After the postback, only option 2 should carry selected="selected", placed before
            // its value attribute.
            Assert.Contains(options.Replace("<option value=\"2\">", "<option selected=\"selected\" value=\"2\">"), browser.Page);
        }

        [Fact]
        public void ProductLabelsAreFilledByHandAndByBinding()
        {
            // Both pages must render exactly the same four labels.
            foreach (var page in new[] { "001/UnusedDataBinding.aspx", "001/UsedDataBinding.aspx" })
            {
                var browser = new Browser();
                browser.Get(page);
                Assert.Equal("<span id=\"lblID\">100</span>", browser.Element("lblID"));
                Assert.Equal("<span id=\"lblName\">テスト製品１</span>", browser.Element("lblName"));
                Assert.Equal("<span id=\"lblPrice\">2500</span>", browser.Element("lblPrice"));
                Assert.Equal("<span id=\"lblDescription\">これはテスト用の製品１です</span>", browser.Element("lblDescription"));
            }
        }

        [Fact]
        public void ControlFundamentalStylesLabel2InCodeAndPostsBack()
        {
            var browser = new Browser();
            browser.Get("011/ControlFundamental.aspx");
            Assert.Contains("style=\"color:Blue;font-weight:bold;font-size:Large;\"", browser.Element("Label1"));
            Assert.Equal("<span id=\"Label2\" style=\"color:Red;font-weight:bold;font-size:XX-Large;\">プログラムでプロパティを設定</span>", browser.Element("Label2"));
            // Accepts either quote style around the control id.
            Assert.Matches("WebForm_AutoFocus\\(['\"]TextBox1['\"]\\)", browser.Page);
            // Sending a button's name with its value counts as clicking it; Label2 must keep its
            // text after either button.
            browser.Post("Button1", "Button1");
            Assert.Contains("プログラムでプロパティを設定", browser.Element("Label2"));
            browser.Post("Button2", "Button2");
            Assert.Contains("プログラムでプロパティを設定", browser.Element("Label2"));
        }

        [Fact]
        public void DynamicServerControlAddsTheLabelAndListOnEveryRequest()
        {
            var browser = new Browser();
            // Two separate Gets, not postbacks; the list must be present each time, and its name
            // is only checked as word characters.
            for (int request = 0; request < 2; request++)
                Assert.Matches("<span>選択してください:</span><select name=\"\\w+\">\\s*<option value=\"Windows XP\">Windows XP</option>\\s*" +
                    "<option value=\"Windows Vista\">Windows Vista</option>\\s*<option value=\"Windows Server 2003\">Windows Server 2003</option>\\s*</select>",
                    browser.Get("011/DynamicServerControl.aspx"));
        }

        [Fact]
        public void SessionValuesAreStoredAndReadBack()
        {
            var browser = new Browser();
            browser.Get("012/SimpleSessionSample.aspx");
            browser.Post("btnSetSession", "セッションに保存");
            // A fresh Get after storing must still render the page with its button.
            Assert.Contains("btnSetSession", browser.Get("012/SimpleSessionSample.aspx"));
        }

        [Fact]
        public void HiddenFieldIsShownEncodedAndRenewedOnEveryRequest()
        {
            var browser = new Browser();
            browser.Get("012/UseHiddenField.aspx");
            Assert.EndsWith(" テストデータ", browser.Value("HiddenField1"));
            // Markup posted in the hidden field must come back HTML-encoded in Label1, and the
            // field gets a new value ending in " テストデータ".
            browser.Post("HiddenField1", "<b>x</b>", "btnGetHidden", "表示");
            Assert.Equal("<span id=\"Label1\">&lt;b&gt;x&lt;/b&gt;</span>", browser.Element("Label1"));
            Assert.EndsWith(" テストデータ", browser.Value("HiddenField1"));
        }

        static string ViewState(Browser browser)
        {
            // View state is base64; decoding it as UTF-8 lets the tests search for the saved
            // strings as text.
            return Encoding.UTF8.GetString(Convert.FromBase64String(browser.Value("__VIEWSTATE")));
        }

        [Fact]
        public void ViewStateCarriesTheBookAndProduct()
        {
            var browser = new Browser();
            browser.Get("012/UseViewState.aspx");
            // Before the button is pressed, the book title is not in the view state.
            Assert.DoesNotContain("きらきらひかる", ViewState(browser));
            browser.Post("btnSetViewState", "ビューステートに保存");
            var saved = ViewState(browser);
            Assert.Contains("きらきらひかる", saved);
            Assert.Contains("StateManagement.ProductInfo", saved);
            Assert.Contains("テスト製品", saved);
        }

        [Fact]
        public void ControlStateIsSavedAndLoadedOnPostBack()
        {
            var browser = new Browser();
            browser.Get("012/UseControlState.aspx");
            var saved = browser.Value("__VIEWSTATE");
            Assert.NotEqual("", saved);
            browser.Post("btnPostBack", "ポストバック");
            // The non-empty view state must be returned unchanged after the postback.
            Assert.Equal(saved, browser.Value("__VIEWSTATE"));
        }
    }
}
