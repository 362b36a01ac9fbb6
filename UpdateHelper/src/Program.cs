/*
 * Starts the updater window after storing the program folder and update-info file path, taken from
 * the first two arguments, in UpdatePresenter's static properties.
 */
using System;
using System.Windows.Forms;

namespace UpdateHelper
{
    internal static class Program
    {
        /// <summary>
        /// 引数: 本体のフォルダ、アップデート情報の JSON ファイル
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // At least two arguments are required, since args[0] and args[1] are read without a
            // length check.
            UpdatePresenter.ProgramDirectory = args[0];
            UpdatePresenter.InfoFilePath = args[1];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
