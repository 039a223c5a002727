/*
 * Base for players that step through an album track by track. Play starts at MusicIndex and raises
 * MusicStartedEvent for each track, then calls PlayMusic(int). PlayMusic(int) stores the track
 * number in MusicIndex before calling the subclass's parameterless PlayMusic. SkipMusic moves the
 * index and plays on from there.
 */
namespace PerfectCS2008.Example
{
     // "DigitalPlayer" デジタルプレーヤー基底クラス
    internal abstract class DigitalPlayer : MusicPlayer, IDigitalPlayer
    {
        // "MusicStartedDelegate" デリゲートイベント
        public event MusicStartedDelegate MusicStartedEvent;

        // フィールド
        // アルバムの曲目　要素番号
        private int m_musicIndex;  // 要素番号

        public abstract bool PlayMusic();

        // "コンストラクタ"
        // コンストラクタ
        public DigitalPlayer()
        {
        }

        // コンストラクタ
        public DigitalPlayer(MusicAlbum musicAlbum)
            :
            base(musicAlbum)
        {
            // Only this constructor sets the index; the parameterless one leaves it at its default
            // of zero and leaves the album null.
            m_musicIndex = 0;
        }

        public bool PlayMusic(int musicIndex)
        {
            // プロパティによるセット
            MusicIndex = musicIndex;

            return PlayMusic();
        }

        // "SkipMusic" 曲の送り
        public void SkipMusic(int skipIndex)
        {
            // The offset is added without a bounds check. From index 2, SkipMusic(3) sets 5, and
            // Play then plays nothing if the album has 5 or fewer tracks.
            MusicIndex += skipIndex;

            Play();
        }

        // プロパティ"MusicIndex"
        public int MusicIndex
        {
            get { return m_musicIndex; }
            set { m_musicIndex = value; }
        }

        public override void Play()
        {
            // Each pass calls PlayMusic(i), which rewrites MusicIndex, so after the loop
            // MusicIndex holds the last track's index.
            for (int i = this.MusicIndex; i < this.MusicAlbum.Musics.Length; i++)
            {
                Music music = MusicAlbum[i];

                // イベントの呼び出し
                if (MusicStartedEvent != null)
                {
                    foreach (MusicStartedDelegate myEvent in MusicStartedEvent.GetInvocationList())
                    {
                        myEvent(i, music);
                    }
                }

                // 各曲の再生
                this.PlayMusic(i);
            }
        }
    }
}
