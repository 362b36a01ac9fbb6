/*
 * Asks an employee for a password and, once it is accepted, runs card registration. Load fills the
 * texts from resources, registers the controls with a ControlResizer and scales and centres the
 * window. A click checks the password through PunchSystem.RegisterAuth. On success,
 * OpenRegistrationForm may confirm an overwrite and then shows CardRegistrationForm modally, and
 * that dialog's result becomes this form's result. A declined overwrite restores the form for
 * another try, and password errors keep it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FelicaTest.Properties;

namespace FelicaTest
{
    /// <summary>
    /// カード登録前のパスワード認証
    /// </summary>
    public partial class CardRegisterAuthForm : Form
    {
        /// <summary>従業員ID</summary>
        private readonly int _id;
        /// <summary>従業員名</summary>
        private readonly string _name;
        /// <summary>既にカードが登録されているかどうか</summary>
        private readonly bool _isRegistered;
        /// <summary>UIのリサイズ</summary>
        private ControlResizer _resizer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="employee_id">従業員ID</param>
        /// <param name="name">従業員名</param>
        /// <param name="isRegistered">既にカードが登録されているかどうか</param>
        public CardRegisterAuthForm(int employee_id, string name, bool isRegistered)
        {
            _id = employee_id;
            _name = name;
            _isRegistered = isRegistered;
            InitializeComponent();
        }

        /// <summary>
        /// フォーム表示時に呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardRegisterAuthForm_Load(object sender, EventArgs e)
        {
            // Starts from None, so the result is later set only from the registration dialog or to
            // No on a general failure.
            DialogResult = DialogResult.None;
            UpdateUIText();
            // InitResizer runs before AdjustWindowSize changes Size, so each control is registered
            // with _resizer while it still has its designer size.
            InitResizer();
            AdjustWindowSize();
        }

        /// <summary>
        /// 全てのUIテキストを更新
        /// </summary>
        private void UpdateUIText()
        {
            Text = Resources.USER_AUTH;
            caption_label.Text = Resources.PASSWORD_AUTH;
            instruction_label.Text = string.Format(Resources.AUTH_PASS_INSTRUCTION, _name);
            pass_label.Text = Resources.AUTH_PASSWORD;
            auth_btn.Text = Resources.AUTHENTICATE;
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
            // Keeps the aspect ratio and makes the outer height 45% of the screen: with a
            // 1080-pixel screen and a 360-pixel form, ratio = 486 / 360 = 1.35, so a width of 840
            // becomes 1134.
            var ratio = (screen.Bounds.Height * 0.45f) / Height;
            var newsize = new Size((int)(Width*ratio), (int)(Height*ratio));
            Size = newsize;
            // Centres on the form's own screen, offsets included: on a 1920-wide screen at Left 0,
            // x = (1920 - 1134) / 2 = 393.
            var x = screen.Bounds.Left + (screen.Bounds.Width - newsize.Width) / 2;
            var y = screen.Bounds.Top + (screen.Bounds.Height - newsize.Height) / 2;
            Location = new Point(x, y);
        }

        /// <summary>
        /// メッセージ（青文字表示）
        /// </summary>
        /// <param name="text">表示メッセージ</param>
        private void ShowMessage(string text)
        {
            // Both labels sit at the same spot, so one is hidden whenever the other is shown.
            error_label.Visible = false;
            instruction_label.Visible = true;

            instruction_label.SuspendLayout();
            instruction_label.ForeColor = Color.RoyalBlue;
            instruction_label.Text = text;
            instruction_label.ResumeLayout();

            // Update repaints at once, so the text appears before RegisterAuth blocks the UI
            // thread.
            Update();
        }

        /// <summary>
        /// エラー文表示
        /// </summary>
        /// <param name="text">エラー内容文</param>
        private void ShowError(string text)
        {
            SEPlayer.PlayNo();
            instruction_label.Visible = false;
            error_label.Visible = true;
            error_label.Text = text;
        }

        /// <summary>
        /// [認証] ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void auth_btn_Click(object sender, EventArgs e)
        {
            ShowMessage(Resources.AUTH_PROCEEDING);
            // ユーザー認証
            var result = PunchSystem.RegisterAuth(_id, pass_input.Text);
            switch (result)
            {
                case RegistrationAuthResult.Success:
                    var location = Location;
                    // With its top-left corner at the bottom-right of the virtual screen, the form
                    // lies off every monitor while the dialog is open.
                    Location = new Point(SystemInformation.VirtualScreen.Right, SystemInformation.VirtualScreen.Bottom);  // フォームを見えない場所へ
                    DialogResult = OpenRegistrationForm();
                    // OpenRegistrationForm returns None when the overwrite prompt is not answered
                    // Yes. The form then comes back with its instruction for another try.
                    if (DialogResult == DialogResult.None)
                    {
                        // いいえなら入力画面に戻る
                        Location = location;
                        ShowMessage(string.Format(Resources.AUTH_PASS_INSTRUCTION, _name));
                        break;
                    }
                    // Any other result, such as Yes after registering or No after the dialog
                    // failed, stays as this form's DialogResult.
                    Close();
                    break;
                case RegistrationAuthResult.AuthenticationFailed:
                    ShowError(Resources.ERROR_INCORRECT_PASSWORD);
                    break;
                case RegistrationAuthResult.AuthInfoNotServed:
                    ShowError(Resources.ERROR_NO_PASSWORD);
                    break;
                // A general failure is not retried, and the form closes at once with No.
                case RegistrationAuthResult.Failed:
                    ShowError(Resources.ERROR_UNEXPECTED);
                    DialogResult = DialogResult.No;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// カードレジスターウィンドウを開く。
        /// 既にカードが登録されている場合は上書きの確認メッセージを表示
        /// </summary>
        /// <returns></returns>
        private DialogResult OpenRegistrationForm()
        {
            // The prompt appears only when a card is already registered. Any answer but Yes
            // returns None without opening the dialog.
            if (_isRegistered)
            {
                // 既にカードが登録されている時
                if (DialogResult.Yes !=
                    YesNoBox.Show(string.Format(Resources.CONFIRM_CARD_OVERWRITE, _name),
                        Resources.CARD_REGISTRATION,
                        GlobalColors.CardRed))
                {
                    // いいえなら入力画面に戻る
                    return DialogResult.None;
                }
            }
            // はいならRegisterCardフォームを開く
            // Blocks until the registration dialog closes, then hands its result back as this
            // form's result.
            using (var form = new CardRegistrationForm(_id, _name))
            {
                // ShowDialog does not dispose a modal form, so the using block disposes it after
                // its result is read.
                return form.ShowDialog();
            }
        }
    }
}
