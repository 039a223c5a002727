/*
 * Calls the sample classes of the PerfectCS2008 example part and the ExtensionMethods library in
 * process. Each check compares their console output collected by Part.Capture, or their return
 * values.
 */
using System;
using ExtensionMethods;
using PerfectCS2008.Example;
using Xunit;

namespace Tests
{
    public class PerfectCS2008ExampleTests
    {
        [Fact]
        public void LinqToObjectsSelectsTheWarmMonths()
        {
            var linq = new Exapmle_LINQtoObjects();
            // Rome's months with a maximum of 25.0 or more, largest first (31, 31, 28, 28). Unlike
            // LINQ to SQL and LINQ to XML, the rows have no trailing space.
            Assert.Equal("-------- Exapmle_LINQtoObjects\nRome[07] 31.0 - 18.0\nRome[08] 31.0 - 18.0\nRome[06] 28.0 - 15.0\nRome[09] 28.0 - 15.0\n",
                Part.Capture(() => linq.Select("Rome", 25.0)));
            Assert.Equal("-------- Exapmle_LINQtoObjects:from\nTokyo[08] 30.8 - 24.2\nTokyo[07] 29.0 - 22.5\nTokyo[09] 26.8 - 20.7\nTokyo[06] 25.2 - 18.9\n",
                Part.Capture(() => linq.Select_from("Tokyo", 25.0)));
            // At 28.0 only Tokyo's 30.8 and 29.0 remain; 26.8 and 25.2 drop out.
            Assert.Equal("-------- Exapmle_LINQtoObjects:select\nTokyo[08] 30.8 - 24.2\nTokyo[07] 29.0 - 22.5\n",
                Part.Capture(() => linq.Select_select("Tokyo", 28.0)));
            // At 30.0 the qualifying months are grouped by city, and each group is opened by
            // "--------": Rome twice at 31.0, then Tokyo at 30.8.
            Assert.Equal("-------- Exapmle_LINQtoObjects:group\n--------\nRome[07] 31.0 - 18.0\nRome[08] 31.0 - 18.0\n--------\nTokyo[08] 30.8 - 24.2\n",
                Part.Capture(() => linq.Select_group(30.0)));
            // The join shows Rome under its Japanese name.
            Assert.Equal("-------- Exapmle_LINQtoObjects:InnerJoin\nローマ[07] 31.0 - 18.0\nローマ[08] 31.0 - 18.0\n",
                Part.Capture(() => linq.Select_InnerJoin("Rome", 30.0)));
        }

        [Fact]
        public void LinqToXmlQueriesTheDocumentItWrote()
        {
            Exapmle_LINQtoXML linq = null;
            // The constructor prints the XML it built, so it runs inside Capture and the instance
            // is kept for the queries below.
            var document = Part.Capture(() => linq = new Exapmle_LINQtoXML());
            Assert.Contains("<CityName>Tokyo</CityName>", document);
            Assert.Equal("-------- Exapmle_LINQtoXML\nTokyo[08] 30.8 - 24.2 \nTokyo[07] 29.0 - 22.5 \n",
                Part.Capture(() => linq.Select("Tokyo", 28.0)));
            // A city missing from the document prints only the header.
            Assert.Equal("-------- Exapmle_LINQtoXML\n", Part.Capture(() => linq.Select("Paris", 0)));
        }

        [Fact]
        public void LanguageExamplesPrintTheirObjects()
        {
            Assert.Equal("日本：東京\n日本：東京\nイギリス：ロンドン\nオランダ：アムステルダム\nフランス：パリ\nドイツ：ベルリン\nイタリア：ローマ\n",
                Part.Capture(() => new Example_Anonymity().Test()));
            Assert.Equal("①object：System.Object\n②BaseClass：PerfectCS2008.Example.Example_Object+BaseClass\n" +
                "③DerivationClass：PerfectCS2008.Example.Example_Object+DerivationClass\n",
                Part.Capture(() => new Example_Object().Test()));
            Assert.Equal("日本：東京\n", Part.Capture(() => new Example_ObjectInitializer().Test1()));
            Assert.Equal("東京‐1：9.8‐2.1\n", Part.Capture(() => new Example_Var().Test()));
            // Test1 writes nothing to the console.
            Assert.Equal("", Part.Capture(Program_QueryExpression.Test1));
        }

