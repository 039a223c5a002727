/*
 * Models one track as title, artist, genre and a playing time written as minutes.seconds. It turns
 * that time into whole seconds and into a minutes-and-seconds text for reports.
 */
namespace RalneNix
{
    enum MusicGenreEnum
    {
        Unknown,
        Classic,
        Jazz,
        Rock,
        Pops,
    }

    /// <summary>
    /// A value type, so a track read through an album's indexer or a foreach is a copy, and setting
    /// its genre or time leaves the stored element unchanged.
    /// </summary>
    struct Music
    {
        //1ºÐ¿¡ 60ÃÊÀÌ´Ï °ö¼À»ê ÇÏ±âÀ§ÇÑ »ó¼ö
        private const int c_minuteSeconds = 60;

        //±âº» Á¤º¸
        private string m_title;
        private string m_artist;
        private MusicGenreEnum m_musicGenre;
        /// <summary>
        /// Minutes before the decimal point and seconds in the two digits after it, so 2.33 stands
        /// for 2 minutes 33 seconds.
        /// </summary>
        private double m_playingTime;

        //printÇÒ¶§ »ç¿ëµÉ º¯È¯ »ó¼ö(¹®ÀÚ¿­ Ãâ·Â¿ë»ó¼ö)
        private const string c_minutesModification = "分";
        private const string c_secondsModification = "秒";

        //»ý¼ºÀÚ1
        public Music(string title, string artist, MusicGenreEnum musicGenre, double playingTime)
        {
            //¸ðµç º¯¼öÃÊ±âÈ­
            m_title = title;
            m_artist = artist;
            m_musicGenre = musicGenre;
            m_playingTime = playingTime;
        }

        //»ý¼ºÀÚ2
        public Music(string title, string artist) : this(title, artist, MusicGenreEnum.Unknown, 0) { }

        public string Title
        {
            get { return m_title; }
        }

        public string Artist
        {
            get { return m_artist; }
        }

        public MusicGenreEnum MusicGenre
        {
            get { return m_musicGenre; }
            set { m_musicGenre = value; }
        }

        public double PlayingTime
        {
            get { return m_playingTime; }
            set { m_playingTime = value; }
        }

        public int PlayingSeconds
        {
            get {
                // Scaling by 100 and rounding keeps two digits of seconds.
                int playingTime = (int)System.Math.Round(PlayingTime * 100);
                // The whole part becomes minutes and the last two digits become seconds: 2.33
                // gives 233, then 2*60+33 = 153.
                int result = (playingTime / 100) * c_minuteSeconds + playingTime % 100;

                return result;
            }
        }

        public string ReportMusic()
        {
            //1. À½¾÷½ÇÇà½Ã°£(ÃÊ) ¹®ÀÚ¿­È­
            string result = Title + "(" + Artist + ")";
            //2. µûÁö±â
            int playingSeconds = PlayingSeconds;

            // Splits the total back into minutes and leftover seconds, 153 giving 2 and 33, each
            // followed by its unit suffix constant.
            result += (playingSeconds / c_minuteSeconds).ToString() + c_minutesModification;
            result += (playingSeconds % c_minuteSeconds).ToString() + c_secondsModification;

            return result;
        }
    }
}
