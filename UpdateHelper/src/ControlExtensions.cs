/*
 * Classifies a control's Anchor on one axis: stretched when both opposite edges are set, centered
 * when neither is. A single edge matches neither test, so callers check that edge themselves, as
 * AdjustX and AdjustY do.
 */
using System.Windows.Forms;

namespace UpdateHelper
{
    public static class ControlExtensions
    {
        public static bool IsHorizontallyStretched(this Control control) =>
            (control.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right);

        public static bool IsHorizontallyCentered(this Control control) =>
            (control.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == 0;

        public static bool IsVerticallyStretched(this Control control) =>
            (control.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom);

        public static bool IsVerticallyCentered(this Control control) =>
            (control.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == 0;
    }
}
