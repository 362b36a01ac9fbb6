using System.Drawing;

namespace FelicaTest
{
  partial class Form1
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.instruction_label = new System.Windows.Forms.Label();
      this.time = new System.Windows.Forms.Label();
      this.normal_label = new System.Windows.Forms.Label();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.show_instruction_timer = new System.Windows.Forms.Timer(this.components);
      this.punch_in_label = new System.Windows.Forms.Label();
      this.punch_out_label = new System.Windows.Forms.Label();
      this.close_btn = new System.Windows.Forms.Button();
      this.config_btn = new System.Windows.Forms.Button();
      this.with_card_button = new System.Windows.Forms.Button();
      this.no_card_btn = new System.Windows.Forms.Button();
      this.punch_out_btn = new System.Windows.Forms.Button();
      this.regist_card_btn = new System.Windows.Forms.Button();
      this.punch_in_btn = new System.Windows.Forms.Button();
      this.error_label = new System.Windows.Forms.Label();
      this.rest_start_btn = new System.Windows.Forms.Button();
      this.rest_end_btn = new System.Windows.Forms.Button();
      this.close_timer = new System.Windows.Forms.Timer(this.components);
      this.btn_chinese = new System.Windows.Forms.Button();
      this.btn_english = new System.Windows.Forms.Button();
      this.btn_japanese = new System.Windows.Forms.Button();
      this.btn_logout = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // instruction_label
      // 
      this.instruction_label.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.instruction_label.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.instruction_label.Location = new System.Drawing.Point(109, 180);
      this.instruction_label.Name = "instruction_label";
      this.instruction_label.Size = new System.Drawing.Size(765, 40);
      this.instruction_label.TabIndex = 3;
      this.instruction_label.Text = "カードをタッチしながら「出勤」または「退勤」ボタンをタップしてください";
      this.instruction_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // time
      // 
      this.time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.time.Font = new System.Drawing.Font("メイリオ", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.time.Location = new System.Drawing.Point(12, 114);
      this.time.Name = "time";
      this.time.Size = new System.Drawing.Size(958, 56);
      this.time.TabIndex = 4;
      this.time.Text = "2019/1/13 08:19:12";
      this.time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // normal_label
      // 
      this.normal_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.normal_label.BackColor = System.Drawing.SystemColors.WindowText;
      this.normal_label.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.normal_label.ForeColor = System.Drawing.SystemColors.Window;
      this.normal_label.Location = new System.Drawing.Point(9, 9);
      this.normal_label.Margin = new System.Windows.Forms.Padding(0);
      this.normal_label.Name = "normal_label";
      this.normal_label.Size = new System.Drawing.Size(964, 44);
      this.normal_label.TabIndex = 8;
      this.normal_label.Text = "勤怠システム";
      this.normal_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // show_instruction_timer
      // 
      this.show_instruction_timer.Interval = 1800;
      this.show_instruction_timer.Tick += new System.EventHandler(this.show_instruction_timer_Tick);
      // 
      // punch_in_label
      // 
      this.punch_in_label.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.punch_in_label.Font = new System.Drawing.Font("メイリオ", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.punch_in_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.punch_in_label.Location = new System.Drawing.Point(142, 256);
      this.punch_in_label.Name = "punch_in_label";
      this.punch_in_label.Size = new System.Drawing.Size(320, 53);
      this.punch_in_label.TabIndex = 13;
      this.punch_in_label.Text = "出勤";
      this.punch_in_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.punch_in_label.Click += new System.EventHandler(this.punch_in_btn_Click);
      // 
      // punch_out_label
      // 
      this.punch_out_label.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.punch_out_label.Font = new System.Drawing.Font("メイリオ", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.punch_out_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(177)))), ((int)(((byte)(135)))));
      this.punch_out_label.Location = new System.Drawing.Point(522, 255);
      this.punch_out_label.Name = "punch_out_label";
      this.punch_out_label.Size = new System.Drawing.Size(320, 53);
      this.punch_out_label.TabIndex = 14;
      this.punch_out_label.Text = "退勤";
      this.punch_out_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.punch_out_label.Click += new System.EventHandler(this.punch_out_btn_Click);
      // 
      // close_btn
      // 
      this.close_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.close_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.close_btn.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.close_btn.Location = new System.Drawing.Point(13, 608);
      this.close_btn.Name = "close_btn";
      this.close_btn.Size = new System.Drawing.Size(87, 30);
      this.close_btn.TabIndex = 16;
      this.close_btn.Text = "閉じる";
      this.close_btn.UseVisualStyleBackColor = true;
      this.close_btn.Visible = false;
      this.close_btn.Click += new System.EventHandler(this.close_btn_Click);
      // 
      // config_btn
      // 
      this.config_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.config_btn.BackColor = System.Drawing.Color.Gray;
      this.config_btn.BackgroundImage = global::FelicaTest.Properties.Resources.config;
      this.config_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.config_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.config_btn.ForeColor = System.Drawing.SystemColors.Window;
      this.config_btn.Location = new System.Drawing.Point(12, 636);
      this.config_btn.Name = "config_btn";
      this.config_btn.Size = new System.Drawing.Size(56, 56);
      this.config_btn.TabIndex = 15;
      this.config_btn.UseVisualStyleBackColor = false;
      this.config_btn.Click += new System.EventHandler(this.config_btn_Click);
      // 
      // with_card_button
      // 
      this.with_card_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.with_card_button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.with_card_button.BackgroundImage = global::FelicaTest.Properties.Resources.cardbutton_1;
      this.with_card_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.with_card_button.Cursor = System.Windows.Forms.Cursors.Hand;
      this.with_card_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.with_card_button.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.with_card_button.ForeColor = System.Drawing.Color.White;
      this.with_card_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.with_card_button.Location = new System.Drawing.Point(604, 59);
      this.with_card_button.Name = "with_card_button";
      this.with_card_button.Size = new System.Drawing.Size(170, 44);
      this.with_card_button.TabIndex = 12;
      this.with_card_button.Text = "　　　　カード出勤";
      this.with_card_button.UseVisualStyleBackColor = false;
      this.with_card_button.Click += new System.EventHandler(this.with_card_button_Click);
      // 
      // no_card_btn
      // 
      this.no_card_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.no_card_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
      this.no_card_btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("no_card_btn.BackgroundImage")));
      this.no_card_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.no_card_btn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.no_card_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.no_card_btn.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.no_card_btn.ForeColor = System.Drawing.Color.White;
      this.no_card_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.no_card_btn.Location = new System.Drawing.Point(780, 59);
      this.no_card_btn.Name = "no_card_btn";
      this.no_card_btn.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.no_card_btn.Size = new System.Drawing.Size(190, 44);
      this.no_card_btn.TabIndex = 1;
      this.no_card_btn.Text = "　　　　パスワード出勤  ";
      this.no_card_btn.UseVisualStyleBackColor = false;
      this.no_card_btn.Click += new System.EventHandler(this.no_card_btn_Click);
      // 
      // punch_out_btn
      // 
      this.punch_out_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.punch_out_btn.AutoSize = true;
      this.punch_out_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(177)))), ((int)(((byte)(135)))));
      this.punch_out_btn.BackgroundImage = global::FelicaTest.Properties.Resources.job_end;
      this.punch_out_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.punch_out_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.punch_out_btn.Font = new System.Drawing.Font("メイリオ", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
      this.punch_out_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(177)))), ((int)(((byte)(135)))));
      this.punch_out_btn.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.punch_out_btn.Location = new System.Drawing.Point(512, 245);
      this.punch_out_btn.Margin = new System.Windows.Forms.Padding(0);
      this.punch_out_btn.Name = "punch_out_btn";
      this.punch_out_btn.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.punch_out_btn.Size = new System.Drawing.Size(340, 340);
      this.punch_out_btn.TabIndex = 6;
      this.punch_out_btn.Text = "退勤";
      this.punch_out_btn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.punch_out_btn.UseVisualStyleBackColor = false;
      this.punch_out_btn.Click += new System.EventHandler(this.punch_out_btn_Click);
      // 
      // regist_card_btn
      // 
      this.regist_card_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(121)))), ((int)(((byte)(114)))));
      this.regist_card_btn.BackgroundImage = global::FelicaTest.Properties.Resources.cardbutton_1;
      this.regist_card_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.regist_card_btn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.regist_card_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.regist_card_btn.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.regist_card_btn.ForeColor = System.Drawing.Color.White;
      this.regist_card_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.regist_card_btn.Location = new System.Drawing.Point(15, 59);
      this.regist_card_btn.Name = "regist_card_btn";
      this.regist_card_btn.Size = new System.Drawing.Size(170, 44);
      this.regist_card_btn.TabIndex = 2;
      this.regist_card_btn.Text = "　　　　カード登録　";
      this.regist_card_btn.UseVisualStyleBackColor = false;
      this.regist_card_btn.Click += new System.EventHandler(this.regist_card_btn_Click);
      // 
      // punch_in_btn
      // 
      this.punch_in_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.punch_in_btn.AutoSize = true;
      this.punch_in_btn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.punch_in_btn.BackgroundImage = global::FelicaTest.Properties.Resources.job_start;
      this.punch_in_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.punch_in_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.punch_in_btn.Font = new System.Drawing.Font("メイリオ", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
      this.punch_in_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.punch_in_btn.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.punch_in_btn.Location = new System.Drawing.Point(132, 245);
      this.punch_in_btn.Margin = new System.Windows.Forms.Padding(0);
      this.punch_in_btn.Name = "punch_in_btn";
      this.punch_in_btn.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
      this.punch_in_btn.Size = new System.Drawing.Size(340, 340);
      this.punch_in_btn.TabIndex = 1;
      this.punch_in_btn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.punch_in_btn.UseVisualStyleBackColor = false;
      this.punch_in_btn.Click += new System.EventHandler(this.punch_in_btn_Click);
      // 
      // error_label
      // 
      this.error_label.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.error_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(159)))), ((int)(((byte)(71)))));
      this.error_label.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.error_label.ForeColor = System.Drawing.SystemColors.Window;
      this.error_label.Location = new System.Drawing.Point(132, 169);
      this.error_label.Name = "error_label";
      this.error_label.Size = new System.Drawing.Size(720, 62);
      this.error_label.TabIndex = 17;
      this.error_label.Text = "テスト君さんはすでに出勤登録されています。";
      this.error_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.error_label.Visible = false;
      // 
      // rest_start_btn
      // 
      this.rest_start_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.rest_start_btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.rest_start_btn.FlatAppearance.BorderSize = 8;
      this.rest_start_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.rest_start_btn.Font = new System.Drawing.Font("メイリオ", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.rest_start_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(149)))), ((int)(((byte)(212)))));
      this.rest_start_btn.Location = new System.Drawing.Point(133, 598);
      this.rest_start_btn.Name = "rest_start_btn";
      this.rest_start_btn.Size = new System.Drawing.Size(340, 60);
      this.rest_start_btn.TabIndex = 18;
      this.rest_start_btn.Text = "休憩開始";
      this.rest_start_btn.UseVisualStyleBackColor = true;
      this.rest_start_btn.Click += new System.EventHandler(this.rest_start_btn_Click);
      // 
      // rest_end_btn
      // 
      this.rest_end_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.rest_end_btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(177)))), ((int)(((byte)(135)))));
      this.rest_end_btn.FlatAppearance.BorderSize = 8;
      this.rest_end_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.rest_end_btn.Font = new System.Drawing.Font("メイリオ", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.rest_end_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(177)))), ((int)(((byte)(135)))));
      this.rest_end_btn.Location = new System.Drawing.Point(512, 599);
      this.rest_end_btn.Name = "rest_end_btn";
      this.rest_end_btn.Size = new System.Drawing.Size(340, 60);
      this.rest_end_btn.TabIndex = 19;
      this.rest_end_btn.Text = "休憩終了";
      this.rest_end_btn.UseVisualStyleBackColor = true;
      this.rest_end_btn.Click += new System.EventHandler(this.rest_end_btn_Click);
      // 
      // close_timer
      // 
      this.close_timer.Interval = 2000;
      this.close_timer.Tick += new System.EventHandler(this.close_timer_Tick);
      // 
      // btn_chinese
      // 
      this.btn_chinese.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btn_chinese.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_chinese.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btn_chinese.Location = new System.Drawing.Point(13, 578);
      this.btn_chinese.Name = "btn_chinese";
      this.btn_chinese.Size = new System.Drawing.Size(87, 30);
      this.btn_chinese.TabIndex = 20;
      this.btn_chinese.Text = "中文";
      this.btn_chinese.UseVisualStyleBackColor = true;
      this.btn_chinese.Visible = false;
      this.btn_chinese.Click += new System.EventHandler(this.btn_chinese_Click);
      // 
      // btn_english
      // 
      this.btn_english.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btn_english.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_english.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btn_english.Location = new System.Drawing.Point(13, 549);
      this.btn_english.Name = "btn_english";
      this.btn_english.Size = new System.Drawing.Size(87, 30);
      this.btn_english.TabIndex = 21;
      this.btn_english.Text = "English";
      this.btn_english.UseVisualStyleBackColor = true;
      this.btn_english.Visible = false;
      this.btn_english.Click += new System.EventHandler(this.btn_english_Click);
      // 
      // btn_japanese
      // 
      this.btn_japanese.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btn_japanese.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_japanese.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btn_japanese.Location = new System.Drawing.Point(13, 520);
      this.btn_japanese.Name = "btn_japanese";
      this.btn_japanese.Size = new System.Drawing.Size(87, 30);
      this.btn_japanese.TabIndex = 22;
      this.btn_japanese.Text = "日本語";
      this.btn_japanese.UseVisualStyleBackColor = true;
      this.btn_japanese.Visible = false;
      this.btn_japanese.Click += new System.EventHandler(this.btn_japanese_Click);
      // 
      // btn_logout
      // 
      this.btn_logout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btn_logout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_logout.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btn_logout.Location = new System.Drawing.Point(13, 490);
      this.btn_logout.Name = "btn_logout";
      this.btn_logout.Size = new System.Drawing.Size(87, 30);
      this.btn_logout.TabIndex = 23;
      this.btn_logout.Text = "店舗変更";
      this.btn_logout.UseVisualStyleBackColor = true;
      this.btn_logout.Visible = false;
      this.btn_logout.Click += new System.EventHandler(this.btn_logout_Click);
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(982, 704);
      this.Controls.Add(this.btn_logout);
      this.Controls.Add(this.btn_japanese);
      this.Controls.Add(this.btn_english);
      this.Controls.Add(this.btn_chinese);
      this.Controls.Add(this.rest_end_btn);
      this.Controls.Add(this.rest_start_btn);
      this.Controls.Add(this.close_btn);
      this.Controls.Add(this.config_btn);
      this.Controls.Add(this.punch_out_label);
      this.Controls.Add(this.time);
      this.Controls.Add(this.instruction_label);
      this.Controls.Add(this.with_card_button);
      this.Controls.Add(this.no_card_btn);
      this.Controls.Add(this.punch_out_btn);
      this.Controls.Add(this.punch_in_label);
      this.Controls.Add(this.regist_card_btn);
      this.Controls.Add(this.punch_in_btn);
      this.Controls.Add(this.normal_label);
      this.Controls.Add(this.error_label);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimumSize = new System.Drawing.Size(700, 500);
      this.Name = "Form1";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ARROW";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.Load += new System.EventHandler(this.Form1_Load);
      this.Click += new System.EventHandler(this.Form_SomewhereClick);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    private System.Windows.Forms.Button no_card_btn;
    private System.Windows.Forms.Button regist_card_btn;
    private System.Windows.Forms.Label instruction_label;
    private System.Windows.Forms.Label time;
    private System.Windows.Forms.Label normal_label;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Button with_card_button;
    private System.Windows.Forms.Timer show_instruction_timer;
    private System.Windows.Forms.Label punch_out_label;
    private System.Windows.Forms.Button punch_out_btn;
    private System.Windows.Forms.Button punch_in_btn;
    private System.Windows.Forms.Label punch_in_label;
    private System.Windows.Forms.Button config_btn;
    private System.Windows.Forms.Button close_btn;
    private System.Windows.Forms.Label error_label;
    private System.Windows.Forms.Button rest_start_btn;
    private System.Windows.Forms.Button rest_end_btn;
    private System.Windows.Forms.Timer close_timer;
    private System.Windows.Forms.Button btn_chinese;
    private System.Windows.Forms.Button btn_english;
    private System.Windows.Forms.Button btn_japanese;
    private System.Windows.Forms.Button btn_logout;
  }
}
