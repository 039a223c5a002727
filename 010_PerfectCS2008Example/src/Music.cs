/*
 * A value type describing one track: title and artist are fixed at construction, while genre and
 * playing time can change. Playing time is stored as a minutes.seconds decimal; PlayingSeconds
 * turns it into whole seconds, and ReportMusic formats those as minutes and seconds with Japanese
 * unit suffixes. Because Music is a struct, a track read from an array or an indexer is a copy, so
 * setting MusicGenre or PlayingTime on it leaves the stored track unchanged.
 */
namespace PerfectCS2008.Example
{
    // 曲(Music)クラス
    internal struct Music
    {
        // 定数
        private const int c_minuteSeconds = 60;

        // 文字列埋め込み用
        private const string c_minutesModification = "分";
        private const string c_secondsModification = "秒";

        // タイトル・作者
        private string m_title;
        private string m_artist;
        private MusicGenreEnum m_musicGenre;
        private double m_playingTime;

        public Music(string title, string artist, MusicGenreEnum musicGenre, double playingTime)
        {
            // 初期値
            m_title = title;
            m_artist = artist;
            m_musicGenre = musicGenre;
            m_playingTime = playingTime;
        }

        // オーバーロードコンストラクタ定義
        public Music(string title, string artist) : this(title, artist, MusicGenreEnum.Unknown, 0)
        {
        }

        // 曲の情報
        // タイトル
        public string Title
        {
            get { return m_title; }
        }

        // 作者
        public string Artist
        {
            get { return m_artist; }
        }

        // ジャンル
        public MusicGenreEnum MusicGenre
        {
            get { return m_musicGenre; }
            set { m_musicGenre = value; }
        }

        // 演奏時間
        public double PlayingTime
        {
            get { return m_playingTime; }
            set { m_playingTime = value; }
        }

        // 演奏時間(int)
        public int PlayingSeconds
        {
            get
            {
                // 3.45 gives 345, so 3*60+45 = 225 seconds.
                int playingTime = (int)System.Math.Round(PlayingTime * 100); // 分.秒 形式の演奏時間を整数化する
                // Rounding before the cast absorbs binary error, such as 3.45 * 100 landing just
                // under 345. Likewise 4.5 gives 450, so 4*60+50 = 290 seconds.
                int playingSeconds = playingTime / 100 * c_minuteSeconds + playingTime % 100;
                return playingSeconds;
            }
        }

        // 曲目のレポート
        public string ReportMusic()
        {
            string returnString = Title + "(" + Artist + ")";

            int playingSeconds = PlayingSeconds;
            // 225 seconds becomes 3分45秒, appended straight after the closing parenthesis with no
            // space.
            returnString += (playingSeconds / c_minuteSeconds).ToString() + c_minutesModification;
            returnString += (playingSeconds % c_minuteSeconds).ToString() + c_secondsModification;

            return returnString;
        }
    }
}
