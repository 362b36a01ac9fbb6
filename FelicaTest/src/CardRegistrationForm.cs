/*
 * Reads a card's IDm and registers it for one employee through PunchSystem.RegisterCard, reporting
 * progress in two overlapping labels. After a successful registration the button turns into a
 * close button: isClosing is set, and the next click returns Yes. Each error shows error_label and
 * restarts timer1, whose single tick 1500 ms later brings the instruction back. A general failure
 * also starts close_timer, which closes the dialog with No. CardRegisterAuthForm then closes with
 * that same result.
 */
using System;
using System.Drawing;
using FelicaTest.Properties;
using System.Windows.Forms;

namespace FelicaTest
{
    public partial class CardRegistrationForm : Form
    {
        /// <summary>従業員ID</summary>
        private int _employeeId;
        /// <summary>従業員名</summary>
        private string _name;
        /// <summary>終了中フラグ</summary>
        private bool isClosing;
        /// <summary>UIのリサイズ</summary>
        private ControlResizer _resizer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="name"></param>
        public CardRegistrationForm(int employeeId, string name)
        {
            _employeeId = employeeId;
            _name = name;
            InitializeComponent();
        }

        private void register_btn_Click(object sender, EventArgs e)
        {
            // isClosing is set only after a successful registration. Because the form is shown
            // with ShowDialog, setting Yes ends the dialog.
            if (isClosing)
            {
                DialogResult = DialogResult.Yes;
                Close();
                return;
            }
            // Update inside ShowMessage paints this text before ReadIDm blocks the UI thread.
            ShowMessage(Resources.READING_CARD);

            try
            {
                // カード番号を読む
                string idm = CardUtil.ReadIDm();
                // カード番号を登録
                var result = PunchSystem.RegisterCard(_employeeId, idm);
                switch (result)
                {
                    case RegistrationResult.Success:
                        SEPlayer.PlayYes();
                        ShowMessage(Resources.CARD_REGISTRATION_COMPLETED);
                        BackColor = GlobalColors.CardRedBG;
                        register_btn.Text = Resources.CLOSE;
                        isClosing = true;
                        // Stopping timer1 keeps a pending tick from an earlier error from
                        // replacing the completion message with the instruction.
                        timer1.Stop();
                        break;
                    case RegistrationResult.AlreadyUsed:
                        ShowError(Resources.ERROR_CARD_ALREADY_USED);
                        break;
                    case RegistrationResult.Failed:
                        ShowError(Resources.ERROR_UNEXPECTED);
                        // Starts close_timer, whose tick sets No as the result, which closes the
                        // form.
                        ExitWithError();
                        break;
                    default:
                        ShowError(string.Format(Resources.ERROR_UNEXPECTED, result));
                        break;
                }
            }
            catch (FelicaException ex)
            {
                // Only FelicaException is handled here. Each known error code picks its own
                // message, and any other code shows the exception text through ERROR_ARBITRARY.
                switch (ex.Error)
                {
                    case FelicaError.ReadFailed:
                        ShowError(Resources.ERROR_CANNOT_READ_CARD);
                        break;
                    case FelicaError.ReadFailedUnsupportedReader:
                        ShowError(Resources.ERROR_CANNOT_READ_CARD_UNSUPPORTED);
                        break;
                    case FelicaError.ReaderConnectionFailed:
                        ShowError(Resources.ERROR_CANNOT_CONNECT_READER);
                        break;
                    default:
                        ShowError(string.Format(Resources.ERROR_ARBITRARY, ex.Message));
                        break;
                }
            }
        }


        /// <summary>
        /// ユーザーへの指示 
        /// </summary>
        /// <param name="text"></param>
        private void ShowInstruction(string text)
        {
            error_label.Visible = false;
            instruction_label.Visible = true;

            instruction_label.SuspendLayout();
            instruction_label.ForeColor = Color.Black;
            instruction_label.Text = text;
            instruction_label.ResumeLayout();
        }

        /// <summary>
        /// 一般的なメッセージ
        /// </summary>
        /// <param name="text"></param>
        private void ShowMessage(string text)
        {
            error_label.Visible = false;
            instruction_label.Visible = true;

            instruction_label.SuspendLayout();
            instruction_label.ForeColor = Color.RoyalBlue;
            instruction_label.Text = text;
            instruction_label.ResumeLayout();

            Update();
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <param name="text"></param>
        private void ShowError(string text)
        {
            SEPlayer.PlayNo();
            instruction_label.Visible = false;
            error_label.Visible = true;
            error_label.Text = text;
            // Stop then Start restarts the countdown. A new error then stays the full 1500 ms
            // rather than the rest of an earlier error's interval.
            timer1.Stop();
            timer1.Start();
        }

        /// <summary>
        /// エラーを伴う終了
        /// </summary>
        private void ExitWithError()
        {
            // close_timer_Tick fires 1500 ms later, so the error message is visible before the
            // dialog closes.
            close_timer.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // エラーの後、インストラクションに戻る
            ShowInstruction(Resources.CARD_REGISTRATION_INSTRUCTION);

            // With the timer disabled after one tick it runs once per error, and ShowError starts
            // it again.
            timer1.Enabled = false;// タイマー再起動に耐えるためにfalseへ
        }

        private void CardRegistrationForm_Load(object sender, EventArgs e)
        {
            UpdateUIText();
            InitResizer();
            // InitResizer runs before the Size change, so the controls are registered while they
            // still have their designer sizes.
            AdjustWindowSize();
        }

        private void UpdateUIText()
        {
            Text = Resources.CARD_REGISTRATION;
            caption_label.Text = string.Format(Resources.CARD_REGISTRATION_OF, _name);
            instruction_label.Text = Resources.CARD_REGISTRATION_INSTRUCTION;
            register_btn.Text = Resources.REGISTER;
        }
        /// <summary>
        /// UIリサイザーを初期化
        /// </summary>
        private void InitResizer()
        {
            _resizer = new ControlResizer(this);
            foreach (Control ctrl in Controls)
            {
                _resizer.AddControl(ctrl);
            }
        }
        /// <summary>
        /// ウィンドウサイズ調整。
        /// ディスプレイ解像度に応じてウィンドウ・コントロール類をリサイズ
        /// </summary>
        private void AdjustWindowSize()
        {
            var screen = Screen.FromControl(this);
            // Makes the outer height half the screen height: a 1080-pixel screen and a 360-pixel
            // form give ratio 540 / 360 = 1.5, so a width of 760 becomes 1140, centred as in the
            // lines below.
            var ratio = (screen.Bounds.Height * 0.5f) / Height;
            var newsize = new Size((int)(Width * ratio), (int)(Height * ratio));
            Size = newsize;
            var x = screen.Bounds.Left + (screen.Bounds.Width - newsize.Width) / 2;
            var y = screen.Bounds.Top + (screen.Bounds.Height - newsize.Height) / 2;
            Location = new Point(x, y);
        }

        private void close_timer_Tick(object sender, EventArgs e)
        {
            // No ends the ShowDialog call in CardRegisterAuthForm, which keeps No as its own
            // result and closes.
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
