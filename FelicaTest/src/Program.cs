/*
 * Starts the desktop client. It reads an optional base URL override, allows one running instance
 * through a named mutex, checks connectivity, hooks branch selection to a form and runs the
 * authentication startup form. Errors that escape the form are shown in message boxes, and the
 * mutex is released on the way out.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace FelicaTest
{
    internal static class Program
    {
        public static string customBaseUrl;

        [STAThread]
        private static void Main(string[] args)
        {
            parseArgs(args);

            var appName = "punchlock.payment.example";
            bool createdNew;
            // Passing true asks for initial ownership; createdNew is false when another process
            // already made the mutex, and this instance then exits silently.
            var mutex = new Mutex(true, appName, out createdNew);
            if (!createdNew)
            {
                mutex.Close();
                return;
            }

            if (!UpdatePresenter.CheckConnectivity()) return;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Without this callback, branch-selection replies end as Failed punches.
                PunchSystem.SelectBranch = BranchSelectionForm.Select;

                Application.Run(new AuthStartupForm());
            }
            catch (WebException we)
            {
                var message = "サーバーとの通信時に不明なエラーが発生しました。\n";
                message += we.Message + "\n";
                if (we.Response != null)
                {
                    var reader = new StreamReader(we.Response.GetResponseStream());
                    message += reader.ReadToEnd();
                }
                MessageBox.Show(message, "通信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("申し訳ございません、予期せぬエラーが発生しました。\n以下の情報をシステム管理会社にお知らせください。\n\nシステムバージョン: " +
                                Application.ProductVersion + "\n** エラー情報 **\n" + ex,
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        private static void parseArgs(string[] args)
        {
            // Only the first "--baseUrl" counts: args {"--baseUrl", "v"} gives index 0 and length
            // 2 > 1, so "v" is used, while a trailing "--baseUrl" with no value is ignored.
            var n = Array.IndexOf(args, "--baseUrl");
            if (n != -1 && args.Length > (n + 1)) customBaseUrl = args[n + 1];
        }
    }
}
