namespace RalneNix
{
    /// <summary>
    /// µðÁöÅÐ ÇÃ·¹ÀÌ¾î ÀÎÅÍÆäÀÌ½º
    /// </summary>
    interface IDigitalPlayer
    {
        /// <summary>
        /// ÁöÁ¤µÈ ÀÎµ¦½ºÀÇ À½¾÷À» ÇÃ·¹ÀÌÇÏ°í ´ÙÀ½ ÀÎµ¦½º·Î ¹Ù²Û´Ù.
        /// </summary>
        bool PlayMusic(int musicIndex);

        /// <summary>
        /// ÇöÀç À½¾÷ÀÇ (skipIndex)À» ±âÁØÀ¸·Î ¿ø¼ÓÀ¸·Î ÇÃ·¹ÀÌÇÑ´Ù.
        /// </summary>
        void SkipMusic(int skipIndex);

        /// <summary>
        /// °èÁ¤¾øÀÌ °íÀ¯`µÇ´Â À½¾÷ÀÇ ÀÎµ¦½º
        /// </summary>
        int MusicIndex { get; set; }
    }

    delegate void MusicStartedDelegate(int musicIndex, Music music);

    /// <summary>
    /// Adds a current track index and a per-track start event on top of MusicPlayer.
    /// </summary>
    abstract class DigitalPlayer : MusicPlayer, IDigitalPlayer
    {
        private int m_musicIndex;

        public abstract bool PlayMusic();

        //°øÅë
        public DigitalPlayer() { }
        public DigitalPlayer(MusicAlbum musicAlbum) : base(musicAlbum) { m_musicIndex = 0; }

        //1. musicIndex¿¡ ÀÇÇØ ¼³Á¤µÈ Music Ã³¸®
        //2. À½¾÷ Ãâ·Â
        //3. PlayMusic Ãâ·Â
        public bool PlayMusic(int musicIndex)
        {
            //ÀÎµ¦½º¸¦ º¯°æ½ÃÅ°¸é, ÇÁ·ÎÆÛÆ¼ »ç¿ë
            MusicIndex = musicIndex;
            return PlayMusic();
        }

        public void SkipMusic(int skipIndex)
        {
            // Adds to the current index without bounds checks; Play then starts from the new
            // index.
            MusicIndex += skipIndex;
            Play();
        }

        public int MusicIndex
        {
            get { return m_musicIndex; }
            set { m_musicIndex = value; }

        }
        //event
        public event MusicStartedDelegate MusicStartedEvent;

        public override void Play()
        {
            // Starts at MusicIndex and runs to the last track; an index past the end plays
            // nothing, and a null album throws here.
            for (int musicIndex = this.MusicIndex; musicIndex < this.MusicAlbum.Musics.Length; musicIndex++)
            {
                Music music = this.MusicAlbum[musicIndex];

                // With no handler subscribed the event is null and no event is raised.
                if (MusicStartedEvent != null)
                {
                    foreach (MusicStartedDelegate musicStartedDelegate in MusicStartedEvent.GetInvocationList())
                    {
                        musicStartedDelegate(musicIndex, music);
                    }
                }


                // This sets MusicIndex to each track in turn, so after Play the index rests on the
                // last track.
                PlayMusic(musicIndex);
            }
        }

    }
}
