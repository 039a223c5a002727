/*
 * A digital player whose PlayMusic() does nothing but report success, so its playing comes wholly
 * from the inherited album walk and start events.
 */
namespace RalneNix
{
    class CDPlayer : DigitalPlayer
    {
        //Å¸ÀÔ
        private const string c_playerType = "CD Player";

        public CDPlayer() : base() { }
        public CDPlayer(MusicAlbum musicAlbum) : base(musicAlbum) { }

        public override string GetPlayerType()
        {
            return c_playerType;
        }

        public override bool PlayMusic()
        {
            return true;
        }

        public override void Stop()
        {
        }
    }
}
