/*
 * A digital player that reports "CD Player" as its type and whose per-track PlayMusic always
 * returns true without doing anything. It inherits the track loop, index and start event from
 * DigitalPlayer, so Play walks the album from MusicIndex and calls this PlayMusic once per track.
 */
namespace PerfectCS2008.Example
{    
    // CDプレーヤークラス
    // DigitalPlayerクラスから派生し、"CD Player"という文字列を返すGetPlayerTypeメソッドと、
    // trueを返すPlayMusicメソッド、空処理のStopメソッドを実装する。
    internal class CDPlayer : DigitalPlayer
    {
        // 定数(テンポラリの対応)
        private const string c_playerType = "CD Player";

        // コンストラクタ
        public CDPlayer()
        {

        }

        // コンストラクタ
        public CDPlayer(MusicAlbum musicAlbum)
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
