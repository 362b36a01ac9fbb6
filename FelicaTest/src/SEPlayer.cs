using FelicaTest.Properties;
using System;
using System.Runtime.InteropServices;

namespace FelicaTest
{
    /// <summary>
    /// substrate for playing sound effects
    /// Because of the time lag in the SE playback,  it is necessary to buffer SE on the memory.
    /// (SystemSounds.Play return right after it called. However, SE is not played yet.)
    /// </summary>
    public static class SEPlayer
    {
        /// <summary>
        /// Holds a complete wave image pinned in memory. With SND_ASYNC, PlaySound keeps reading
        /// the buffer after Play returns, so the pin must last as long as the handle, until the
        /// finalizer.
        /// </summary>
        private class SEHandle
        {
            private GCHandle _gcHandle;
            private Byte[] _waveBuffer;

            public SEHandle(System.IO.Stream stream)
            {
                _waveBuffer = new Byte[stream.Length];
                stream.Read(_waveBuffer, 0, _waveBuffer.Length);
                _gcHandle = GCHandle.Alloc(_waveBuffer, GCHandleType.Pinned);
            }

            ~SEHandle()
            {
                _gcHandle.Free();
                _waveBuffer = null;
            }

            public void Play()
            {
                // SND_MEMORY treats the pointer as an in-memory WAV image. A new async call stops
                // any sound already playing.
                SEPlayer.PlaySound(_gcHandle.AddrOfPinnedObject(), IntPtr.Zero,
                                   PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_MEMORY);
            }
        }

        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private static extern Boolean PlaySound(IntPtr pszSound, IntPtr hmod, PlaySoundFlags fdwSound);

        /// <summary>
        /// Both sounds are loaded once at type initialization, so playback does not read resources
        /// again.
        /// </summary>
        private static SEHandle _yes = new SEHandle(Resources.yes);
        private static SEHandle _no = new SEHandle(Resources.no);

        public static void PlayYes()
        {
            _yes.Play();
        }

        public static void PlayNo()
        {
            _no.Play();
        }
    }
}
