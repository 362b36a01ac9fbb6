using System.Collections.Generic;
using System.Net;
using System.Text;
using MiniJSON;

namespace FelicaTest
{
    public static class HttpUtil
    {
        /// <summary>
        /// パラメータを JSON 本文として POST し、応答本文を返す。HTTP エラーは WebException のまま上位へ伝える。
        /// </summary>
        public static string Post(Dictionary<string, object> param, string url)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return client.UploadString(url, "POST", Json.Serialize(param));
            }
        }
    }
}
