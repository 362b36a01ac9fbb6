using System.Drawing;

namespace FelicaTest
{
    public static class GlobalColors
    {
        public static readonly Color PunchIn = Color.FromArgb(67, 149, 212);
        public static readonly Color PunchInBG = Color.FromArgb(225, 238, 248);
        public static readonly Color PunchOut = Color.FromArgb(78, 177, 135);
        public static readonly Color PunchOutBG = Color.FromArgb(227, 243, 236);
        public static readonly Color CardRed = Color.FromArgb(212, 121, 114);
        public static readonly Color CardRedBG = Color.FromArgb(248, 232, 230);
        public static readonly Color ButtonYellow = Color.FromArgb(222, 159, 71);
        public static readonly Color ToggleSelected = Color.FromArgb(67, 149, 212);
        public static readonly Color ToggleNotSelected = Color.FromArgb(153, 153, 153);
    }
}
