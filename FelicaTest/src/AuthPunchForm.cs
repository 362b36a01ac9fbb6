/*
 * Lets a user record a clock-in, clock-out, rest start or rest end by typing an ID and a password.
 * The constructor fixes the punch type, and on load the form sets its captions and colors for that
 * type, registers its controls with a ControlResizer, and scales itself to 65% of the screen
 * height, centered on the screen. Clicking the button calls the matching PunchSystem method, and
 * PunchResultProc turns the result into one of three outcomes: a completion path that shows
 * PunchResultForm and closes, an error message that leaves the form open for another try, or a
 * delayed close.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FelicaTest.Properties;

namespace FelicaTest
{
    public partial class AuthPunchForm : Form
    {
        /// <summary>
        /// Set once in the constructor; it selects the captions in UpdateUIText, the PunchSystem
        /// call in punch_btn_Click and the title and colors in ShowResult.
        /// </summary>
        private PunchType _type;
        /// <summary>
        /// When true, the next button click only closes the form instead of punching.
        /// </summary>
        private bool _isClosing = false;
        /// <summary>
        /// Filled as an out value by PunchInByPassword so that ForcePunchIn can punch the same
        /// person after the off-shift confirmation without reading the inputs again.
        /// </summary>
        private int _id;
        private ControlResizer _resizer;

        public AuthPunchForm(PunchType type)
        {
            _type = type;
            InitializeComponent();
        }

        private void AuthForm_Load(object sender, EventArgs e)
        {
            UpdateUIText();
            // InitResizer runs before AdjustWindowSize, so every control is registered with the
            // resizer before the form's Size changes.
            InitResizer();
            AdjustWindowSize();

            id_input.Focus();
        }

        private void UpdateUIText()
        {
            // RestStart reuses the clock-in colors and RestEnd the clock-out colors, each with its
            // own title and button text; any other value leaves the designer's texts and colors.
            switch (_type)
            {
                case PunchType.PunchIn:
                    caption_label.Text = Resources.PASSWORD_PUNCH_IN;
                    caption_label.BackColor = GlobalColors.PunchIn;
                    instruction_label.ForeColor = GlobalColors.PunchIn;
                    punch_btn.Text = Resources.PUNCH_IN;
                    break;
                case PunchType.PunchOut:
                    caption_label.Text = Resources.PASSWORD_PUNCH_OUT;
                    caption_label.BackColor = GlobalColors.PunchOut;
                    instruction_label.ForeColor = GlobalColors.PunchOut;
                    punch_btn.Text = Resources.PUNCH_OUT;
                    break;
                case PunchType.RestStart:
                    caption_label.Text = Resources.PASSWORD_REST_START;
                    caption_label.BackColor = GlobalColors.PunchIn;
                    instruction_label.ForeColor = GlobalColors.PunchIn;
                    punch_btn.Text = Resources.REST_START;
                    break;
                case PunchType.RestEnd:
                    caption_label.Text = Resources.PASSWORD_REST_END;
                    caption_label.BackColor = GlobalColors.PunchOut;
                    instruction_label.ForeColor = GlobalColors.PunchOut;
                    punch_btn.Text = Resources.REST_END;
                    break;
            }
            this.Text = Resources.USER_AUTH;
            instruction_label.Text = Resources.AUTH_INSTRUCTION;
            id_caption_label.Text = Resources.AUTH_EMAIL;
            password_caption_label.Text = Resources.AUTH_PASSWORD;
        }

        /// <summary>
        /// Reuses instruction_label in RoyalBlue for progress text. Update repaints at once,
        /// because the PunchSystem call that follows runs on the UI thread and would otherwise
        /// delay the repaint until it returns.
        /// </summary>
        private void ShowMessage(string text)
        {
            error_label.Visible = false;
            instruction_label.Visible = true;

            instruction_label.SuspendLayout();
            instruction_label.ForeColor = System.Drawing.Color.RoyalBlue;
            instruction_label.Text = text;
            instruction_label.ResumeLayout();

            this.Update();
        }

        /// <summary>
        /// error_label sits at the same position as instruction_label, so the two labels are
        /// swapped rather than stacked.
        /// </summary>
        private void ShowError(string text)
        {
            SEPlayer.PlayNo();
            instruction_label.Visible = false;
            error_label.Visible = true;
            error_label.Text = text;
        }

        private void HideInputs()
        {
            instruction_label.Visible = false;
            id_input.Visible = false;
            id_caption_label.Visible = false;
            pass_input.Visible = false;
            password_caption_label.Visible = false;
        }

        /// <summary>
        /// Plays the success sound, moves this form to point (2000, 2000), shows the result form
        /// with the message and then closes this form.
        /// </summary>
        private void ToCompletedState(string text)
        {
            SEPlayer.PlayYes();

            Location = new System.Drawing.Point(2000, 2000);

            ShowResult(text);

            Close();
        }

        /// <summary>
        /// Sets DialogResult to No at once; close_timer then closes the form after its 1500 ms
        /// interval, so the error text stays visible until then.
        /// </summary>
        private void ExitWithError()
        {
            DialogResult = DialogResult.No;
            close_timer.Enabled = true;
        }

        /// <summary>
        /// Rest start and rest end reuse the clock-in and clock-out colors but keep their own
        /// titles.
        /// </summary>
        private void ShowResult(string text)
        {
            switch (_type)
            {
                case PunchType.PunchIn:
                    PunchResultForm.Show(text, Resources.PASSWORD_PUNCH_IN, GlobalColors.PunchIn, GlobalColors.PunchInBG);
                    break;
                case PunchType.PunchOut:
                    PunchResultForm.Show(text, Resources.PASSWORD_PUNCH_OUT, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
                    break;
                case PunchType.RestStart:
                    PunchResultForm.Show(text, Resources.PASSWORD_REST_START, GlobalColors.PunchIn, GlobalColors.PunchInBG);
                    break;
                case PunchType.RestEnd:
                    PunchResultForm.Show(text, Resources.PASSWORD_REST_END, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
                    break;
            }
        }

        private void punch_btn_Click(object sender, EventArgs e)
        {
            // The progress message is shown before the _isClosing check, so it also appears on a
            // click that only closes the form.
            ShowMessage(Resources.AUTH_PROCEEDING);

            if (_isClosing)
            {
                Close();
                return;
            }

            switch (_type)
            {
                case PunchType.PunchIn: PunchIn(); break;
                case PunchType.PunchOut: PunchOut(); break;
                case PunchType.RestStart: RestStart(); break;
                case PunchType.RestEnd: RestEnd();break;
            }
        }

        private void PunchIn(bool force=false)
        {
            PunchingResult res;
            string name;
            // A wrong ID or password comes back as AuthenticationFailed and is shown by
            // PunchResultProc; the form stays open for another try.
            res = PunchSystem.PunchInByPassword(id_input.Text, pass_input.Text, out name, out _id);
            // NoShift means an off-shift clock-in that needs confirmation. It returns early, so
            // PunchResultProc never shows it as an error here.
            if (res == PunchingResult.NoShift)
            {
                if (DialogResult.Yes == YesNoBox.Show(string.Format(Resources.CONFIRM_NONSHIFT_PUNCH, name), Resources.PASSWORD_PUNCH_IN, GlobalColors.PunchIn))
                {
                    ForcePunchIn();
                }
                else
                {
                    // Declining clears the pending punch in PunchSystem before closing, so no
                    // off-shift clock-in is recorded.
                    PunchSystem.CancelPendingPunch();
                    Close();
                }
                return;
            }
            PunchResultProc(res, name);
        }

        private void PunchOut()
        {
            PunchingResult res;
            string name;
            res = PunchSystem.PunchOutByPassword(id_input.Text, pass_input.Text, out name);
            PunchResultProc(res, name);
        }

        private void ForcePunchIn()
        {
            PunchingResult res;
            string name;
            // Uses the _id stored by PunchInByPassword; the ID and password fields are not read
            // again.
            res = PunchSystem.ForcePunchIn(_id, out name);
            PunchResultProc(res, name);
        }

        private void RestStart()
        {
            PunchingResult res;
            string name;
            res = PunchSystem.RestStartByPassword(id_input.Text, pass_input.Text, out name);
            PunchResultProc(res, name);
        }

        private void RestEnd()
        {
            PunchingResult res;
            string name;
            res = PunchSystem.RestEndByPassword(id_input.Text, pass_input.Text, out name);
            PunchResultProc(res, name);
        }

        /// <summary>
        /// Results fall into four groups: Cancelled drops the pending punch and closes; each
        /// success message goes through ToCompletedState; errors the user can correct leave the
        /// form open; Failed also schedules the close. Most messages take the person's name as
        /// format argument {0}.
        /// </summary>
        private void PunchResultProc(PunchingResult result, string name)
        {
            switch (result)
            {
                case PunchingResult.Cancelled:
                    PunchSystem.CancelPendingPunch();
                    Close();
                    break;
                case PunchingResult.PunchInSucceeded:
                    ToCompletedState(string.Format(Resources.COMPLETE_PUNCH_IN, name));
                    break;
                case PunchingResult.NonShiftPunchInSucceeded:
                    ToCompletedState(string.Format(Resources.COMPLETE_NONSHIFT_PUNCH_IN, name));
                    break;
                case PunchingResult.PunchOutSucceeded:
                    ToCompletedState(string.Format(Resources.COMPLETE_PUNCH_OUT, name));
                    break;

                case PunchingResult.RestStartSucceeded:
                    ToCompletedState(string.Format(Resources.COMPLETE_REST_START, name));
                    break;
                case PunchingResult.RestEndSucceeded:
                    ToCompletedState(string.Format(Resources.COMPLETE_REST_END, name));
                    break;
                case PunchingResult.AlreadyPunchedIn:
                    ShowError(string.Format(Resources.ERROR_ALREADY_PUNCHEDIN, name));
                    break;
                case PunchingResult.NotPunchedIn:
                    ShowError(string.Format(Resources.ERROR_NO_PUNCHIN, name));
                    break;
                case PunchingResult.AuthenticationFailed:
                    ShowError(Resources.ERROR_AUTH_FAILED);
                    break;
                case PunchingResult.CannotPunchOutWhileResting:
                    ShowError(string.Format(Resources.ERROR_CANNOT_PUNCHOUT_WHILE_RESTING, name));
                    break;
                case PunchingResult.AlreadyResting:
                    ShowError(string.Format(Resources.ERROR_ALREADY_RESTING, name));
                    break;
                case PunchingResult.NotResting:
                    ShowError(string.Format(Resources.ERROR_NOT_RESTING, name));
                    break;
                case PunchingResult.TooManyRests:
                    ShowError(string.Format(Resources.ERROR_TOO_RESTING, name));
                    break;
                // The only error that closes the form, through ExitWithError.
                case PunchingResult.Failed:
                    ShowError(Resources.ERROR_UNEXPECTED);
                    ExitWithError();
                    break;
                default:
                    // Any result not listed above is formatted into the message itself, so the
                    // enum value's name is shown to the user.
                    ShowError(string.Format(Resources.ERROR_UNEXPECTED_RESPONSE, result));
                    break;
            }
        }

        /// <summary>
        /// Only the form's direct children are registered, which covers every control the designer
        /// adds.
        /// </summary>
        private void InitResizer()
        {
            _resizer = new ControlResizer(this);

            foreach (Control ctrl in Controls)
            {
                _resizer.AddControl(ctrl);
            }
        }

        private void AdjustWindowSize()
        {
            Screen screen = Screen.FromControl(this);

            // The factor makes the form 65% of the screen height and keeps its aspect ratio.
            // Example: screen height 1080 and form size 823 x 400 give scale = 702 / 400 = 1.755,
            // so the new size is 1444 x 702 after truncation.
            float scale = screen.Bounds.Height * 0.65f / Height;

            Size newsize = new Size((int)(Width * scale), (int)(Height * scale));
            Size = newsize;

            // Centers the form on the screen that holds it. Continuing the example on a 1920 x
            // 1080 screen at the origin: x = (1920 - 1444) / 2 = 238 and y = (1080 - 702) / 2 =
            // 189.
            int x = screen.Bounds.Left + (screen.Bounds.Width - newsize.Width) / 2;
            int y = screen.Bounds.Top + (screen.Bounds.Height - newsize.Height) / 2;

            Location = new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// close_timer is enabled only by ExitWithError, so this tick handler closes the form only
        /// after a Failed result.
        /// </summary>
        private void close_timer_Tick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
