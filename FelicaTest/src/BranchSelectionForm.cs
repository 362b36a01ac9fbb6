/*
 * Shows a modal dialog where an employee picks one of their branches, and returns that branch's
 * Id, or null when they cancel. Select builds the form, shows it owned by the active form and
 * reads selectedBranch. Only a branch button's Click handler sets that field, just before it
 * closes the dialog with OK. The constructor sizes the window from the branch count and the
 * screen. It then stacks a title, a name header, a scrolling list with one button per branch, and
 * a centred cancel footer, and refits the list's children whenever the list resizes or lays out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FelicaTest {
    public sealed class BranchSelectionForm : Form {
        /// <summary>
        /// The form creates these fonts once, and every control that uses them shares them. Dispose
        /// releases them, so they must outlive the controls that reference them.
        /// </summary>
        private readonly Font bodyFont = new Font("Meiryo", 14.0f);
        private readonly Font titleFont = new Font("Meiryo", 18.0f, FontStyle.Bold);
        private readonly Font buttonFont = new Font("Meiryo", 16.0f, FontStyle.Bold);
        /// <summary>
        /// Stays null on cancel, when the window is closed, and when the list is empty.
        /// </summary>
        private int? selectedBranch;

        private BranchSelectionForm(string employeeName, IList<PunchBranch> branches) {
            Text = "打刻する店舗を選択";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Font = bodyFont;
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);

            // The active form at construction time supplies the screen to fit on, plus the icon
            // and TopMost setting to copy. If there is none, the primary screen's working area is
            // used.
            Form owner = ActiveForm;
            Rectangle screen = owner == null ? Screen.PrimaryScreen.WorkingArea : Screen.FromControl(owner).WorkingArea;
            // Height allows 80 pixels per branch, for at most six branches, over a 264 base. It is
            // clamped to 360–680, then to the screen height minus 80 (not under 300). Three
            // branches give 264 + 240 = 504, none gives 360, and ten give 744, capped to 680, with
            // the extra buttons scrolling. Width is 680 unless the screen is narrower than 728.
            int visibleBranches = Math.Min(6, branches.Count);
            int desiredHeight = Math.Min(680, Math.Max(360, 264 + visibleBranches * 80));
            ClientSize = new Size(Math.Min(680, Math.Max(300, screen.Width - 48)), Math.Min(desiredHeight, Math.Max(300, screen.Height - 80)));
            if (owner != null) {
                // Cloning gives this form its own Icon object instead of sharing the owner's.
                Icon = (Icon)owner.Icon.Clone();
                TopMost = owner.TopMost;
            }

            TableLayoutPanel root = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                Padding = new Padding(12),
                ColumnCount = 1,
                RowCount = 4
            };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            // Row 0 is the title, row 1 the name header, row 2 the branch list taking the
            // remaining height, and row 3 the footer. The row indices passed to Controls.Add below
            // refer to these rows.
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 60.0f));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 88.0f));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 84.0f));

            root.Controls.Add(new Label {
                Text = Text,
                Font = titleFont,
                BackColor = GlobalColors.PunchIn,
                ForeColor = Color.White,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                TextAlign = ContentAlignment.MiddleCenter
            }, 0, 0);

            TableLayoutPanel header = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                Padding = new Padding(8),
                ColumnCount = 1,
                RowCount = 2
            };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            header.RowStyles.Add(new RowStyle(SizeType.Percent, 60.0f));
            header.RowStyles.Add(new RowStyle(SizeType.Percent, 40.0f));
            header.Controls.Add(new Label {
                Text = employeeName + " さん",
                Font = buttonFont,
                ForeColor = GlobalColors.PunchIn,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.MiddleCenter
            }, 0, 0);
            header.Controls.Add(new Label {
                Text = "勤務する店舗を選択してください",
                ForeColor = Color.DimGray,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                TextAlign = ContentAlignment.MiddleCenter
            }, 0, 1);
            root.Controls.Add(header, 0, 1);

            FlowLayoutPanel choices = new FlowLayoutPanel {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                WrapContents = false,
                BackColor = Color.White,
                FlowDirection = FlowDirection.TopDown,
                Padding = new Padding(20, 8, 20, 8),
                Margin = Padding.Empty
            };
            foreach (PunchBranch branch in branches) {
                Button button = new Button {
                    Text = branch.Name,
                    Font = buttonFont,
                    Height = 64,
                    Width = 550,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = GlobalColors.ButtonYellow,
                    ForeColor = Color.White,
                    UseVisualStyleBackColor = false,
                    UseMnemonic = false,
                    AutoEllipsis = true,
                    Margin = new Padding(0, 0, 0, 12),
                    Padding = new Padding(16, 8, 16, 8),
                    Cursor = Cursors.Hand,
                    AccessibleName = branch.Name
                };
                button.FlatAppearance.BorderSize = 0;
                button.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 174, 88);
                button.FlatAppearance.MouseDownBackColor = Color.FromArgb(198, 138, 53);
                // Each handler captures its own foreach branch, so the Id stored is the clicked
                // button's branch. Select reads it once ShowDialog returns OK.
                button.Click += (sender, args) => {
                    selectedBranch = branch.Id;
                    DialogResult = DialogResult.OK;
                    Close();
                };
                choices.Controls.Add(button);
            }
            // With no branches, a message label takes the list's place and only Cancel remains, so
            // Select returns null.
            if (branches.Count == 0) {
                choices.Controls.Add(new Label {
                    Text = "打刻できる所属店舗がありません。",
                    Height = 80,
                    ForeColor = Color.DimGray,
                    BackColor = GlobalColors.PunchInBG,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Margin = Padding.Empty,
                    Padding = new Padding(16)
                });
            }
            // Setting child sizes raises Layout on choices again, which would re-enter
            // resizeChoices. The flag makes those nested calls return at once.
            bool sizing = false;
            Action resizeChoices = () => {
                if (sizing) {
                    return;
                }
                sizing = true;
                try {
                    // Children fill the list width minus its 20+20 padding and room for a vertical
                    // scrollbar, never under 180. For example, a 640 client width with a 17-pixel
                    // scrollbar gives 640 - 40 - 17 = 583.
                    int width = Math.Max(180, choices.ClientSize.Width - choices.Padding.Horizontal - SystemInformation.VerticalScrollBarWidth);
                    foreach (Control control in choices.Controls) {
                        control.Width = width;
                        if (control is Button) {
                            // Buttons grow to fit wrapped names. Text is measured at the width
                            // minus the button's 16+16 horizontal padding, and NoPrefix matches
                            // UseMnemonic = false so '&' counts literally. The result gets 24
                            // added and is never under 64. Labels keep their height.
                            Size textSize = TextRenderer.MeasureText(control.Text, control.Font, new Size(width - 32, int.MaxValue), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
                            control.Height = Math.Max(64, textSize.Height + 24);
                        }
                    }
                } finally {
                    sizing = false;
                }
            };
            choices.SizeChanged += (sender, args) => resizeChoices();
            choices.Layout += (sender, args) => resizeChoices();
            root.Controls.Add(choices, 0, 2);

            TableLayoutPanel footer = new TableLayoutPanel {
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                ColumnCount = 3
            };
            // Two equal percentage columns around a fixed 240 column keep the cancel button
            // centred at that width.
            footer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            footer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 240.0f));
            footer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            Button cancel = new Button {
                Text = "キャンセル",
                Font = buttonFont,
                Height = 54,
                Dock = DockStyle.Fill,
                Margin = new Padding(0, 14, 0, 14),
                DialogResult = DialogResult.Cancel,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.White,
                ForeColor = Color.DimGray,
                UseVisualStyleBackColor = false,
                Cursor = Cursors.Hand
            };
            cancel.FlatAppearance.BorderColor = GlobalColors.ToggleNotSelected;
            cancel.FlatAppearance.BorderSize = 1;
            cancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(245, 247, 249);
            footer.Controls.Add(cancel, 1, 0);
            root.Controls.Add(footer, 0, 3);
            // Lets Esc close the dialog with DialogResult.Cancel.
            CancelButton = cancel;
            Controls.Add(root);
        }

        /// <summary>
        /// Base disposal runs first, so the child controls using the fonts are released before the
        /// fonts are.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                bodyFont.Dispose();
                titleFont.Dispose();
                buttonFont.Dispose();
            }
        }

        /// <summary>
        /// The form is disposed on return. selectedBranch is read inside the using block, and only
        /// when the result is OK.
        /// </summary>
        public static int? Select(string employeeName, IList<PunchBranch> branches) {
            using (BranchSelectionForm form = new BranchSelectionForm(employeeName, branches)) {
                return form.ShowDialog(ActiveForm) == DialogResult.OK ? form.selectedBranch : null;
            }
        }
    }
}
