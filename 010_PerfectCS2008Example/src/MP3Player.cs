/*
 * A digital player that reports "MP3 Player" as its type and whose per-track PlayMusic always
 * returns true without doing anything. It inherits the track loop, index and start event from
 * DigitalPlayer, so Play walks the album from MusicIndex and calls this PlayMusic once per track.
 */
namespace PerfectCS2008.Example
{
    // MP3プレーヤークラス
    // DigitalPlayerクラスから派生し、"MP3 Player"という文字列を返すGetPlayerTypeメソッドと、
    // trueを返すPlayMusicメソッド、空処理のStopメソッドを実装する。
    internal class MP3Player : DigitalPlayer
    {
        // 定数(テンポラリの対応)
        private const string c_playerType = "MP3 Player";

        // コンストラクタ
        public MP3Player()
        {

        }

        // コンストラクタ
        public MP3Player(MusicAlbum musicAlbum)
        :
        base(musicAlbum)
        {

        }

        // プレーヤー
        public override string GetPlayerType()
        {
            return c_playerType;
        }

        // プレイ
        public override bool PlayMusic()
        {
            return true;
        }

        // ストップ
        public override void Stop()
        {
        }
     }
}