        [Fact]
        public void ExtensionMethodsConvertDigitsAndCountWords()
        {
            Assert.Equal("JapaneseNumber：０３１２３４５６７８\nAsciiNumber：0312345678\n", Part.Capture(Program_ExtensionMethod.Test1));
            // Digits go to full width and back again. The full-width letter Ｂ is left alone by
            // both methods, so the string ends as it began.
            Assert.Equal("a1-Ｂ", "a1-Ｂ".JapaneseNumber().AsciiNumber(0));
            // Runs of spaces and punctuation count as one separator: "Hi.  There?" gives 2, and "
            // .?" gives none.
            Assert.Equal(2, "Hi.  There?".WordCount());
            Assert.Equal(0, " .?".WordCount());
        }

        [Fact]
        public void LambdaFindsTheFirstMatchingNode()
        {
            Assert.Equal("Example_LambdaExpression.Find：ニューヨーク(77000)\n", Part.Capture(Program_LambdaExpression.Test1));
            // Both nodes share the text グアム, and a text that matches no node gives null.
            var nodes = new Example_LambdaExpression(new[] { new Node("グアム"), new Node("グアム", 1) });
            Assert.Equal("グアム", nodes.Find("グアム").Text);
            Assert.Null(nodes.Find("パリ"));
        }

        [Fact]
        public void MusicAlbumAndPlayersReport()
        {
            var album = new MusicAlbum("A Hard Day's Night", "The Beatles", new[] {
                new Music("A Hard Day's Night", "The Beatles", MusicGenreEnum.Rock, 2.33),
                new Music("And I Love Her", "The Beatles", MusicGenreEnum.Rock, 2.29),
                new Music("Can't Buy Me Love", "The Beatles", MusicGenreEnum.Rock, 2.12) });
            // Track lengths are minutes.seconds: 2:33 + 2:29 + 2:12 = 6:74, shown as 7分14秒.
            // ReportMusic reports the first track.
            Assert.Equal("MusicAlbum.CheckMusic[0] = [A Hard Day's Night, The Beatles]\nMusicAlbum.CheckMusic[1] = [And I Love Her, The Beatles]\n" +
                "MusicAlbum.CheckMusic[2] = [Can't Buy Me Love, The Beatles]\nMusicAlbum.PalyingTime = [7分14秒]\n" +
                "MusicAlbum.ReportMusic = [A Hard Day's Night(The Beatles)2分33秒]\n",
                Part.Capture(() => new Program_MusicAlbum().ReportMusicAlbum(album)));
            var players = new Program_MusicPlayer(album);
            Assert.Equal("MusicPlayer.PlayerType = [Record Player]\nMusicPlayer.PlayerType = [Cassette Player]\n" +
                "MusicPlayer.PlayerType = [CD Player]\nMusicPlayer.PlayerType = [MP3 Player]\n",
                Part.Capture(players.ReportPlayerTypes));
            var started = "MusicPlayer.MusicStarted[0] = [A Hard Day's Night, The Beatles]\nMusicPlayer.MusicStarted[1] = [And I Love Her, The Beatles]\n" +
                "MusicPlayer.MusicStarted[2] = [Can't Buy Me Love, The Beatles]\n";
            // Play reports every track twice.
            Assert.Equal(started + started, Part.Capture(players.Play));
            var help = new MusicAlbum("Help!", "The Beatles", new[] {
                new Music("Yesterday", "The Beatles", MusicGenreEnum.Rock, 2.05),
                new Music("Help!", "The Beatles", MusicGenreEnum.Rock, 2.18) });
            // 2:05 + 2:18 = 4:23. The first track's seconds print as 5, not zero-padded.
            Assert.Equal("MusicAlbum.CheckMusic[0] = [Yesterday, The Beatles]\nMusicAlbum.CheckMusic[1] = [Help!, The Beatles]\n" +
                "MusicAlbum.PalyingTime = [4分23秒]\nMusicAlbum.ReportMusic = [Yesterday(The Beatles)2分5秒]\n",
                Part.Capture(() => new Program_MusicAlbum().ReportMusicAlbum(help)));
        }

        [Fact]
        public void CityMonthlyTemperatureTracesItsFields()
        {
            // Trace prints city[month] = [max, min, mark]; whole numbers such as 31 print without
            // a decimal point.
            Assert.Equal("Tokyo[1] = [9.8, 2.1, ]\n", Part.Capture(new CityMonthlyTemperature("Tokyo", 1, 9.8, 2.1).Trace));
            Assert.Equal("Rome[7] = [31, 18, *]\n", Part.Capture(new CityMonthlyTemperature("Rome", 7, 31, 18, "*").Trace));
        }
    }
}
