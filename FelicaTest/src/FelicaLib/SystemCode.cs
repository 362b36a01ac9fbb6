/*
 * Maps card system names to 16-bit FeliCa system code values.
 */
namespace FelicaLib {
    internal enum SystemCode {
        Any = 0xffff,
        Edy = 0xfe00,
        Suica = 0x0003,
        /// <summary>
        /// Shares Suica's value, so ToString may give either name.
        /// </summary>
        Cyberne = 0x0003,
        Common = 0xfe00
    }
}
