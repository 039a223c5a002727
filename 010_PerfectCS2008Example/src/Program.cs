/*
 * Reports on an album by walking its tracks through CheckAlbum with CheckMusic as the callback,
 * then tracing the total playing time and the first track's report.
 */
using System;
using RalneNix;


namespace PerfectCS2008.Example
{
     /*
      * delegate（デリゲート）
      * メソッドの呼び出し処理を外部から任意に指定できる。
      */

    internal class Program_MusicAlbum
    {
        // コンストラクタ
        public Program_MusicAlbum()
        {


        }

        // アルバムのレポート
        public void ReportMusicAlbum(MusicAlbum musicAlbum)
        {
            // 各曲の情報を通知するデリゲートを登録する。
            MusicAlbum.CheckMusicDelegate checkMusicDelegate = new MusicAlbum.CheckMusicDelegate(CheckMusic);
            // The walk stops after the first track whose title contains "Time", so later tracks
            // are not traced.
            musicAlbum.CheckAlbum(checkMusicDelegate);

            // アルバムの演奏時間
            string playingTime = musicAlbum.PlayingTime;
            ConsoleTrace.WriteValue("MusicAlbum.PalyingTime", playingTime);

            // 先頭の曲目
            string musicReport = musicAlbum[0].ReportMusic();
            // The musicAlbum[0] lookup above needs an album with at least one track, or the
            // indexer throws.
            ConsoleTrace.WriteValue("MusicAlbum.ReportMusic", musicReport);
        }

        // 各曲情報の通知(MusicAlbum.CheckMusicDelegate)
        private bool CheckMusic(int musicIndex, Music music)
        {
            ConsoleTrace.WriteValueList("MusicAlbum.CheckMusic", musicIndex, music.Title, music.Artist);

            // IndexOf finds "Time" anywhere in the title and is case-sensitive; a match is still
            // traced before the walk stops.
            bool checkResult = (music.Title.IndexOf("Time") >= 0);
            return checkResult;
        }
    }
}
