/*
 * Declares a query class holding arrays of music albums and musics, plus a test entry point that
 * only constructs an instance of it.
 */
namespace PerfectCS2008.Example
{
    class Program_QueryExpression
    {
        public static void Test1()
        {
            Example_QueryExpression queryExp = new Example_QueryExpression();
        }
    }

    /// <summary>
    /// 音楽アルバムクエリ
    /// </summary>
    class Example_QueryExpression
    {
        #region 属性
        // 音楽アルバムを格納した配列
        private MusicAlbum[] m_musicAlbums;
        private Music[] m_musics;
        #endregion
    }
}//PerfectCS2008.Example
