/*
 * Abstract base that holds the album a player plays and leaves Play and Stop to subclasses. The
 * parameterless constructor leaves the album null until the MusicAlbum property is set.
 * GetPlayerType returns null unless a subclass overrides it, as CDPlayer, CassettePlayer and
 * MP3Player do.
 */
namespace PerfectCS2008.Example
{
    //  "MusicPlayer" プレーヤー基底クラス
    internal abstract class MusicPlayer
    {
        // フィールド
        // アルバム情報
        private MusicAlbum m_musicAlbum;

        // "コンストラクタ"
        // コンストラクタ
        public MusicPlayer()
        {
            m_musicAlbum = null;
        }

        // コンストラクタ
        public MusicPlayer(MusicAlbum musicAlbum)
        {
            m_musicAlbum = musicAlbum;
        }


        public abstract void Play();

        public abstract void Stop();

        // "プロパティ"
        // 所持するMusicAlbumのプロパティ
        public MusicAlbum MusicAlbum
        {
            get { return m_musicAlbum; }
            set { m_musicAlbum = value; }
        }

        // "メソッド"
        // プレーヤータイプ
        public virtual string GetPlayerType()
        {
            return null;
        }
    }
}
