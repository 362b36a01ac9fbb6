/*
 * Shows a modal, topmost message dialog with a single OK button. Show builds the form, puts the
 * caller's text into the label, blocks in ShowDialog and disposes the form when it returns. On
 * Load every child control is handed to a ControlResizer, then the window is scaled to a share of
 * the screen height and centred on the screen holding it.
 */
using System;
using System.Windows.Forms;

namespace FelicaTest
{
    public class OKBox : Form
    {
        private ControlResizer _resizer;
        private Label message_label;
        private Button ok_btn;
        private System.ComponentModel.IContainer components;

        public OKBox()
        {
            InitializeComponent();
        }

        private void InitResizer()
        {
            _resizer = new ControlResizer(this);

            foreach (Control c in Controls)
            {
                _resizer.AddControl(c);
            }
        }

        private void AdjustWindowSize()
        {
            var screenBounds = Screen.FromControl(this).Bounds;
            // Scales the window so its height is 40% of the screen height, keeping the aspect
            // ratio. For example, a 1080-pixel screen and a 270-pixel window give a ratio of 1.6,
            // so 270 becomes 432.
            var ratio = screenBounds.Height * 0.4f / Height;
            var newSize = new System.Drawing.Size((int)(Width * ratio), (int)(Height * ratio));
            this.Size = newSize;

            // Centres within the bounds of the screen holding the form, offset by its Left and
            // Top; a 1920-wide screen at Left 0 and a 930-wide window give x = 495.
            var x = screenBounds.Left + (screenBounds.Width - newSize.Width) / 2;
            var y = screenBounds.Top + (screenBounds.Height - newSize.Height) / 2;
            this.Location = new System.Drawing.Point(x, y);
        }

        private void ok_btn_Click(object sender, EventArgs e)
        {
            // ShowDialog returns this value once the form closes.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The controls are registered with the resizer before the window is resized, and both run
        /// on Load, after InitializeComponent has set the design size.
        /// </summary>
        private void OKBox_Load(object sender, EventArgs e)
        {
            InitResizer();
            AdjustWindowSize();
        }

        /// <summary>
        /// Blocks until the dialog closes. OK comes only from the button; closing from the title
        /// bar returns Cancel.
        /// </summary>
        public static DialogResult Show(string message)
        {
            using (var f = new OKBox())
            {
                // Set before ShowDialog, so the label's design-time text is replaced before the
                // dialog appears.
                f.message_label.Text = message;
                return f.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (OKBox));
            this.message_label = new System.Windows.Forms.Label();
            this.ok_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // message_label
            //
            this.message_label.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                       | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
            this.message_label.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.message_label.Location = new System.Drawing.Point(12, 9);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(558, 148);
            this.message_label.TabIndex = 0;
            this.message_label.Text = "新しいバージョンのプログラムがあります。\r\n再起動してプログラムを更新します。";
            this.message_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // ok_btn
            //
            this.ok_btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ok_btn.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (74)))), ((int) (((byte) (166)))),
                ((int) (((byte) (43)))));
            this.ok_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ok_btn.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.ok_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.ok_btn.Location = new System.Drawing.Point(189, 160);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(197, 35);
            this.ok_btn.TabIndex = 1;
            this.ok_btn.Text = "OK";
            this.ok_btn.UseVisualStyleBackColor = false;
            this.ok_btn.Click += new System.EventHandler(this.ok_btn_Click);
            //
            // OKBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(582, 207);
            this.Controls.Add(this.ok_btn);
            this.Controls.Add(this.message_label);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OKBox";
            this.Text = "ARROW";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OKBox_Load);
            this.ResumeLayout(false);
        }
    }
}
