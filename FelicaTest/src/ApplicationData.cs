using System;
using System.IO;

namespace FelicaTest
{
    public static class ApplicationData
    {
        /// <summary>
        /// このプログラムのユーザーごとのアプリケーションデータフォルダ。無ければ作る。
        /// </summary>
        public static string ApplicationDataPath
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ARROW");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
