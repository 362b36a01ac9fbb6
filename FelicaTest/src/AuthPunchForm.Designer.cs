namespace FelicaTest
{
    partial class AuthPunchForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthPunchForm));
            this.id_input = new System.Windows.Forms.TextBox();
            this.pass_input = new System.Windows.Forms.TextBox();
            this.punch_btn = new System.Windows.Forms.Button();
            this.caption_label = new System.Windows.Forms.Label();
            this.id_caption_label = new System.Windows.Forms.Label();
            this.password_caption_label = new System.Windows.Forms.Label();
            this.instruction_label = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.close_timer = new System.Windows.Forms.Timer(this.components);
            this.message_label = new System.Windows.Forms.Label();
            this.error_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // id_input
            // 
            this.id_input.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.id_input.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.id_input.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.id_input.Location = new System.Drawing.Point(254, 159);
            this.id_input.Name = "id_input";
            this.id_input.Size = new System.Drawing.Size(491, 31);
            this.id_input.TabIndex = 0;
            // 
            // pass_input
            // 
            this.pass_input.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pass_input.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pass_input.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.pass_input.Location = new System.Drawing.Point(254, 207);
            this.pass_input.Name = "pass_input";
            this.pass_input.PasswordChar = '●';
            this.pass_input.Size = new System.Drawing.Size(491, 31);
            this.pass_input.TabIndex = 1;
            // 
            // punch_btn
            // 
            this.punch_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.punch_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.punch_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.punch_btn.Font = new System.Drawing.Font("メイリオ", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.punch_btn.ForeColor = System.Drawing.SystemColors.Window;
            this.punch_btn.Location = new System.Drawing.Point(234, 275);
            this.punch_btn.Name = "punch_btn";
            this.punch_btn.Size = new System.Drawing.Size(336, 51);
            this.punch_btn.TabIndex = 4;
            this.punch_btn.Text = "出勤";
            this.punch_btn.UseVisualStyleBackColor = false;
            this.punch_btn.Click += new System.EventHandler(this.punch_btn_Click);
            // 
            // caption_label
            // 
            this.caption_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caption_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(186)))), ((int)(((byte)(157)))));
            this.caption_label.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.caption_label.ForeColor = System.Drawing.SystemColors.Window;
            this.caption_label.Location = new System.Drawing.Point(12, 9);
            this.caption_label.Name = "caption_label";
            this.caption_label.Size = new System.Drawing.Size(783, 63);
            this.caption_label.TabIndex = 3;
            this.caption_label.Text = "パスワード出勤";
            this.caption_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // id_caption_label
            // 
            this.id_caption_label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.id_caption_label.AutoSize = true;
            this.id_caption_label.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.id_caption_label.Location = new System.Drawing.Point(58, 162);
            this.id_caption_label.Name = "id_caption_label";
            this.id_caption_label.Size = new System.Drawing.Size(179, 24);
            this.id_caption_label.TabIndex = 5;
            this.id_caption_label.Text = "メールアドレス/社員ID";
            // 
            // password_caption_label
            // 
            this.password_caption_label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.password_caption_label.AutoSize = true;
            this.password_caption_label.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.password_caption_label.Location = new System.Drawing.Point(58, 210);
            this.password_caption_label.Name = "password_caption_label";
            this.password_caption_label.Size = new System.Drawing.Size(90, 24);
            this.password_caption_label.TabIndex = 6;
            this.password_caption_label.Text = "パスワード";
            // 
            // instruction_label
            // 
            this.instruction_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.instruction_label.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.instruction_label.Location = new System.Drawing.Point(12, 98);
            this.instruction_label.Name = "instruction_label";
            this.instruction_label.Size = new System.Drawing.Size(783, 45);
            this.instruction_label.TabIndex = 7;
            this.instruction_label.Text = "「メールアドレス/社員ID」と「パスワード」を入力してください。";
            this.instruction_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            // 
            // close_timer
            // 
            this.close_timer.Interval = 1500;
            this.close_timer.Tick += new System.EventHandler(this.close_timer_Tick);
            // 
            // message_label
            // 
            this.message_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.message_label.Font = new System.Drawing.Font("メイリオ", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.message_label.Location = new System.Drawing.Point(13, 143);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(782, 91);
            this.message_label.TabIndex = 8;
            this.message_label.Text = "テスト 君さんの出勤が完了しました";
            this.message_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.message_label.Visible = false;
            // 
            // error_label
            // 
            this.error_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.error_label.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.error_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
            this.error_label.Location = new System.Drawing.Point(12, 98);
            this.error_label.Name = "error_label";
            this.error_label.Size = new System.Drawing.Size(783, 45);
            this.error_label.TabIndex = 9;
            this.error_label.Text = "「メールアドレス/社員ID」と「パスワード」を入力してください。";
            this.error_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.error_label.Visible = false;
            // 
            // AuthPunchForm
            // 
            this.AcceptButton = this.punch_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(807, 368);
            this.Controls.Add(this.instruction_label);
            this.Controls.Add(this.password_caption_label);
            this.Controls.Add(this.id_caption_label);
            this.Controls.Add(this.punch_btn);
            this.Controls.Add(this.caption_label);
            this.Controls.Add(this.pass_input);
            this.Controls.Add(this.id_input);
            this.Controls.Add(this.message_label);
            this.Controls.Add(this.error_label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthPunchForm";
            this.Text = "ユーザー認証";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AuthForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox id_input;
        private System.Windows.Forms.TextBox pass_input;
        private System.Windows.Forms.Button punch_btn;
        private System.Windows.Forms.Label caption_label;
        private System.Windows.Forms.Label id_caption_label;
        private System.Windows.Forms.Label password_caption_label;
        private System.Windows.Forms.Label instruction_label;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer close_timer;
        private System.Windows.Forms.Label message_label;
        private System.Windows.Forms.Label error_label;
    }
}
