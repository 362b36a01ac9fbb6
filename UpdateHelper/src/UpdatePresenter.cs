/*
 * Brings files under ProgramDirectory up to date from a JSON list read from InfoFilePath. Each
 * entry gives a path, a URL and an MD5. A file whose current hash differs is downloaded to a side
 * file, verified and copied over. Any exception ends the run and reaches the caller, so later
 * entries are skipped.
 */
using MiniJSON;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;

namespace UpdateHelper
{
    class UpdatePresenter
    {
        public static string ProgramDirectory;
        public static string InfoFilePath;

        public static void Exec()
        {
            // update_info.jsonを読んでファイルを更新する
            IEnumerable<UpdateFileInfo> info;
            using (var reader = new StreamReader(InfoFilePath))
            {
                // The JSON must be an array of objects with string path, url and md5 keys. Select
                // is lazy, so a missing key or a wrong type throws only inside the foreach, after
                // earlier files may already be replaced.
                info = (Json.Deserialize(reader.ReadToEnd()) as IEnumerable<object>)
                    .Cast<Dictionary<string, object>>()
                    .Select(
                        v =>
                            new UpdateFileInfo(
                                (string)v["path"],
                                (string)v["url"],
                                (string)v["md5"]));
            }

            foreach (var i in info)
            {
                ReplaceFile(i);
            }
        }

        static void ReplaceFile(UpdateFileInfo info)
        {
            // ファイルを最新のものにする
            var path = Path.Combine(ProgramDirectory, info.Path);
            // Entries that resolve outside the program directory, e.g. through ..\, are skipped
            // silently.
            if (!IsInsideProgramDirectory(path)) return;
            // The expected hash is lowercased to match CalcMD5's output. A missing local file
            // hashes to an empty string, which differs from a real hash, so it is fetched.
            if (info.MD5.ToLower() != CalcMD5(path))
            {
                // 一時ファイルに落とし、MD5が一致したときだけ置き換える
                var download = path + ".download";
                try
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(info.URL, download);
                    }
                    // A mismatching download throws before the copy, so the existing file is left
                    // unchanged.
                    if (info.MD5.ToLower() != CalcMD5(download))
                        throw new InvalidDataException("MD5 mismatch: " + info.Path);
                    File.Copy(download, path, true);
                }
                finally
                {
                    // The side file is removed whether the download succeeds or fails.
                    File.Delete(download);
                }
            }
        }

        private static bool IsInsideProgramDirectory(string path)
        {
            var baseDir = Path.GetFullPath(string.IsNullOrEmpty(ProgramDirectory) ? "." : ProgramDirectory);
            // The trailing separator stops a sibling such as C:\app2 from passing the prefix test
            // against C:\app.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseDir, System.StringComparison.OrdinalIgnoreCase);
        }

        static string CalcMD5(string path)
        {
            if (!File.Exists(path)) return string.Empty;

            byte[] bytes;
            using (var stream = new FileStream(path, FileMode.Open))
            {
                // The whole file is read into memory before hashing.
                bytes = new byte[(new FileInfo(path)).Length];
                stream.Read(bytes, 0, bytes.Length);
            }
            using (var md5 = MD5.Create())
            {
                // Hex of the 16-byte hash, dashes removed and lowercased, giving 32 characters.
                return System.BitConverter.ToString(md5.ComputeHash(bytes))
                    .Replace("-", string.Empty)
                    .ToLower();
            }
        }
    }
}
