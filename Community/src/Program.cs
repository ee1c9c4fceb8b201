/*
 * Starts the application with MainFormCommunity as its main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace おこ助Community
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainFormCommunity());
        }
    }
}
