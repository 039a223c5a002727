/*
 * Builds one player of each of four kinds over a single shared MusicAlbum, then lets a caller
 * print each player's type name or ask every player to play in turn. The constructor subscribes
 * MusicStarted to the MusicStartedEvent of each player that is a DigitalPlayer. Whenever such a
 * player raises that event, its index, title and artist are written through ConsoleTrace; other
 * players get no handler.
 */
using RalneNix;

namespace PerfectCS2008.Example
{
    //---------------------------------------------------------
    // 5.1.1（3）（4）、（6）、（7）、（8）、（10）に関するC#のサンプルプログラム内容（５．２；４）参照
    //   モジュール「Program_MusicPlayer」
    //    音楽管理システム開発プロジェクト
    //---------------------------------------------------------
    class Program_MusicPlayer
    {
        /// <summary>
        /// The album given to the constructor; each player in m_musicPlayers is built over this
        /// same instance.
        /// </summary>
        MusicAlbum m_musicAlbum;
        /// <summary>
        /// Fixed order of record, cassette, CD, MP3; ReportPlayerTypes and Play both walk the array
        /// in this order, so their output follows it.
        /// </summary>
        MusicPlayer[] m_musicPlayers;

        // constructor
        public Program_MusicPlayer(MusicAlbum musicAlbum)
        {
            // メンバー「m_musicAlbum」初期化）
            m_musicAlbum = musicAlbum;

            // メンバー「m_musicPlayers」の初期化
            m_musicPlayers = new MusicPlayer[]
            {
                new RecordPlayer(musicAlbum),
                new CassettePlayer(musicAlbum),
                new CDPlayer(musicAlbum),
                new MP3Player(musicAlbum)
            };

            // （３）イベント処理メソッドの登録
            foreach (MusicPlayer player in m_musicPlayers)
            {
                // The as cast yields null for a player that is not a DigitalPlayer, so such
                // players are skipped without an exception.
                DigitalPlayer digitalPlayer = player as DigitalPlayer;
                if (digitalPlayer != null)
                {
                    digitalPlayer.MusicStartedEvent += new MusicStartedDelegate(MusicStarted);
                }
            }
        }

        //---------------------------------------------------------
        // 5.1.1（３）　「オーディオプレイヤーを列挙する」メソッド
        //---------------------------------------------------------
        public void ReportPlayerTypes()
        {
            // audio機器名の列挙
            foreach (MusicPlayer musicPlayer in m_musicPlayers)
            {
                // GetPlayerType is overridden per class, so each entry prints its own fixed name,
                // e.g. Record Player for the first.
                string musicPlayerType = musicPlayer.GetPlayerType();
                ConsoleTrace.WriteValue("MusicPlayer.PlayerType", musicPlayerType);
            }
        }

        //---------------------------------------------------------
        // 5.1.1（６）「全曲演奏する」メソッド
        //---------------------------------------------------------
        public void Play()
        {
            // musicPlayer各々に再生させる
            foreach (MusicPlayer musicPlayer in m_musicPlayers)
            {
                // Calls are issued one after another in array order on the calling thread.
                musicPlayer.Play();
            }
        }

        //---------------------------------------------------------
        // 5.1.1（10）　「曲が再生される度に情報を取得する」メソッド
        //---------------------------------------------------------
        void MusicStarted(int musicIndex, Music music)
        {
            // report music title
            ConsoleTrace.WriteValueList("MusicPlayer.MusicStarted", musicIndex, music.Title, music.Artist);
        }

    }

    //---------------------------------------------------------
    // レコードプレイヤー
    //---------------------------------------------------------
    class RecordPlayer : MusicPlayer
    {
        const string c_playerType = "Record Player";

        // constructor
        public RecordPlayer()
        {
        }

        // constructor
        public RecordPlayer(MusicAlbum musicAlbum)
            : base(musicAlbum)
        {
        }

        /// <summary>
        /// Returns the constant, so every RecordPlayer reports the same name whichever constructor
        /// built it.
        /// </summary>
        public override string GetPlayerType()
        {
            return c_playerType;
        }

        public override void Play()
        {
        }

        public override void Stop()
        {
        }
    }
}
