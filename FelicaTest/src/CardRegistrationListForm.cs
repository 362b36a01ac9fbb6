using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FelicaTest.Properties;

namespace FelicaTest {
    /// <summary>
    /// カード登録する従業員を選ぶ一覧。選んだ従業員のパスワード認証へ進む。
    /// </summary>
    public sealed class CardRegistrationListForm : Form {
        private readonly Font bodyFont = new Font("Meiryo", 14.0f);
        private readonly Font buttonFont = new Font("Meiryo", 16.0f, FontStyle.Bold);
        private readonly ListView list;

        public CardRegistrationListForm(IEnumerable<RegistrationEmployeeData> employees) {
            Text = Resources.CARD_REGISTRATION;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            BackColor = Color.White;
            Font = bodyFont;
            ClientSize = new Size(680, 560);

            list = new ListView {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                Activation = ItemActivation.OneClick
            };
            list.Columns.Add(Resources.NAME, 400);
            list.Columns.Add(Resources.REGISTRATION_STATUS, 240);
            foreach (RegistrationEmployeeData employee in employees) {
                list.Items.Add(new ListViewItem(new[] {
                    employee.Name, employee.IsRegistered ? Resources.REGISTERED : Resources.NOT_REGISTERED
                }) { Tag = employee });
            }
            list.ItemActivate += (sender, args) => OpenAuthForm((RegistrationEmployeeData)list.SelectedItems[0].Tag);

            Button close = new Button {
                Text = Resources.CLOSE,
                Font = buttonFont,
                Height = 64,
                Dock = DockStyle.Bottom,
                FlatStyle = FlatStyle.Flat,
                BackColor = GlobalColors.ButtonYellow,
                ForeColor = Color.White,
                UseVisualStyleBackColor = false,
                DialogResult = DialogResult.Cancel
            };
            CancelButton = close;
            Controls.Add(list);
            Controls.Add(close);
        }

        /// <summary>
        /// 認証フォームの No はこの一覧も No で終わらせ、登録が済めば閉じる。それ以外は一覧に戻る。
        /// </summary>
        private void OpenAuthForm(RegistrationEmployeeData employee) {
            using (CardRegisterAuthForm form = new CardRegisterAuthForm(employee.EmployeeID, employee.Name, employee.IsRegistered)) {
                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.No || result == DialogResult.Yes) {
                    DialogResult = result;
                    Close();
                }
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                bodyFont.Dispose();
                buttonFont.Dispose();
            }
        }
    }
}
