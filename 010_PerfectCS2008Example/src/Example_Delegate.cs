namespace PerfectCS2008.Example
{
    internal interface IDigitalPlayer
    {
        /// <summary>
        /// This index is the implementing player's current position.
        /// </summary>
        int MusicIndex { get; set; }

        /// <summary>
        /// Returns whether playback of the given index was started.
        /// </summary>
        bool PlayMusic(int musicIndex);

        void SkipMusic(int skipIndex);
    }

    /// <summary>
    /// Musicのジャンルを示す列挙子
    /// </summary>
    internal enum MusicGenreEnum
    {
        /// <summary>
        /// 不明ジャンル
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// クラシック
        /// </summary>
        Classic,
        /// <summary>
        /// ジャズ
        /// </summary>
        Jazz,
        /// <summary>
        /// ロック
        /// </summary>
        Rock,
        /// <summary>
        /// ポップス
        /// </summary>
        Pops,
    }

    /// <summary>
    /// The signature carries both the index and the Music being started.
    /// </summary>
    internal delegate void MusicStartedDelegate(int musicIndex, Music music);
}//namespace PerfectCS2008.Example
