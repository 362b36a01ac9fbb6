using System.Drawing;
using System.Windows.Forms;

namespace FelicaTest {
    /// <summary>
    /// 起動時のログイン画面。保存済みの永続トークンがあればそれで再ログインする。
    /// </summary>
    public sealed class AuthStartupForm : Form {
        private const string TokenKey = "permanent_token";
        private readonly Font bodyFont = new Font("Meiryo", 14.0f);
        private readonly Font titleFont = new Font("Meiryo", 18.0f, FontStyle.Bold);
        private readonly TextBox companyCode = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox branchCode = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox mail = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox password = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly CheckBox permanent = new CheckBox { Text = "ログインしたままにする", Dock = DockStyle.Fill, AutoSize = true };
        private readonly Label message = new Label { Dock = DockStyle.Fill, ForeColor = GlobalColors.CardRed, TextAlign = ContentAlignment.MiddleCenter };

        public AuthStartupForm() {
            Text = "ログイン";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            BackColor = Color.White;
            Font = bodyFont;
            ClientSize = new Size(640, 420);

            TableLayoutPanel root = new TableLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(12), ColumnCount = 2, RowCount = 8 };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200.0f));
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            for (int row = 0; row < root.RowCount; row++) {
                root.RowStyles.Add(row == 6 ? new RowStyle(SizeType.Percent, 100.0f) : new RowStyle(SizeType.AutoSize));
            }
            root.Controls.Add(new Label {
                Text = Text,
                Font = titleFont,
                BackColor = GlobalColors.PunchIn,
                ForeColor = Color.White,
                Dock = DockStyle.Fill,
                Height = 60,
                TextAlign = ContentAlignment.MiddleCenter
            }, 0, 0);
            root.SetColumnSpan(root.Controls[0], 2);
            AddField(root, 1, "会社コード", companyCode);
            AddField(root, 2, "店舗コード", branchCode);
            AddField(root, 3, "メールアドレス", mail);
            AddField(root, 4, "パスワード", password);
            root.Controls.Add(permanent, 1, 5);
            root.Controls.Add(message, 0, 6);
            root.SetColumnSpan(message, 2);
            Button login = new Button {
                Text = "ログイン",
                Font = titleFont,
                Height = 60,
                Dock = DockStyle.Fill,
                FlatStyle = FlatStyle.Flat,
                BackColor = GlobalColors.ButtonYellow,
                ForeColor = Color.White,
                UseVisualStyleBackColor = false
            };
            login.Click += (sender, args) => Login();
            root.Controls.Add(login, 0, 7);
            root.SetColumnSpan(login, 2);
            AcceptButton = login;
            Controls.Add(root);
            Shown += (sender, args) => LoginByPermanentToken();
        }

        private static void AddField(TableLayoutPanel root, int row, string caption, TextBox input) {
            root.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, row);
            root.Controls.Add(input, 1, row);
        }

        /// <summary>
        /// 保存済みのトークンで再ログインする。失敗したらトークンを忘れて入力欄を使わせる。
        /// </summary>
        private void LoginByPermanentToken() {
            string token, newToken;
            if (!PersistentKVS.TryGetString(TokenKey, out token) || token == null) {
                return;
            }
            if (PunchSystem.LaunchByPermanentToken(token, out newToken) != LaunchResult.Success) {
                ForgetToken();
                return;
            }
            PersistentKVS.SetString(TokenKey, newToken);
            StartKiosk();
        }

        private void Login() {
            LaunchResult result;
            if (permanent.Checked) {
                string newToken;
                result = PunchSystem.LaunchPermanent(companyCode.Text, branchCode.Text, mail.Text, password.Text, out newToken);
                if (result == LaunchResult.Success && newToken != null) {
                    PersistentKVS.SetString(TokenKey, newToken);
                }
            } else {
                result = PunchSystem.Launch(companyCode.Text, branchCode.Text, mail.Text, password.Text);
            }
            switch (result) {
                case LaunchResult.Success:
                    message.Text = "";
                    StartKiosk();
                    break;
                case LaunchResult.NotRegistered:
                    message.Text = "会社コードまたは店舗コードが登録されていません。";
                    break;
                case LaunchResult.AuthenticationFailed:
                    message.Text = "メールアドレスまたはパスワードが正しくありません。";
                    break;
                case LaunchResult.TokenInvalid:
                    message.Text = "ログイン情報が無効です。もう一度ログインしてください。";
                    break;
                default:
                    message.Text = "ログインに失敗しました。";
                    break;
            }
        }

        /// <summary>
        /// アップデートを確認し、打刻画面を開く。店舗変更や致命的なエラー(No)ならログイン画面に戻り、それ以外は終了する。
        /// </summary>
        private void StartKiosk() {
            if (UpdatePresenter.ExecUpdateCheck()) {
                Close();
                return;
            }
            Hide();
            DialogResult result;
            using (Form1 form = new Form1()) {
                result = form.ShowDialog();
            }
            PunchSystem.CleanUp();
            if (result != DialogResult.No) {
                Close();
                return;
            }
            ForgetToken();
            password.Text = "";
            Show();
        }

        private static void ForgetToken() {
            PersistentKVS.RemoveKey(TokenKey);
            PersistentKVS.Save();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                bodyFont.Dispose();
                titleFont.Dispose();
            }
        }
    }
}
