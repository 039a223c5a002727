/*
 * Holds an album's title, artist and track array, and derives the total playing time from each
 * track's PlayingSeconds. Callers share the track array through Musics and the indexer, and
 * AddMusic replaces it with a copy one element longer. CheckAlbum walks the tracks in order,
 * handing each index and track to a caller's delegate until the delegate returns true.
 */
using System;

namespace PerfectCS2008.Example
{
    // MusicAlbumクラス
    internal class MusicAlbum
    {
        // デリケート　各曲のチェック
        public delegate bool CheckMusicDelegate(int musicIndex, Music music);

        // 定数
        private const int c_minuteSeconds = 60;

        // 文字列埋め込み用
        private const string c_minutesModification = "分";
        private const string c_secondsModification = "秒";

        // タイトル・作者・曲コレクション
        private string m_title;
        private string m_artist;
        private Music[] m_musics;

        // コンストラクタ
        public MusicAlbum(string title, string artist, Music[] musics)
        {
            // アルバム情報のセット
            m_title = title;
            m_artist = artist;
            // The array reference is stored as given, so later changes the caller makes to that
            // array show through Musics and the indexer.
            m_musics = musics;
        }

        // アルバム情報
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

        // 演奏時間(TotalSeconds)
        public int PlayingSeconds
        {
            get
            {
                // 初期化
                int totalSeconds = 0;

                // Sums the converted seconds, not the raw minutes.seconds values: tracks of 3.45
                // and 4.30 give 225 + 270 = 495.
                foreach (Music music in Musics)
                    // 合計する
                    totalSeconds += music.PlayingSeconds;

                return totalSeconds;
            }
        }

        // 演奏時間(Minute&Seconds)
        public string PlayingTime
        {
            get
            {
                // Splits the total back into minutes and seconds, so 495 seconds becomes 8分15秒.
                int totalSeconds = PlayingSeconds;
             
                string minuteString = (totalSeconds / c_minuteSeconds).ToString() + c_minutesModification;
                string secondString = (totalSeconds % c_minuteSeconds).ToString() + c_secondsModification;
                
                return minuteString + secondString;
            }
        }

        // 曲の検索
        // 曲名のみ
        public bool IsMusicContained(string musicTitle)
        {
            // Exact, case-sensitive title match; the first hit returns at once.
            foreach (Music musicItem in Musics)
                if (musicItem.Title == musicTitle)
                    return true;

            return false;
        }

        // 曲名&作者
        public bool IsMusicContained(string musicTitle, string musicArtist)
        {
            // Title and artist must both match on the same track.
            foreach (Music musicItem in Musics)
                if (musicItem.Title == musicTitle && musicItem.Artist == musicArtist)
                    return true;

            return false;
        }

        // 曲の追加
        public void AddMusic(Music music)
        {
            // Array.Resize allocates a new array and copies the tracks into it, so an array
            // fetched from Musics before this call will not see the added track.
            int musicLength = m_musics.Length;

            // サイズ拡張
            Array.Resize<Music>(ref m_musics, musicLength + 1);

            // 最後に指定された曲のセット
            m_musics[musicLength] = music;
        }


        // [] 演算子のオーバーロード
        public Music this[int index]
        {
            // Indexes the current array directly, so an index outside 0 to Length-1 throws
            // IndexOutOfRangeException.
            get { return m_musics[index]; }
            set { m_musics[index] = value; }
        }

        // アルバム情報のチェック
        public void CheckAlbum(CheckMusicDelegate checkMusicDelegate)
        {
            // With a null delegate the loop still visits every track but does nothing.
            for (int i = 0; i < Musics.Length; i++)
            {
                Music music = this[i];

                if (checkMusicDelegate != null)
                {
                    // デリケートが登録されていれば曲の情報をデリケートを通して通知・
                    bool returnValue = checkMusicDelegate(i, music);
                    // デリケートの戻り値がtrueならば、チェックを終了する。
                    if (returnValue == true)
                        break;
                }
            }
        }
    }
}
