/*
 * Modal yes/no dialog. Show fills in the message and caption, tints them with the given colour,
 * and returns Yes or No from the buttons; closing the window any other way returns Cancel. On
 * Load, it sets the window title and button texts from resources and registers the form's
 * top-level controls with a ControlResizer. It then scales the window to 40% of its screen's
 * height and centres it.
 */
using FelicaTest.Properties;
using System;
using System.Windows.Forms;

namespace FelicaTest
{
    /// <summary>
    /// YesかNoを問うダイアログ
    /// </summary>
    public class YesNoBox : Form
    {
        private ControlResizer _resizer;

        #region 自動生成
        private System.Windows.Forms.Label message_label;
        private System.Windows.Forms.Button yes_btn;
        private System.Windows.Forms.Button no_btn;
        private System.Windows.Forms.Label caption_label;
        private System.ComponentModel.IContainer components;
        #endregion 自動生成 ここまで

        /// <summary>
        /// インスタンスが作られる時に呼ばれる
        /// </summary>
        public YesNoBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ダイヤログが開く直前に呼ばれる
        /// </summary>
        private void YesNoBox_Load(object sender, EventArgs e)
        {
            // Registration happens while the form still has its designer size, before
            // AdjustWindowSize changes it.
            UpdateUIText();
            InitResizer();
            AdjustWindowSize();
        }

        /// <summary>
        /// ダイヤログに表示される文言を更新する
        /// </summary>
        private void UpdateUIText()
        {
            Text = Resources.CONFIRM;
            yes_btn.Text = Resources.YES_TEXT;
            no_btn.Text = Resources.NO_TEXT;
        }

        /// <summary>
        /// ウィンドウのリサイザーの初期化
        /// </summary>
        private void InitResizer()
        {
            _resizer = new ControlResizer(this);
            // Only direct children of the form are registered; controls nested in containers are
            // not.
            foreach (Control control in Controls) {
                _resizer.AddControl(control);
            }
        }

        /// <summary>
        /// ウィンドウとパーツの大きさを調節する
        /// </summary>
        private void AdjustWindowSize()
        {
            const float SCREEN_HEIGHT_RATIO = 0.4f;
            // Width and height share one ratio, so the shape is kept. On a 1080-pixel screen the
            // target height is 432, so a form 630 wide and 270 high becomes 1008 × 432.
            float ratio = Screen.FromControl(this).Bounds.Height * SCREEN_HEIGHT_RATIO / Height;
            System.Drawing.Size newSize = new System.Drawing.Size((int)(Width * ratio), (int)(Height * ratio));
            Size = newSize;
            // Centres on the full screen bounds, not the working area, so a taskbar is not taken
            // into account.
            int ltx = Screen.FromControl(this).Bounds.Left + (Screen.FromControl(this).Bounds.Width - newSize.Width) / 2;
            int lty = Screen.FromControl(this).Bounds.Top + (Screen.FromControl(this).Bounds.Height - newSize.Height) / 2;
            Location = new System.Drawing.Point(ltx, lty);
        }

        /// <summary>
        /// Yesボタンが押された時の処理
        /// </summary>
        private void yes_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Noボタンが押された時の処理
        /// </summary>
        private void no_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// YesNoBoxを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="color">色</param>
        /// <returns>はいが選択された場合はDialogResult.Yes　いいえが選択された場合はDialogResult.No</returns>
        public static DialogResult Show(string message, string caption, System.Drawing.Color color)
        {
            // Load runs inside ShowDialog and sets the window title to Resources.CONFIRM, so the
            // caption argument appears only in the caption label. The colour is used for the
            // message text and the caption background.
            using (YesNoBox form = new YesNoBox()) {
                form.message_label.Text = message;
                form.caption_label.Text = caption;
                form.message_label.ForeColor = color;
                form.caption_label.BackColor = color;
                return form.ShowDialog();
            }
        }

        #region イベント名ドリブン
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YesNoBox));
            this.message_label = new System.Windows.Forms.Label();
            this.yes_btn = new System.Windows.Forms.Button();
            this.no_btn = new System.Windows.Forms.Button();
            this.caption_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // message_label
            // 
            this.message_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.message_label.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.message_label.Location = new System.Drawing.Point(13, 80);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(583, 92);
            this.message_label.TabIndex = 0;
            this.message_label.Text = "テストさんのシフト外出勤を行ってもよろしいですか？";
            this.message_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // yes_btn
            // 
            this.yes_btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.yes_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.yes_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.yes_btn.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.yes_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.yes_btn.Location = new System.Drawing.Point(78, 188);
            this.yes_btn.Name = "yes_btn";
            this.yes_btn.Size = new System.Drawing.Size(197, 35);
            this.yes_btn.TabIndex = 1;
            this.yes_btn.Text = "はい";
            this.yes_btn.UseVisualStyleBackColor = false;
            this.yes_btn.Click += new System.EventHandler(this.yes_btn_Click);
            // 
            // no_btn
            // 
            this.no_btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.no_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.no_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.no_btn.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.no_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.no_btn.Location = new System.Drawing.Point(325, 188);
            this.no_btn.Name = "no_btn";
            this.no_btn.Size = new System.Drawing.Size(197, 35);
            this.no_btn.TabIndex = 2;
            this.no_btn.Text = "いいえ";
            this.no_btn.UseVisualStyleBackColor = false;
            this.no_btn.Click += new System.EventHandler(this.no_btn_Click);
            // 
            // caption_label
            // 
            this.caption_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caption_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
            this.caption_label.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caption_label.ForeColor = System.Drawing.SystemColors.Window;
            this.caption_label.Location = new System.Drawing.Point(11, 9);
            this.caption_label.Name = "caption_label";
            this.caption_label.Size = new System.Drawing.Size(584, 60);
            this.caption_label.TabIndex = 3;
            this.caption_label.Text = "カード出勤";
            this.caption_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YesNoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(607, 244);
            this.Controls.Add(this.caption_label);
            this.Controls.Add(this.no_btn);
            this.Controls.Add(this.yes_btn);
            this.Controls.Add(this.message_label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YesNoBox";
            this.Text = "確認";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.YesNoBox_Load);
            this.ResumeLayout(false);

        }
        #endregion イベント名ドリブン
    }
}
