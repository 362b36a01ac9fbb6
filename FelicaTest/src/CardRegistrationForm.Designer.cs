namespace FelicaTest
{
    partial class CardRegistrationForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label caption_label;
        private System.Windows.Forms.Label instruction_label;
        private System.Windows.Forms.Button register_btn;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer close_timer;
        private System.Windows.Forms.Label error_label;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardRegistrationForm));
            this.caption_label = new System.Windows.Forms.Label();
            this.instruction_label = new System.Windows.Forms.Label();
            this.register_btn = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.close_timer = new System.Windows.Forms.Timer(this.components);
            this.error_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // caption_label
            // 
            this.caption_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caption_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(121)))), ((int)(((byte)(114)))));
            this.caption_label.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caption_label.ForeColor = System.Drawing.SystemColors.Window;
            this.caption_label.Location = new System.Drawing.Point(12, 9);
            this.caption_label.Name = "caption_label";
            this.caption_label.Size = new System.Drawing.Size(712, 63);
            this.caption_label.TabIndex = 0;
            this.caption_label.Text = "テスト 様のカード登録";
            this.caption_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // instruction_label
            // 
            this.instruction_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.instruction_label.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.instruction_label.Location = new System.Drawing.Point(12, 136);
            this.instruction_label.Name = "instruction_label";
            this.instruction_label.Size = new System.Drawing.Size(712, 47);
            this.instruction_label.TabIndex = 1;
            this.instruction_label.Text = "カードをかざして「登録」ボタンを押してください";
            this.instruction_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // register_btn
            // 
            this.register_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.register_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.register_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.register_btn.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.register_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.register_btn.Location = new System.Drawing.Point(239, 218);
            this.register_btn.Name = "register_btn";
            this.register_btn.Size = new System.Drawing.Size(272, 51);
            this.register_btn.TabIndex = 2;
            this.register_btn.Text = "登録";
            this.register_btn.UseVisualStyleBackColor = false;
            this.register_btn.Click += new System.EventHandler(this.register_btn_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // close_timer
            // 
            this.close_timer.Interval = 1500;
            this.close_timer.Tick += new System.EventHandler(this.close_timer_Tick);
            // 
            // error_label
            // 
            this.error_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.error_label.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.error_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.error_label.Location = new System.Drawing.Point(12, 136);
            this.error_label.Name = "error_label";
            this.error_label.Size = new System.Drawing.Size(712, 47);
            this.error_label.TabIndex = 3;
            this.error_label.Text = "カードをかざして「登録」ボタンを押してください";
            this.error_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.error_label.Visible = false;
            // 
            // CardRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(736, 323);
            this.Controls.Add(this.register_btn);
            this.Controls.Add(this.instruction_label);
            this.Controls.Add(this.caption_label);
            this.Controls.Add(this.error_label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CardRegistrationForm";
            this.Text = "カードスキャン";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CardRegistrationForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
