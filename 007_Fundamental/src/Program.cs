/*
 * Starts the Windows Forms app: turns on visual styles, selects GDI text rendering, then runs
 * SampleForm as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Fundamental
{
    static class Program
    {
        #region メソッド

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main( )
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            Application.Run( new SampleForm() );
        }

        #endregion
    }
}
