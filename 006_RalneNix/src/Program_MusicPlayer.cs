/*
 * Puts one player of each kind on the same album and plays them in array order. Only the CD and
 * MP3 players are subscribed to the start event, so playing traces each of their tracks through
 * MusicStarted. The record and cassette players give no output.
 */
namespace RalneNix
{
    class Program_MusicPlayer
    {
        //Fields
        private MusicAlbum m_musicAlbum;
        private MusicPlayer[] m_musicPlayers;

        public Program_MusicPlayer(MusicAlbum musicAlbum)
        {
            m_musicAlbum = musicAlbum;

            m_musicPlayers = new MusicPlayer[]{
                new RecordPlayer(musicAlbum)
                ,new CassettePlayer(musicAlbum)
                ,new CDPlayer(musicAlbum)
                ,new MP3Player(musicAlbum)
            };


            // Only the digital players have the start event, so only they are subscribed here.
            foreach (MusicPlayer musicPlayer in m_musicPlayers)
            {
                // as yields null for the record and cassette players instead of throwing, and the
                // null check skips them.
                DigitalPlayer digitalPlayer = musicPlayer as DigitalPlayer;
                if (digitalPlayer != null)
                {
                    digitalPlayer.MusicStartedEvent += new MusicStartedDelegate(MusicStarted);
                }
            }

        }

        public void ReportPlayerTypes()
        {
            foreach (MusicPlayer musicPlayer in m_musicPlayers)
            {
                string playerType = musicPlayer.GetPlayerType();
                ConsoleTrace.WriteValue("MusicPlayer.PlayerType", playerType);
            }

        }
     
        /// <summary>
        /// Each digital player's PlayMusic(index) moves MusicIndex along, so after one Play it
        /// rests on the last track (2 here), and a second Play starts there.
        /// </summary>
        public void Play()
        {
            foreach (MusicPlayer musicPlayer in m_musicPlayers)
            {
                musicPlayer.Play();
            }
        }

        /// <summary>
        /// Called once per track per digital player, so three tracks give six trace lines.
        /// </summary>
        private void MusicStarted(int musicIndex, Music music)
        {
            ConsoleTrace.WriteValueList("MusicPlayer.MusicStarted", musicIndex, music.Title, music.Artist);
        }
    }
}
