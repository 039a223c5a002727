/*
 * A player that derives straight from MusicPlayer rather than DigitalPlayer, so it has no track
 * index and no start event. It reports "Cassette Player" as its type, and its Play and Stop do
 * nothing.
 */
namespace PerfectCS2008.Example
{
    // テープ(CassettePlayer)クラス
    internal class CassettePlayer : MusicPlayer
    {
        // 定数(テンポラリの対応)
        private const string c_playerType = "Cassette Player";

        // コンストラクタ
        public CassettePlayer()
        {
        }

        // コンストラクタ
        public CassettePlayer(MusicAlbum musicAlbum)
        :
        base(musicAlbum)
        {

        }

        // "MusicPlayer" のメソッドの実装
        // 機器の種類
        public override string GetPlayerType()
        {
            return c_playerType;
        }

        // 曲の再生
        public override void Play()
        {
        }

        // 曲の停止
        public override void Stop()
        {
        }
    }
}
