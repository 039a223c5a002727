/*
 * Same shape as the CD player: PlayMusic() only returns true, so playing relies on the inherited
 * walk that raises start events per track.
 */
namespace RalneNix
{
    class MP3Player : DigitalPlayer
    {
        //Å¸ÀÔ
        private const string c_playerType = "MP3 Player";

        public MP3Player():base(){}
        public MP3Player(MusicAlbum musicAlbum) : base(musicAlbum) { }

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
