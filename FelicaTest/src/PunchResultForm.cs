using System;
using System.Drawing;
using System.Windows.Forms;

namespace FelicaTest
{
    /// <summary>
    /// 打刻結果を表示し、一定時間で自動的に閉じるダイアログ
    /// </summary>
    public class PunchResultForm : Form
    {
        private ControlResizer _resizer;

        #region 自動生成
        private System.Windows.Forms.Label message_label;
        private System.Windows.Forms.Label caption_label;
        private System.Windows.Forms.Timer close_timer;
        private System.ComponentModel.IContainer components;
        #endregion 自動生成 ここまで

        public PunchResultForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ダイヤログが開く直前に呼ばれる
        /// </summary>
        private void PunchResultForm_Load(object sender, EventArgs e)
        {
            InitResizer();
            AdjustWindowSize();
            close_timer.Start();
        }

        /// <summary>
        /// ウィンドウのリサイザーの初期化
        /// </summary>
        private void InitResizer()
        {
            _resizer = new ControlResizer(this);
            foreach (Control control in Controls) {
                _resizer.AddControl(control);
            }
        }

        /// <summary>
        /// ウィンドウとパーツの大きさを調節する
        /// </summary>
        private void AdjustWindowSize()
        {
            float ratio = Screen.FromControl(this).Bounds.Height * 0.4f / Height;
            Size newSize = new Size((int)(Width * ratio), (int)(Height * ratio));
            Size = newSize;
            int ltx = Screen.FromControl(this).Bounds.Left + (Screen.FromControl(this).Bounds.Width - newSize.Width) / 2;
            int lty = Screen.FromControl(this).Bounds.Top + (Screen.FromControl(this).Bounds.Height - newSize.Height) / 2;
            Location = new Point(ltx, lty);
        }

        /// <summary>
        /// 表示時間が過ぎたら閉じる
        /// </summary>
        private void close_timer_Tick(object sender, EventArgs e)
        {
            close_timer.Stop();
            Close();
        }

        /// <summary>
        /// 打刻結果を表示する。閉じるまで戻らない。
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="foreColor">キャプションの背景とメッセージの色</param>
        /// <param name="backColor">背景色</param>
        public static DialogResult Show(string text, string caption, Color foreColor, Color backColor)
        {
            using (PunchResultForm form = new PunchResultForm()) {
                form.message_label.Text = text;
                form.caption_label.Text = caption;
                form.message_label.ForeColor = foreColor;
                form.caption_label.BackColor = foreColor;
                form.BackColor = backColor;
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
            this.components = new System.ComponentModel.Container();
            this.message_label = new System.Windows.Forms.Label();
            this.caption_label = new System.Windows.Forms.Label();
            this.close_timer = new System.Windows.Forms.Timer(this.components);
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
            this.message_label.Size = new System.Drawing.Size(583, 140);
            this.message_label.TabIndex = 0;
            this.message_label.Text = "テストさんの出勤が完了しました";
            this.message_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.caption_label.TabIndex = 1;
            this.caption_label.Text = "カード出勤";
            this.caption_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // close_timer
            // 
            this.close_timer.Interval = 2000;
            this.close_timer.Tick += new System.EventHandler(this.close_timer_Tick);
            // 
            // PunchResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(607, 244);
            this.Controls.Add(this.caption_label);
            this.Controls.Add(this.message_label);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PunchResultForm";
            this.ShowInTaskbar = false;
            this.Text = "ARROW";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PunchResultForm_Load);
            this.ResumeLayout(false);

        }
        #endregion イベント名ドリブン
    }
}
