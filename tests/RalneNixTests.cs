/*
 * Checks the RalneNix samples by comparing the exact text returned by Part.Run and Part.Capture
 * with expected strings, where every output line ends in "\n". Most tests check whole outputs; the
 * task test checks only the count and relative order of line groups. Album builds a fresh
 * three-track album for each test that needs one, so changes made by AddMusic in one test never
 * reach another.
 */
using System.Linq;
using RalneNix;
using Xunit;

namespace Tests
{
    public class RalneNixTests
    {
        [Fact]
        public void DynamicMainWritesValuesWithTheirRuntimeTypes()
        {
            Assert.Equal(
                "123 / System.Int32\n0.123 / System.Double\n1234567890.1234567890 / System.Decimal\n" +
                "False / System.Boolean\nX / System.Char\nabc / System.String\nSystem.Object / System.Object\n",
                Part.Run("003_RalneNix"));
        }

        [Fact]
        public void TaskCountsFinishBeforeTheSecondMainCount()
        {
            // Empty strings are dropped so the trailing newline does not count as a line; 14
            // non-empty lines are expected.
            var lines = Part.Run("005_RalneNix").Split('\n').Where(line => line != "").ToList();
            Assert.Equal(14, lines.Count);
            // Filtering by prefix checks order only within each group, not how Main and Task lines
            // interleave. "▽▽Main" does not start with "▽Main", so the second counts are not
            // picked up here.
            Assert.Equal(new[] { "▽Main(1/3)", "▽Main(2/3)", "▽Main(3/3)" }, lines.Where(l => l.StartsWith("▽Main")));
            Assert.Equal(new[] { "▼Task(1/5)", "▼Task(2/5)", "▼Task(3/5)", "▼Task(4/5)", "▼Task(5/5)" }, lines.Where(l => l.StartsWith("▼Task")));
            // Every "▼▼Task" line must come after the last single-marker "▼Task" line.
            Assert.True(lines.FindIndex(l => l.StartsWith("▼▼Task")) > lines.FindLastIndex(l => l.StartsWith("▼Task")));
            // With 14 lines, skipping 11 leaves the last three, which must be the second Main
            // counts in order.
            Assert.Equal(new[] { "▽▽Main(1/3)", "▽▽Main(2/3)", "▽▽Main(3/3)" }, lines.Skip(11));
        }

        [Fact]
        public void ConsoleTraceFormatsValuesListsCharsAndBytes()
        {
            // A null value prints as empty brackets.
            Assert.Equal("none = []\n", Part.Capture(() => ConsoleTrace.WriteValue("none", null)));
            Assert.Equal("x[0] = [5]\nx[1] = []\n", Part.Capture(() => ConsoleTrace.WriteValueList("x", new object[] { 5, null })));
            // The second argument becomes the index in brackets, and a null element in the list
            // prints as nothing between commas.
            Assert.Equal("y[2] = [1, , 3]\n", Part.Capture(() => ConsoleTrace.WriteValueList("y", 2, 1, null, 3)));
            // A null index leaves the name without brackets.
            Assert.Equal("z = [1, , 3]\n", Part.Capture(() => ConsoleTrace.WriteValueList("z", null, 1, null, 3)));
            // The tab prints as 09, its two-digit hex code, while letters print as themselves.
            Assert.Equal("c = [a, 09, b]\n", Part.Capture(() => ConsoleTrace.WriteChars("c", "a\tb".ToCharArray())));
            Assert.Equal("b = [00, 0A, FF]\n", Part.Capture(() => ConsoleTrace.WriteBytes("b", new byte[] { 0, 10, 255 })));
        }
    
        /// <summary>
        /// Track lengths are minutes.seconds: 33+29+12 = 74 seconds, which is 1 minute 14 seconds,
        /// and 2+2+2+1 = 7 minutes, giving 7分14秒.
        /// </summary>
        static MusicAlbum Album()
        {
            return new MusicAlbum("A Hard Day's Night", "The Beatles", new[] {
                new Music("A Hard Day's Night", "The Beatles", MusicGenreEnum.Rock, 2.33),
                new Music("And I Love Her", "The Beatles", MusicGenreEnum.Rock, 2.29),
                new Music("Can't Buy Me Love", "The Beatles", MusicGenreEnum.Rock, 2.12) });
        }

