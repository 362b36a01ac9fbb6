/*
 * Immutable record of one update file: its install path, download URL and MD5 hash as received
 * from the server.
 */
namespace FelicaTest
{
    public struct UpdateFileInfo
    {
        public readonly string Path;
        public readonly string URL;
        public readonly string MD5;

        public UpdateFileInfo(string path, string url, string md5)
        {
            this.Path = path;
            this.URL = url;
            this.MD5 = md5;
        }
    }
}
