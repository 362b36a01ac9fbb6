// Stand-in for the FeliCa reader library (a device): "the card on the reader" is read from the
// file that the environment variable FELICA_READER names. Unset or no file: no reader connected;
// an empty file: no card; otherwise its first line is the card's IDm in hex.
using System;
using System.IO;
using System.Linq;

namespace FelicaLib
{
    internal class Felica : IDisposable
    {
        private readonly string _reader;
        private byte[] _idm;

        public Felica()
        {
            _reader = Environment.GetEnvironmentVariable("FELICA_READER");
            if (string.IsNullOrEmpty(_reader) || !File.Exists(_reader))
                throw new Exception("FeliCa reader is not connected.");
        }

        public void Polling(int systemCode)
        {
            var line = File.ReadLines(_reader).FirstOrDefault();
            if (string.IsNullOrWhiteSpace(line))
                throw new Exception("No card on the reader.");
            var hex = line.Trim();
            _idm = Enumerable.Range(0, hex.Length / 2)
                .Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        public byte[] IDm()
        {
            return _idm;
        }

        public void Dispose()
        {
        }
    }
}