        [Fact]
        public void MusicMainReportsTheAlbumAndPlaysTheDigitalPlayers()
        {
            var started = "MusicPlayer.MusicStarted[0] = [A Hard Day's Night, The Beatles]\n" +
                "MusicPlayer.MusicStarted[1] = [And I Love Her, The Beatles]\n" +
                "MusicPlayer.MusicStarted[2] = [Can't Buy Me Love, The Beatles]\n";
            // The block of three MusicStarted lines is expected twice, after the album report.
            Assert.Equal(
                "MusicAlbum.CheckMusic[0] = [A Hard Day's Night, The Beatles]\n" +
                "MusicAlbum.CheckMusic[1] = [And I Love Her, The Beatles]\n" +
                "MusicAlbum.CheckMusic[2] = [Can't Buy Me Love, The Beatles]\n" +
                "MusicAlbum.PalyingTime = [7分14秒]\n" +
                "MusicAlbum.ReportMusic = [A Hard Day's Night(The Beatles)2分33秒]\n" + started + started,
                Part.Run("006_RalneNix"));
        }

        [Fact]
        public void PlayerTypesAreListedInPlayingOrder()
        {
            Assert.Equal(
                "MusicPlayer.PlayerType = [Record Player]\nMusicPlayer.PlayerType = [Cassette Player]\n" +
                "MusicPlayer.PlayerType = [CD Player]\nMusicPlayer.PlayerType = [MP3 Player]\n",
                Part.Capture(() => new Program_MusicPlayer(Album()).ReportPlayerTypes()));
        }

        [Fact]
        public void SkipMusicPlaysOnFromTheSkippedIndex()
        {
            // Play with no MusicStartedEvent handler attached writes nothing.
            Assert.Equal("", Part.Capture(() => new MP3Player(Album()).Play()));
            var player = new CDPlayer(Album());
            player.MusicStartedEvent += (index, music) => System.Console.WriteLine(index + " " + music.Title);
            // Skipping to index 2 raises the event for that track only, and MusicIndex then stays
            // at 2.
            Assert.Equal("2 Can't Buy Me Love\n", Part.Capture(() => player.SkipMusic(2)));
            Assert.Equal(2, player.MusicIndex);
            // Skipping back to an earlier index is expected to write nothing.
            Assert.Equal("", Part.Capture(() => player.SkipMusic(1)));
        }

        [Fact]
        public void AlbumLooksUpAndAddsTracks()
        {
            var album = Album();
            Assert.True(album.IsMusicContained("And I Love Her"));
            // Title lookup is case-sensitive.
            Assert.False(album.IsMusicContained("and i love her"));
            Assert.True(album.IsMusicContained("And I Love Her", "The Beatles"));
            Assert.False(album.IsMusicContained("And I Love Her", "Someone"));
            album.AddMusic(new Music("Tell Me Why", "The Beatles", MusicGenreEnum.Rock, 2.09));
            Assert.Equal(4, album.Musics.Length);
            Assert.True(album.IsMusicContained("Tell Me Why"));
            // Adding 2.09 gives 74+9 = 83 seconds (1 minute 23 seconds) and 8+1 = 9 minutes.
            Assert.Equal("9分23秒", album.PlayingTime);
            var yesterday = new Music("Yesterday", "The Beatles", MusicGenreEnum.Rock, 2.05);
            // Seconds are not zero-padded: 2.05 reports as 2分5秒.
            Assert.Equal("Yesterday(The Beatles)2分5秒", yesterday.ReportMusic());
            album.AddMusic(yesterday);
            // Adding 2.05 gives 83+5 = 88 seconds, so 9+2 = 11 minutes and 28 seconds.
            Assert.Equal("11分28秒", album.PlayingTime);
        }
    }
}
