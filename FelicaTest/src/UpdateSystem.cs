/*
 * Wraps the update server's calls. Each fetch posts the PunchSystem token to the endpoint plus a
 * method name and deserializes the JSON reply. The latest and required calls return version
 * strings parsed into UpdateVersionInfo, and the files call returns an array of file records.
 */
using System.Collections.Generic;

namespace FelicaTest
{
    public class UpdateSystem
    {
        private static readonly string LATEST = "latest";
        private static readonly string REQUIRED = "required";
        private static readonly string FILES = "files";

        private static string EndPoint {
            // A non-null Program.customBaseUrl replaces the default endpoint. Method names are
            // appended to it directly, with no separator.
            get { return Program.customBaseUrl ?? "https://updates.example/release_api/punch/"; }
        }

        /// <summary>
        /// UPデートの最新バージョンを取得する
        /// </summary>
        public static UpdateVersionInfo FetchLatestVersion()
        {
            return UpdateVersionInfo.FromVersionString((string)ExecRpc(LATEST));
        }

        /// <summary>
        /// アップデートの最低バージョンを取得する
        /// </summary>
        public static UpdateVersionInfo FetchRequiredVersion()
        {
            return UpdateVersionInfo.FromVersionString((string)ExecRpc(REQUIRED));
        }

        /// <summary>
        /// アップデートファイルのメタ情報を取得する
        /// </summary>
        public static IEnumerable<UpdateFileInfo> FetchFileInfo(string version) {
            // As an iterator, this sends no request until it is enumerated, and sends another on
            // each enumeration. Each element must be a dictionary with string path, url and md5
            // entries.
            var filesInfo = ExecRpc(FILES + "?version=" + version) as IEnumerable<object>;
            foreach(Dictionary<string, object> fileInfo in filesInfo) {
                yield return new UpdateFileInfo((string)fileInfo["path"], (string)fileInfo["url"], (string)fileInfo["md5"]);
            }
        }

        private static object ExecRpc(string method)
        {
            string url = EndPoint + method;//メソッド名の末尾に?param=*でパラメータを渡す
            return MiniJSON.Json.Deserialize(HttpUtil.Post(new Dictionary<string, object> { { "token", PunchSystem.Token } }, url));
        }
    }
}
