/*
 * A non-digital player that only names its type; Play and Stop are empty, so it sits in the player
 * list without output.
 */
namespace RalneNix
{
    class RecordPlayer : MusicPlayer
    {
        //Å¸ÀÔ
        private const string c_playerType = "Record Player";

        public RecordPlayer() { }
        public RecordPlayer(MusicAlbum musicAlbum) : base(musicAlbum) { }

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
