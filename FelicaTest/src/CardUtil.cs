using System;
using FelicaLib;

namespace FelicaTest
{
    public class FelicaException : Exception
    {
        public FelicaError Error { get; private set; }

        public FelicaException(FelicaError error, string message) : base(message)
        {
            Error = error;
        }
    }

    public static class CardUtil
    {
        /// <summary>
        /// リーダー上のカードの IDm を16進文字列で読む。失敗は FelicaException になる。
        /// </summary>
        public static string ReadIDm()
        {
            Felica felica;
            try
            {
                felica = new Felica();
            }
            catch (Exception ex)
            {
                throw new FelicaException(FelicaError.ReaderConnectionFailed, ex.Message);
            }
            using (felica)
            {
                try
                {
                    felica.Polling((int) SystemCode.Any);
                    return BitConverter.ToString(felica.IDm()).Replace("-", "");
                }
                catch (Exception ex)
                {
                    throw new FelicaException(FelicaError.ReadFailed, ex.Message);
                }
            }
        }
    }
}
