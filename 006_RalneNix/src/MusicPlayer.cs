/*
 * Base for every player. It holds the album a player works on, which the parameterless constructor
 * leaves null, and requires Play and Stop. GetPlayerType returns null unless overridden.
 */
namespace RalneNix
{
    abstract class MusicPlayer
    {

        //³ª·¡ Á¤º¸
        private MusicAlbum m_musicAlbum;

        public abstract void Play();
        public abstract void Stop();


        public MusicPlayer()
        {
            m_musicAlbum = null;
        }
        public MusicPlayer(MusicAlbum musicAlbum)
        {
            m_musicAlbum = musicAlbum;
        }

        public virtual string GetPlayerType()
        {
            return null;
        }


        public MusicAlbum MusicAlbum
        {
            get { return m_musicAlbum; }
            set { m_musicAlbum = value; }
        }

    }
}
