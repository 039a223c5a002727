/*
 * Holds an album's title, artist and track array, and gives a total time, title searches,
 * appending and a caller-supplied check over the tracks. The total sums each track's seconds and
 * then formats them as minutes and seconds. Searches and the check walk the array in index order,
 * and the check stops at the first track its delegate accepts.
 */
using System;

namespace RalneNix
{
    class MusicAlbum
    {
        private const int c_minuteSeconds = 60;
        private const string c_minutesModification = "分";
        private const string c_secondsModification = "秒";
        private string m_title;

        private string m_artist;
        /// <summary>
        /// Starts as the very array the caller passed in, and AddMusic replaces it with a larger
        /// copy, after which the two no longer share elements.
        /// </summary>
        private Music[] m_musics;

        public MusicAlbum(string title, string artist, Music[] musics)
        {
            m_title = title;
            m_artist = artist;
            m_musics = musics;
        }

        #region -- ÇÁ·ÎÆÛÆ¼
        public string Title
        {
            get { return m_title; }
        }

        public string Artist
        {
            get { return m_artist; }
        }

        public Music[] Musics
        {
            get { return m_musics; }
            set { m_musics = value; }
        }

        public int PlayingSeconds
        {
            get {
                int playingSeconds = 0;
                foreach (Music music in Musics)
                {
                    // For the tracks built in Main this is 153+149+132 = 434 seconds.
                    playingSeconds += music.PlayingSeconds;
                }
                return playingSeconds;
            }
        }

        public  string PlayingTime
        {
            get { 
                int playingSeconds = PlayingSeconds;
                // 434 seconds gives 7 minutes here and 14 seconds on the next line.
                string minuteResult =(playingSeconds / c_minuteSeconds).ToString()+c_minutesModification;
                string secondResult = (playingSeconds % c_minuteSeconds).ToString()+c_secondsModification;
                return minuteResult + secondResult;
            }
        }

        #endregion

        /// <summary>
        /// Uses case-sensitive string equality and returns at the first match, and an empty array
        /// gives false.
        /// </summary>
        public bool IsMusicContained(string musicTitle)
        {
            foreach (Music music in Musics)
            {
                if (music.Title == musicTitle)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsMusicContained(string musicTitle, string musicArtist)
        {
            foreach (Music music in Musics)
            {
                if (music.Title == musicTitle && music.Artist == musicArtist)
                {
                    return true;
                }
            }
            return false;
        }

        public void AddMusic(Music music)
        {
            int arrayLength = m_musics.Length;
            // Array.Resize copies into a new array that is one longer, so the new track lands at
            // the old length, index 3 for a three-track album.
            Array.Resize<Music>(ref m_musics, arrayLength + 1);

            m_musics[arrayLength] = music;
        }

        public Music this[int index]
        {
            get { return m_musics[index]; }
            set { m_musics[index] = value; }
        }

        public delegate bool CheckMusicDelegate(int musicIndex, Music music);

        /// <summary>
        /// Walks from index 0. A true from the delegate ends the walk after that track, and a null
        /// delegate just passes over every track.
        /// </summary>
        public void CheckAlbum(CheckMusicDelegate checkMusicDelegate)
        {
            for (int index = 0; index < Musics.Length; index++)
            {
                Music music = this[index];
                if (checkMusicDelegate != null)
                {
                    bool result = checkMusicDelegate(index, music);
                    if (result)
                    {
                        break;
                    }
                }
            }
        }
    }
}
