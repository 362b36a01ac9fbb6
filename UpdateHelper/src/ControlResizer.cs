/*
 * Scales a set of registered child controls with their container while keeping the original aspect
 * ratio. The constructor records the container's size and hooks its SizeChanged event, and
 * AddControl snapshots a control's size and location at that moment. On each resize, OnScale takes
 * the smaller of the width and height ratios and rescales each registered control's bounds and
 * font from its snapshot. It then spreads the leftover space on the other axis according to each
 * control's Anchor. Each pass starts from the snapshots, so rounding errors do not build up.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System;

namespace UpdateHelper
{
    public class ControlResizer
    {
        /// <summary>画面生成直後の大きさ</summary>
        public float BaseWidth;

        /// <summary>
        /// Height counterpart of BaseWidth; both are read from the container only once, in the
        /// constructor.
        /// </summary>
        public float BaseHeight;
        private readonly List<ControlUnit> _controls = new List<ControlUnit>();
        private readonly List<ControlTextResizer> _labelResizers = new List<ControlTextResizer>();

        public ControlResizer(Control ctrl)
        {
            this.BaseWidth = ctrl.Width;
            this.BaseHeight = ctrl.Height;

            // Any later size change of the container, including one made in code, rescales the
            // registered controls.
            ctrl.SizeChanged += this.SizeChanged;
        }

        /// <summary>
        /// 指定したコントロールをリサイズの対象にする
        /// </summary>
        public void AddControl(Control ctrl) => _controls.Add(new ControlUnit(ctrl));

        /// <summary>
        /// 画面サイズの変更に合わせてコントロールをリサイズする
        /// </summary>
        public void OnScale(Size size)
        {
            // Example: a 500x200 base resized to 1000x300 gives widthScale 2 and heightScale 1.5.
            var widthScale = size.Width / BaseWidth;
            var heightScale = size.Height / BaseHeight;
            float scale;
            int overflown;
            Action<ControlUnit, int> adjuster;
            // The smaller ratio wins so nothing outgrows the container; in the example scale is
            // 1.5 and the width overflows by 1000 - 750 = 250 pixels, which AdjustX handles.
            if (widthScale > heightScale)
            {
                scale = heightScale;
                overflown = size.Width - (int)(BaseWidth * scale);
                adjuster = AdjustX;
            }
            else
            {
                scale = widthScale;
                overflown = size.Height - (int)(BaseHeight * scale);
                adjuster = AdjustY;
            }

            foreach (var unit in _controls)
            {
                // Suspending layout keeps the Location, Size and Font changes from each triggering
                // a layout pass.
                unit.Control.SuspendLayout();
                ApplySizeTo(unit, scale);
                adjuster(unit, overflown);
                unit.Control.ResumeLayout(false);
            }
        }

        private void SizeChanged(object sender, System.EventArgs e)
        {
            // Only a Control sender is accepted, because its Size drives the scaling.
            if (sender is Control ctrl == false)
                throw new Exception("ControlScalerのResizeイベントはSystem.Windows.Forms.Controlに追加しなければなりません。");

            ctrl.SuspendLayout();
            OnScale(ctrl.Size);
            ctrl.ResumeLayout();
        }

        private void ApplySizeTo(ControlUnit unit, float scale)
        {
            // A control recorded at exactly 1 pixel high keeps that height and only its width
            // scales.
            var size =
                unit.BaseSize.Height == 1
                ? new Size(
                    (int)(unit.BaseSize.Width * scale),
                    1)
                : new Size(
                    (int)(unit.BaseSize.Width * scale),
                    (int)(unit.BaseSize.Height * scale));
            // Positions scale from the container's origin, so relative placement holds before the
            // anchor adjustment.
            var location = new Point(
                (int)(unit.BaseLocation.X * scale),
                (int)(unit.BaseLocation.Y * scale));
            unit.Control.Location = location;
            unit.Control.Size = size;
            // The font follows the scaled height, which is computed before any stretch from
            // AdjustY.
            if (unit.TextResizer != null)
                unit.TextResizer.OnScale(size);
        }

        /// <summary>
        /// With 250 pixels of overflow, a centered control moves right by 125, a stretched one
        /// widens by 250, and a Right-only one moves by 250. A Left-only control stays put.
        /// </summary>
        private void AdjustX(ControlUnit unit, int overflown)
        {
            if (unit.Control.IsHorizontallyCentered())
                unit.Control.Location = new Point(unit.Control.Location.X + overflown / 2, unit.Control.Location.Y);
            else if (unit.Control.IsHorizontallyStretched())
                unit.Control.Size = new Size(unit.Control.Size.Width + overflown, unit.Control.Size.Height);
            else if ((unit.Control.Anchor & AnchorStyles.Right) != 0)
                unit.Control.Location = new Point(unit.Control.Location.X + overflown, unit.Control.Location.Y);
        }

        /// <summary>
        /// Vertical counterpart of AdjustX: centered controls move by half the overflow, stretched
        /// ones grow by all of it, Bottom-only ones shift by all of it, and Top-only ones stay.
        /// </summary>
        private void AdjustY(ControlUnit unit, int overflown)
        {
            if (unit.Control.IsVerticallyCentered())
                unit.Control.Location = new Point(unit.Control.Location.X, unit.Control.Location.Y + overflown / 2);
            else if (unit.Control.IsVerticallyStretched())
                unit.Control.Size = new Size(unit.Control.Size.Width, unit.Control.Size.Height + overflown);
            else if ((unit.Control.Anchor & AnchorStyles.Bottom) != 0)
                unit.Control.Location = new Point(unit.Control.Location.X, unit.Control.Location.Y + overflown);
        }

        /// <summary>
        /// Snapshot of one control at registration; its Base values are the reference for every
        /// later scale.
        /// </summary>
        private struct ControlUnit
        {
            public readonly Control Control;
            public readonly Size BaseSize;
            public readonly Point BaseLocation;
            public readonly ControlTextResizer TextResizer;

            public ControlUnit(Control ctrl)
            {
                Control = ctrl;
                BaseSize = ctrl.Size;
                BaseLocation = ctrl.Location;
                // Font scaling is set up only for text boxes or controls that have text when
                // registered; the others keep their font.
                TextResizer =
                    ctrl is TextBox || !string.IsNullOrEmpty(ctrl.Text)
                        ? new ControlTextResizer(ctrl)
                        : null;
            }
        }
    }
}
