/*
 * Prints an album report. Each track is traced by the check until one has "Time" in its title,
 * then the total playing time and the first track's report line are written.
 */
using System;

namespace RalneNix
{
    class Program_MusicAlbum
    {
        public Program_MusicAlbum() { }

        public void ReportMusicAlbum(MusicAlbum musicAlbum)
        {
            //CheckMusicDelegate Å¸ÀÔÀ» ¾¡°¨ÇÏ°Ô ¸¸µé±â À§ÇØ¼­ musicAlbumÀÌ ¿¡°¨Çü º¯¼öÄÚµå

            MusicAlbum.CheckMusicDelegate checkMusicDelegate = new MusicAlbum.CheckMusicDelegate(CheckMusic);
            musicAlbum.CheckAlbum(checkMusicDelegate);

            string value = musicAlbum.PlayingTime;
            ConsoleTrace.WriteValue("MusicAlbum.PalyingTime", value);

            // Index 0 needs a non-empty album, and an empty track array makes the indexer throw.
            value = musicAlbum[0].ReportMusic();
            ConsoleTrace.WriteValue("MusicAlbum.ReportMusic", value);

        }

        private bool CheckMusic(int musicIndex, Music music)
        {
            bool checkResult = false;
            ConsoleTrace.WriteValueList("MusicAlbum.CheckMusic"
                                        , musicIndex
                                        , music.Title
                                        , music.Artist);
            // A null or empty title counts as no match, so the walk goes on.
            if (!string.IsNullOrEmpty(music.Title))
            {
                // Case-sensitive substring search, and a true result makes CheckAlbum stop once
                // this track has been traced.
                checkResult = (music.Title.IndexOf("Time") >= 0);

            }
            return checkResult;
        }
    }
}
