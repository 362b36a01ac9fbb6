/*
 * Runs the update dialog. On Load it registers the form's controls for proportional resizing, then
 * sizes and centers the window. Once the form is shown, it runs UpdatePresenter.Exec on a
 * BackgroundWorker. Completion enables the OK button and reports success or failure, and OK starts
 * the program's executable and closes the dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using MiniJSON;

namespace UpdateHelper
{
    public partial class Main : Form
    {
        private ControlResizer _resizer = null;

        public Main()
        {
            InitializeComponent();
        }

        private void EnableButton()
        {
            // バックグラウンド処理が終わったらOKボタンを有効化
            ok_btn.BackColor = System.Drawing.Color.FromArgb(49, 180, 4);
            ok_btn.Enabled = true;
        }

        private void InitResizer()
        {
            _resizer = new ControlResizer(this);
            // Only the form's direct children are registered; nested controls are not scaled.
            foreach (Control c in Controls)
                _resizer.AddControl(c);
        }

        private void AdjustWindowSize()
        {
            var screen = Screen.FromControl(this);
            // The window becomes 40% of the screen height; e.g. a 1080-high screen and a 216-high
            // form give scale 2, which doubles both sides and keeps the ratio.
            var scale = screen.Bounds.Height * 0.4f / Height;
            var size = new System.Drawing.Size(
                (int)(Width * scale),
                (int)(Height * scale));
            Size = size;
            
            var left = screen.Bounds.Left + (screen.Bounds.Width - size.Width) / 2;
            var top = screen.Bounds.Top + (screen.Bounds.Height - size.Height) / 2;
            Location = new System.Drawing.Point(left, top);
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // The resizer must exist before the window is resized. Its base is then the designer
            // size, and the Size change fires SizeChanged, which rescales the controls.
            InitResizer();
            AdjustWindowSize();
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            // バックグラウンドでアップデート実施
            backgroundWorker1.RunWorkerAsync();
        }

        private void ok_btn_Click(object sender, EventArgs e)
        {
            // Hiding first removes the dialog from view while the process starts.
            Hide();

            // Arrow起動
            LaunchARROW();
            Close();
        }

        private static void LaunchARROW()
        {
            var path = Path.Combine(UpdatePresenter.ProgramDirectory, "ARROW.exe");
            Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = path });
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            UpdatePresenter.Exec();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            EnableButton();
            // e.Error is set when Exec threw, e.g. on an MD5 mismatch. The handler runs on the UI
            // thread, so the label can be set directly.
            message_label.Text = e.Error == null
                ? "完了しました。OKを押して再起動します。"
                : "更新に失敗しました。OKを押して再起動します。";
        }
    }
}
