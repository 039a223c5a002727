/*
 * Entry point: it builds a three-track album, prints the album report, then plays the album
 * through one player of each kind.
 */
using System;

namespace RalneNix
{
    class Program
    {
        static void Main(string[] args)
        {
            // Times are minutes.seconds, so these come to 153, 149 and 132 seconds, 434 in all,
            // reported as 7 minutes 14 seconds.
            Music[] musics = new Music[]{
                new Music("A Hard Day's Night","The Beatles",MusicGenreEnum.Rock,2.33),
                new Music("And I Love Her","The Beatles",MusicGenreEnum.Rock,2.29),
                new Music("Can't Buy Me Love","The Beatles",MusicGenreEnum.Rock,2.12)
            };

            MusicAlbum musicAlbum = new MusicAlbum(
                "A Hard Day's Night"
                , "The Beatles"
                , musics
                );

            Program_MusicAlbum program_MusicAlbum = new Program_MusicAlbum();
            // No title contains "Time", so the album check visits every track.
            program_MusicAlbum.ReportMusicAlbum(musicAlbum);

            Program_MusicPlayer program_MusicPlayer = new Program_MusicPlayer(musicAlbum);
            program_MusicPlayer.Play();

            // Keeps the console open until a line is entered.
            Console.ReadLine();
        }
    }
}
