/*
 * Rescales a control's font in proportion to how its height changed from the height recorded at
 * construction. Fonts come from static caches, one for regular and one for bold, so each integer
 * size is created once and shared.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateHelper
{
    public class ControlTextResizer
    {
        /// <summary>
        /// Every scaled font uses this family; the control keeps only its size ratio and bold flag,
        /// not its own family.
        /// </summary>
        public static FontFamily FontFamily = new FontFamily("メイリオ");
        private readonly Control _control;
        private readonly Size _baseSize;
        private readonly float _baseFontSize;
        private readonly bool _isBold;

        public ControlTextResizer(Control ctrl)
        {
            _control = ctrl;
            _baseSize = ctrl.Size;
            _baseFontSize = ctrl.Font.Size;
            _isBold = ctrl.Font.Bold;
        }

        public void OnScale(Size size)
        {
            // Example: a base height of 29 with a 14.25 pt font and a new height of 58 gives 28.5,
            // which truncates to 28.
            var fontSize = (int)(size.Height / (float)_baseSize.Height * _baseFontSize);
            // A result of 0 leaves the current font in place.
            if (fontSize == 0)
                return;

            _control.Font = _isBold ? GetBoldFont(fontSize) : GetFont(fontSize);
        }

        private void SizeChanged(object sender, System.EventArgs e) => OnScale(_control.Size);

        private static Font GetFont(int size)
        {
            // A new size is created on first request and cached under that size.
            if (_fontPool.TryGetValue(size, out var font) == false)
                font = _fontPool[size] = new Font(FontFamily, size);

            return font;
        }

        private static Font GetBoldFont(int size)
        {
            if (_fontPoolBold.TryGetValue(size, out var font) == false)
                font = _fontPoolBold[size] = new Font(FontFamily, size, FontStyle.Bold);

            return font;
        }

        private static readonly Dictionary<int, Font> _fontPool = new Dictionary<int, Font>();
        private static readonly Dictionary<int, Font> _fontPoolBold = new Dictionary<int, Font>();
    }
}
