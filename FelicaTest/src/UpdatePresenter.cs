/*
 * Decides whether the app must or may update, and hands the work to a separate helper program.
 * ExecUpdateCheck compares the running assembly's product version with the required and latest
 * versions from UpdateSystem. If an update goes ahead, ExecUpdate fetches the latest version's
 * file list and writes it as a JSON array to a temporary file. LaunchUpdateHelper then writes the
 * embedded helper into a new random temp directory, verifies its bytes while holding it open, and
 * starts it elevated with the app directory and that file's path.
 */
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FelicaTest
{
    class UpdatePresenter
    {
        /// <summary>
        /// サーバーとの通信が行われているか確認する
        /// </summary>
        /// <returns>サーバーとの通信が行われていればtrue</returns>
        public static bool CheckConnectivity()
        {
            try {
                // The required-version fetch serves only as a reachability probe, and its value is
                // discarded. Any exception, including a parse failure, counts as no connection.
                UpdateSystem.FetchRequiredVersion();
                return true;
            } catch (Exception) {
                OKBox.Show("サーバーとの通信に失敗しました。\n端末をインターネットに接続してから\nもう一度起動してください。");
                return false;
            }
        }

        /// <summary>
        /// 現在のアプリケーションのバージョンを取得する
        /// </summary>
        /// <returns>アプリケーションのバージョン</returns>
        public static string GetCurrentVersion()
        {
            FileVersionInfo version_info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return version_info.ProductVersion;
        }

        /// <summary>
        /// アップデートが必要かどうかを確認し、必要であればアップデートを行う
        /// </summary>
        /// <returns>アップデートが実行されたかどうか (アップデートのユーザー承認によって変わる)</returns>
        public static bool ExecUpdateCheck()
        {
            // All three requests run even when no update follows. A required version above the
            // current one forces an update without asking; otherwise the user is asked only if the
            // latest is newer. Either way, latest is installed. For example, with current 1.2.0
            // and latest 1.3.0, required 1.1.5 asks the user, while required 1.2.1 forces 1.3.0.
            var current = UpdateVersionInfo.FromVersionString(GetCurrentVersion());
            var required = UpdateSystem.FetchRequiredVersion();
            var latest = UpdateSystem.FetchLatestVersion();

            if (required > current) {
                OKBox.Show("アプリケーションのアップデートが必要です。\nOKを押してアップデートを開始します。");
                ExecUpdate(latest);
                return true;
            } else if (latest > current &&
                       YesNoBox.Show("新しいバージョンのアプリケーションがあります。\nアップデートを行いますか？", "確認", GlobalColors.PunchIn) == DialogResult.Yes) {
                ExecUpdate(latest);
                return true;
            }
            return false;
        }

        /// <summary>
        /// アップデートファイルのメタデータを書き込む
        /// </summary>
        /// <param name="path">書き込み先のパス</param>
        /// <param name="info">アップデートファイルのメタデータ</param>
        private static void WriteUpdateInfo(string path, IEnumerable<UpdateFileInfo> info) {
            // The keys match those FetchFileInfo reads. Each dictionary is cast to object and
            // collected into an array, so the output is a JSON array of objects.
            var jsonRaw = Json.Serialize(info.Select(i => new Dictionary<string, object>() {
                { "path", i.Path }, { "url", i.URL }, { "md5", i.MD5 }
            }).Cast<object>().ToArray());
            using (var writer = new StreamWriter(path)) {
                writer.Write(jsonRaw);
            }
        }

        /// <summary>
        /// アプリケーションのアップデートを実行する
        /// </summary>
        /// <param name="latest">最新のアプリケーションのバージョン</param>
        private static void ExecUpdate(UpdateVersionInfo latest) {
            // FetchFileInfo is lazy, so its request runs only when WriteUpdateInfo enumerates it.
            // GetTempFileName creates an empty file, which the writer then overwrites.
            var fileInfo = UpdateSystem.FetchFileInfo(latest.ToString());
            var infoPath = Path.GetTempFileName();
            WriteUpdateInfo(infoPath, fileInfo);

            LaunchUpdateHelper(infoPath);
        }

        /// <summary>
        /// アップデートヘルパーを起動する
        /// </summary>
        /// <param name="updateDataPath">アップデートファイルのメタデータのパス</param>
        public static void LaunchUpdateHelper(string updateDataPath)
        {
            // A random directory gives each launch a fresh folder, and CreateNew throws rather
            // than overwrite an existing file.
            string helperDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(helperDirectory);
            string helperPath = Path.Combine(helperDirectory, "ARROWUpdater.exe");
            byte[] binary = FelicaTest.Properties.Resources.UpdateHelper;
            using (var file = new FileStream(helperPath, FileMode.CreateNew, FileAccess.Write, FileShare.None)) {
                file.Write(binary, 0, binary.Length);
            }

            // 起動が終わるまで書き込み・削除を禁止した状態でファイルを開いておき、内容を確認する
            using (var locked = new FileStream(helperPath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                // On a mismatch the helper is not started, and the IOException propagates to the
                // caller.
                if (!HasContent(locked, binary)) {
                    throw new IOException("アップデートヘルパーの書き出しに失敗しました。");
                }
                StartHelper(helperPath, updateDataPath);
            }
        }

        private static bool HasContent(Stream stream, byte[] expected)
        {
            // A length mismatch fails at once. Because Read may return fewer bytes than requested,
            // the loop reads until the buffer is full or the stream ends. The stream must start at
            // position zero.
            if (stream.Length != expected.Length) {
                return false;
            }
            var actual = new byte[expected.Length];
            int offset = 0;
            int read;
            while (offset < actual.Length && (read = stream.Read(actual, offset, actual.Length - offset)) > 0) {
                offset += read;
            }
            return offset == expected.Length && actual.SequenceEqual(expected);
        }

        private static void StartHelper(string helperPath, string updateDataPath)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var startInfo = new ProcessStartInfo();

            // The trailing backslash is dropped because inside quotes it would escape the closing
            // quote on the command line. Paths with spaces are quoted and others are passed bare,
            // with the base directory first and the metadata path second.
            baseDirectory = baseDirectory.EndsWith(@"\") ? (baseDirectory.Substring(0, baseDirectory.Length - 1)) : baseDirectory;
            baseDirectory = baseDirectory.IndexOf(' ') != -1 ? "\"" + baseDirectory + "\"" : baseDirectory;
            updateDataPath = updateDataPath.IndexOf(' ') != -1 ? "\"" + updateDataPath + "\"" : updateDataPath;
            startInfo.FileName = helperPath;
            // runas requests elevation. Declining the prompt raises Win32Exception, which shows
            // the error and exits the application.
            startInfo.Verb = "runas";
            startInfo.Arguments = baseDirectory + " " + updateDataPath;
            try {
                Process.Start(startInfo);
            } catch (System.ComponentModel.Win32Exception ex) {
                MessageBox.Show("アップデーターの起動中に予期せぬエラーが発生しました。\n" + ex.Message,
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Application.Exit();
            }
        }
    }
}
