namespace FelicaTest
{
    partial class CardRegisterAuthForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox pass_input;
        private System.Windows.Forms.Button auth_btn;
        private System.Windows.Forms.Label caption_label;
        private System.Windows.Forms.Label pass_label;
        private System.Windows.Forms.Label instruction_label;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardRegisterAuthForm));
            this.pass_input = new System.Windows.Forms.TextBox();
            this.auth_btn = new System.Windows.Forms.Button();
            this.caption_label = new System.Windows.Forms.Label();
            this.pass_label = new System.Windows.Forms.Label();
            this.instruction_label = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.close_timer = new System.Windows.Forms.Timer(this.components);
            this.error_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pass_input
            // 
            this.pass_input.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pass_input.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pass_input.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.pass_input.Location = new System.Drawing.Point(259, 169);
            this.pass_input.Name = "pass_input";
            this.pass_input.PasswordChar = '●';
            this.pass_input.Size = new System.Drawing.Size(491, 31);
            this.pass_input.TabIndex = 1;
            // 
            // auth_btn
            // 
            this.auth_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.auth_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.auth_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.auth_btn.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.auth_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.auth_btn.Location = new System.Drawing.Point(230, 241);
            this.auth_btn.Name = "auth_btn";
            this.auth_btn.Size = new System.Drawing.Size(336, 51);
            this.auth_btn.TabIndex = 4;
            this.auth_btn.Text = "認証";
            this.auth_btn.UseVisualStyleBackColor = false;
            this.auth_btn.Click += new System.EventHandler(this.auth_btn_Click);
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
            this.caption_label.Size = new System.Drawing.Size(783, 63);
            this.caption_label.TabIndex = 3;
            this.caption_label.Text = "パスワード認証";
            this.caption_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pass_label
            // 
            this.pass_label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pass_label.AutoSize = true;
            this.pass_label.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pass_label.Location = new System.Drawing.Point(63, 172);
            this.pass_label.Name = "pass_label";
            this.pass_label.Size = new System.Drawing.Size(90, 24);
            this.pass_label.TabIndex = 6;
            this.pass_label.Text = "パスワード";
            // 
            // instruction_label
            // 
            this.instruction_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.instruction_label.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.instruction_label.Location = new System.Drawing.Point(12, 91);
            this.instruction_label.Name = "instruction_label";
            this.instruction_label.Size = new System.Drawing.Size(783, 53);
            this.instruction_label.TabIndex = 7;
            this.instruction_label.Text = "テストさんの「パスワード」を入力してください。";
            this.instruction_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            // 
            // close_timer
            // 
            this.close_timer.Interval = 1500;
            // 
            // error_label
            // 
            this.error_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.error_label.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.error_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.error_label.Location = new System.Drawing.Point(13, 91);
            this.error_label.Name = "error_label";
            this.error_label.Size = new System.Drawing.Size(783, 53);
            this.error_label.TabIndex = 8;
            this.error_label.Text = "テストさんの「パスワード」を入力してください。";
            this.error_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CardRegisterAuthForm
            // 
            this.AcceptButton = this.auth_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(807, 323);
            this.Controls.Add(this.instruction_label);
            this.Controls.Add(this.pass_label);
            this.Controls.Add(this.auth_btn);
            this.Controls.Add(this.caption_label);
            this.Controls.Add(this.pass_input);
            this.Controls.Add(this.error_label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CardRegisterAuthForm";
            this.Text = "ユーザー認証";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CardRegisterAuthForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
