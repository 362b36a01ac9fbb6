/*
 * Runs the punch-clock screen, which records punch-in, punch-out and rest start or end from a card
 * or a password login. The constructor starts the clock timer, and Form1_Load then sets up
 * optional features, layout scaling and menu hiding. Each punch button either reads the card IDm
 * and calls PunchSystem directly, or opens AuthPunchForm when password mode is on. PunchResultProc
 * and FelicaExceptionProc turn each outcome into a result popup or a timed error banner. Setting
 * DialogResult to No before closing is the shared signal that skips the exit confirmation in
 * Form1_FormClosing and reports failure to whoever opened this form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace FelicaTest
{
  public partial class Form1 : Form
  {
    ControlResizer _resizer;

    /// <summary>
    /// Set by the two mode toggle buttons. It decides the instruction text and whether the punch
    /// and rest buttons open AuthPunchForm instead of reading the card.
    /// </summary>
    bool isPasswordPunch = false;
    /// <summary>
    /// Employee id written by PunchInByIDm so that ForcePunchIn can punch the same person after the
    /// no-shift confirmation.
    /// </summary>
    int _id;

    public Form1()
    {
      InitializeComponent();
      timer1.Start();
    }

    /// <summary>
    /// InitFeatures runs before InitResizer, so the resizer is handed controls that are already
    /// hidden or shifted. The menu click hooks are attached last, once the control set is final.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {
      InitFeatures();
      InitResizer();

      this.WindowState = FormWindowState.Maximized;

      SubscribeAllClick();
    }

    /// <summary>
    /// Reloads the visible texts from Properties.Resources, which resolve against the thread's
    /// current UI culture. Layout is suspended so the whole batch of changes relayouts only once.
    /// </summary>
    private void UpdateUIText()
    {
      this.SuspendLayout();

      normal_label.Text = Properties.Resources.ATTENDANCE_SYSTEM;
      regist_card_btn.Text = Properties.Resources.REGISTER_CARD;
      with_card_button.Text = Properties.Resources.WITH_CARD;
      no_card_btn.Text = Properties.Resources.WITH_PASSWORD;
      instruction_label.Text = GetInstructionText();
      punch_in_label.Text = Properties.Resources.PUNCH_IN;
      punch_out_label.Text = Properties.Resources.PUNCH_OUT;
      rest_start_btn.Text = Properties.Resources.REST_START;
      rest_end_btn.Text = Properties.Resources.REST_END;
      close_btn.Text = Properties.Resources.CLOSE;

      this.ResumeLayout();
    }

    /// <summary>
    /// Fired by timer1, which the constructor starts. It writes the current local time in the
    /// general date/time pattern of the current culture.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      DateTime dtNow = DateTime.Now;
      time.Text = dtNow.ToString("G");
    }

    private void InitResizer()
    {
      _resizer = new ControlResizer(this);

      foreach (Control control in Controls)
      {
        _resizer.AddControl(control);
      }
    }

    private void InitFeatures()
    {
      // When the rest feature flag is missing, the rest buttons are hidden and the form is made 80
      // pixels shorter. The punch buttons and labels then move 60 pixels down to fill the space,
      // for example punch_in_btn from Y 245 to 305.
      if ((PunchSystem.SupportedFeatures & PunchSystemFeatures.Restable) == PunchSystemFeatures.None)
      {
        rest_start_btn.Visible = false;
        rest_end_btn.Visible = false;
        Size = new Size(Size.Width, Size.Height - 80);

        int heightShift = 60;
        ShiftDownControl(punch_in_btn, heightShift);
        ShiftDownControl(punch_in_label, heightShift);
        ShiftDownControl(punch_out_btn, heightShift);
        ShiftDownControl(punch_out_label, heightShift);
      }
    }

    private void ShiftDownControl(Control control, int value)
    {
      control.Location = new Point(control.Location.X, control.Location.Y + value);
    }

    /// <summary>
    /// Changes only the current thread's UI culture. UpdateUIText must follow, because labels that
    /// are already shown keep their old text until they are reassigned.
    /// </summary>
    private void ChangeCulture(string name)
    {
      System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(name);
      UpdateUIText();
    }

    private void btn_japanese_Click(object sender, EventArgs e)
    {
      ChangeCulture("ja-JP");
    }

    private void btn_english_Click(object sender, EventArgs e)
    {
      // A neutral culture name, so English resources are found without a region.
      ChangeCulture("en");
    }

    private void btn_chinese_Click(object sender, EventArgs e)
    {
      ChangeCulture("zh-CN");
    }

    /// <summary>
    /// Switches to card mode. It recolours the pair of toggle buttons and replaces any message or
    /// error with the card instruction.
    /// </summary>
    private void with_card_button_Click(object sender, EventArgs e)
    {
      isPasswordPunch = false;

      with_card_button.BackColor = GlobalColors.ToggleSelected;
      no_card_btn.BackColor = GlobalColors.ToggleNotSelected;

      ShowInstruction(GetInstructionText());
    }

    private void no_card_btn_Click(object sender, EventArgs e)
    {
      isPasswordPunch = true;

      with_card_button.BackColor = GlobalColors.ToggleNotSelected;
      no_card_btn.BackColor = GlobalColors.ToggleSelected;

      ShowInstruction(GetInstructionText());
    }

    private string GetInstructionText()
    {
      return isPasswordPunch ? Properties.Resources.PUNCH_INSTRUCTION_PASSWORD : Properties.Resources.PUNCH_INSTRUCTION_CARD;
    }

    private void ShowInstruction(string text)
    {
      error_label.Visible = false;
      instruction_label.Visible = true;

      instruction_label.SuspendLayout();

      instruction_label.ForeColor = System.Drawing.Color.Black;
      instruction_label.Text = text;

      instruction_label.ResumeLayout();
    }

    /// <summary>
    /// Shows a completion message in blue in place of the instruction, and hides any error banner.
    /// </summary>
    private void ShowMessage(string text, Color foreColor)
    {
      error_label.Visible = false;
      instruction_label.Visible = true;

      instruction_label.SuspendLayout();

      instruction_label.ForeColor = System.Drawing.Color.Blue;
      instruction_label.Text = text;

      instruction_label.ResumeLayout();
    }

    /// <summary>
    /// Shows the error banner with the failure sound. Stopping the timer before starting it
    /// restarts the 1.8 second countdown, so a second error in quick succession stays visible for
    /// the full time before show_instruction_timer_Tick restores the instruction.
    /// </summary>
    private void ShowError(string text)
    {
      error_label.Visible = true;
      instruction_label.Visible = false;

      SEPlayer.PlayNo();

      error_label.Text = text;

      show_instruction_timer.Stop();
      show_instruction_timer.Start();
    }

    /// <summary>
    /// Inline success path: the message stays until show_instruction_timer fires once, 1.8 seconds
    /// later.
    /// </summary>
    private void ToCompletedState(string text)
    {
      SEPlayer.PlayYes();

      ShowMessage(text, Color.Blue);
      show_instruction_timer.Enabled = true;
    }

    /// <summary>
    /// Popup success path: PunchResultForm shows the result and the instruction text is restored at
    /// once. PunchResultProc uses this overload for every success case.
    /// </summary>
    private void ToCompletedState(string text, string caption, Color foreColor, Color backColor)
    {
      SEPlayer.PlayYes();

      PunchResultForm.Show(text, caption, foreColor, backColor);

      ShowInstruction(GetInstructionText());
    }

    private void CompletePunchIn(string text)
    {
      SEPlayer.PlayYes();
      PunchResultForm.Show(text, Properties.Resources.CARD_PUNCH_IN, GlobalColors.PunchIn, GlobalColors.PunchInBG);
      ShowInstruction(GetInstructionText());
    }

    private void CompletePunchOut(string text)
    {
      SEPlayer.PlayYes();
      PunchResultForm.Show(text, Properties.Resources.CARD_PUNCH_OUT, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
      ShowInstruction(GetInstructionText());
    }

    /// <summary>
    /// Rest start uses the punch-in colours and rest end uses the punch-out colours, the same
    /// pairing that PunchResultProc applies.
    /// </summary>
    private void CompleteRestStart(string text)
    {
      SEPlayer.PlayYes();
      PunchResultForm.Show(text, Properties.Resources.CARD_REST_START, GlobalColors.PunchIn, GlobalColors.PunchInBG);
      ShowInstruction(GetInstructionText());
    }

    private void CompleteRestEnd(string text)
    {
      SEPlayer.PlayYes();
      PunchResultForm.Show(text, Properties.Resources.CARD_REST_END, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
      ShowInstruction(GetInstructionText());
    }

    /// <summary>
    /// DialogResult No marks an error exit so Form1_FormClosing does not ask for confirmation. With
    /// wait set, close_timer closes the form 2 seconds later, leaving the error visible until then.
    /// </summary>
    void ExitWithError(bool wait = false)
    {
      if (wait)
      {
        close_timer.Start();
        return;
      }

      DialogResult = DialogResult.No;
      Close();
    }

    /// <summary>
    /// Also wired to punch_in_label, so tapping the label behaves like tapping the button.
    /// </summary>
    private void punch_in_btn_Click(object sender, EventArgs e)
    {
      if (isPasswordPunch)
      {
        ShowAuthForm(PunchType.PunchIn);
        return;
      }

      PunchIn();
    }

    private void punch_out_btn_Click(object sender, EventArgs e)
    {
      if (isPasswordPunch)
      {
        ShowAuthForm(PunchType.PunchOut);
        return;
      }

      PunchOut();
    }

    /// <summary>
    /// Only FelicaException from the card read is handled here. Card read errors therefore show an
    /// error banner, while any other exception propagates.
    /// </summary>
    void PunchIn(bool force = false)
    {
      ShowInstruction(Properties.Resources.AUTH_PROCEEDING);

      try
      {
        PunchingResult result; string name;
        result = PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out _id);

        // A card with no shift today needs confirmation. Declining cancels the pending punch on
        // PunchSystem, and accepting punches in by the stored id.
        if (result == PunchingResult.NoShift)
        {
          if (DialogResult.Yes != YesNoBox.Show(String.Format(Properties.Resources.CONFIRM_NONSHIFT_PUNCH, name), Properties.Resources.CARD_PUNCH_IN, GlobalColors.PunchIn))
          {
            PunchSystem.CancelPendingPunch();
            ShowInstruction(GetInstructionText());
            return;
          }

          ForcePunchIn();
        }
        else
        {
          PunchResultProc(result, name);
        }
      }
      catch (FelicaException ex)
      {
        FelicaExceptionProc(ex);
      }
    }

    /// <summary>
    /// Depends on _id set by the preceding PunchInByIDm call, so it must run only after that call.
    /// </summary>
    void ForcePunchIn()
    {
      PunchingResult result; string name;
      result = PunchSystem.ForcePunchIn(_id, out name);
      PunchResultProc(result, name);
    }

    void PunchOut()
    {
      ShowInstruction(Properties.Resources.AUTH_PROCEEDING);

      try
      {
        PunchingResult result; string name;
        result = PunchSystem.PunchOutByIDm(CardUtil.ReadIDm(), out name);

        PunchResultProc(result, name);
      }
      catch (FelicaException ex)
      {
        FelicaExceptionProc(ex);
      }
    }

    private void RestStart()
    {
      ShowInstruction(Properties.Resources.AUTH_PROCEEDING);

      try
      {
        PunchingResult result; string name;
        result = PunchSystem.RestStartByIDm(CardUtil.ReadIDm(), out name);

        PunchResultProc(result, name);
      }
      catch (FelicaException ex)
      {
        FelicaExceptionProc(ex);
      }
    }

    private void RestEnd()
    {
      ShowInstruction(Properties.Resources.AUTH_PROCEEDING);

      try
      {
        PunchingResult result; string name;
        result = PunchSystem.RestEndByIDm(CardUtil.ReadIDm(), out name);

        PunchResultProc(result, name);
      }
      catch (FelicaException ex)
      {
        FelicaExceptionProc(ex);
      }
    }

    /// <summary>
    /// Cancelled also clears the pending punch. Each success shows a popup with the employee name,
    /// and each error shows the banner. Failed additionally closes the form after 2 seconds, and
    /// any unmapped result value is shown in the unexpected-response message.
    /// </summary>
    private void PunchResultProc(PunchingResult result, string name)
    {
      switch (result)
      {
        case PunchingResult.Cancelled: //キャンセル
          PunchSystem.CancelPendingPunch();
          ShowInstruction(GetInstructionText());
          break;

        case PunchingResult.PunchInSucceeded: //出勤成功（シフトあり）
          ToCompletedState(String.Format(Properties.Resources.COMPLETE_PUNCH_IN, name), Properties.Resources.CARD_PUNCH_IN, GlobalColors.PunchIn, GlobalColors.PunchInBG);
          break;

        case PunchingResult.NonShiftPunchInSucceeded: //出勤成功（シフトなし）
          ToCompletedState(String.Format(Properties.Resources.COMPLETE_NONSHIFT_PUNCH_IN, name), Properties.Resources.CARD_PUNCH_IN, GlobalColors.PunchIn, GlobalColors.PunchInBG);
          break;

        case PunchingResult.PunchOutSucceeded: //退勤成功
          ToCompletedState(String.Format(Properties.Resources.COMPLETE_PUNCH_OUT, name), Properties.Resources.CARD_PUNCH_OUT, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
          break;

        case PunchingResult.RestStartSucceeded: //休憩開始
          ToCompletedState(String.Format(Properties.Resources.COMPLETE_REST_START, name), Properties.Resources.CARD_REST_START, GlobalColors.PunchIn, GlobalColors.PunchInBG);
          break;

        case PunchingResult.RestEndSucceeded: //休憩終了
          ToCompletedState(String.Format(Properties.Resources.COMPLETE_REST_END, name), Properties.Resources.CARD_REST_END, GlobalColors.PunchOut, GlobalColors.PunchOutBG);
          break;

        case PunchingResult.NotPunchedIn: //出勤打刻されていない
          ShowError(String.Format(Properties.Resources.ERROR_NO_PUNCHIN, name));
          break;

        case PunchingResult.AlreadyPunchedIn: //すでに出勤打刻されている
          ShowError(String.Format(Properties.Resources.ERROR_ALREADY_PUNCHEDIN, name));
          break;

        case PunchingResult.NotRegistered: //カードが登録されていない
          ShowError(Properties.Resources.ERROR_CARD_NOTFOUND);
          break;

        case PunchingResult.CannotPunchOutWhileResting:
          ShowError(String.Format(Properties.Resources.ERROR_CANNOT_PUNCHOUT_WHILE_RESTING, name));
          break;

        case PunchingResult.AlreadyResting: //すでに休憩中
          ShowError(String.Format(Properties.Resources.ERROR_ALREADY_RESTING, name));
          break;

        case PunchingResult.NotResting: //休憩中でない
          ShowError(String.Format(Properties.Resources.ERROR_NOT_RESTING, name));
          break;

        case PunchingResult.TooManyRests:
          ShowError(Properties.Resources.ERROR_TOO_RESTING);
          break;

        case PunchingResult.Failed: //認証失敗
          ShowError(Properties.Resources.ERROR_UNEXPECTED);
          ExitWithError(wait: true);
          break;

        default:
          ShowError(String.Format(Properties.Resources.ERROR_UNEXPECTED_RESPONSE, result));
          break;
      }
    }

    /// <summary>
    /// Known reader and card errors get their own messages, and any other FelicaError shows the
    /// exception's own message.
    /// </summary>
    private void FelicaExceptionProc(FelicaException ex)
    {
      switch (ex.Error)
      {
        case FelicaError.ReadFailed:
          ShowError(Properties.Resources.ERROR_CANNOT_READ_CARD);
          break;

        case FelicaError.ReadFailedUnsupportedReader:
          ShowError(Properties.Resources.ERROR_CANNOT_READ_CARD_UNSUPPORTED);
          break;

        case FelicaError.ReaderConnectionFailed:
          ShowError(Properties.Resources.ERROR_CANNOT_CONNECT_READER);
          break;

        default:
          ShowError(String.Format(Properties.Resources.ERROR_ARBITRARY, ex.Message));
          break;
      }
    }

    /// <summary>
    /// The dialog is disposed when it closes. A No result from it ends this form too, without
    /// confirmation.
    /// </summary>
    private void ShowAuthForm(PunchType type)
    {
      using (AuthPunchForm form = new AuthPunchForm(type))
      {
        if (form.ShowDialog() == DialogResult.No)
        {
          ExitWithError();
        }
      }
    }

    /// <summary>
    /// One-shot: it restores the instruction and then disables itself, so it fires once per Start
    /// or Enabled set.
    /// </summary>
    private void show_instruction_timer_Tick(object sender, EventArgs e)
    {
      ShowInstruction(GetInstructionText());
      show_instruction_timer.Enabled = false;
    }

    /// <summary>
    /// A null list means the fetch failed and only a message box is shown. In every case the
    /// instruction text is restored at the end.
    /// </summary>
    private void regist_card_btn_Click(object sender, EventArgs e)
    {
      ShowInstruction(Properties.Resources.FETCHING_CARD_LIST);

      IEnumerable<RegistrationEmployeeData> listData = PunchSystem.FetchRegistrationEmployeeList();

      if (listData == null)
      {
        MessageBox.Show(Properties.Resources.ERROR_LIST_FETCH, Properties.Resources.UNEXPECTED_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        using (CardRegistrationListForm form = new CardRegistrationListForm(listData))
        {
          if (form.ShowDialog() == DialogResult.No)
          {
            ExitWithError();
          }
        }
      }

      ShowInstruction(GetInstructionText());
    }

    /// <summary>
    /// Tracks whether the hidden menu opened by config_btn is currently shown.
    /// </summary>
    private bool _isMenuShown = false;

    /// <summary>
    /// Hooks only the form's direct child controls. close_btn and config_btn are excluded so that
    /// they can act on the menu instead of just hiding it. Controls whose Click is already wired in
    /// the designer run that handler first and then hide the menu.
    /// </summary>
    void SubscribeAllClick()
    {
      var ignores = new List<string> { "close_btn", "config_btn" };
      foreach (Control control in Controls)
      {
        if (ignores.Contains(control.Name))
          continue;
        control.Click += Form_SomewhereClick;
      }
    }

    private void Form_SomewhereClick(object sender, EventArgs e)
    {
      _isMenuShown = false;
      close_btn.Visible = false;

      btn_japanese.Visible = false;
      btn_english.Visible = false;
      btn_chinese.Visible = false;
      btn_logout.Visible  = false;
    }

    /// <summary>
    /// Toggles the menu: a second press hides it through Form_SomewhereClick.
    /// </summary>
    private void config_btn_Click(object sender, EventArgs e)
    {
      if(_isMenuShown)
      {
        Form_SomewhereClick(sender, e);
      }
      else
      {
        _isMenuShown = true;
        close_btn.Visible = true;

        btn_japanese.Visible = true;
        btn_english.Visible = true;
        btn_chinese.Visible = true;
        btn_logout.Visible = true;
      }
    }

    /// <summary>
    /// Hides the menu and then closes. DialogResult is not No here, so Form1_FormClosing asks for
    /// confirmation first.
    /// </summary>
    private void close_btn_Click(object sender, EventArgs e)
    {
      Form_SomewhereClick(sender, e);
      Close();
    }

    /// <summary>
    /// Any close that was not marked No, including the window's close box, needs a Yes. Any other
    /// answer cancels the close.
    /// </summary>
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (DialogResult != DialogResult.No)
      {
        if (DialogResult.Yes != YesNoBox.Show(Properties.Resources.CONFIRM_TERMINATE, Properties.Resources.CONFIRM, GlobalColors.PunchIn))
        {
          e.Cancel = true;
        }
      }
    }

    private void rest_start_btn_Click(object sender, EventArgs e)
    {        
      if (isPasswordPunch)
      {
        ShowAuthForm(PunchType.RestStart);
        return;
      }

      RestStart();
    }

    private void rest_end_btn_Click(object sender, EventArgs e)
    {
      if (isPasswordPunch)
      {
        ShowAuthForm(PunchType.RestEnd);
        return;
      }

      RestEnd();
    }

    /// <summary>
    /// Closes after a 2 second delay with the same No marking as ExitWithError.
    /// </summary>
    private void close_timer_Tick(object sender, EventArgs e)
    {
      DialogResult = DialogResult.No;
      Close();
    }

    /// <summary>
    /// Logging out is reported as DialogResult No through ExitWithError, so the closing
    /// confirmation is skipped after this prompt has been accepted.
    /// </summary>
    private void btn_logout_Click(object sender, EventArgs e)
    {
      var result = YesNoBox.Show("システムからログアウトしてもよろしいですか？", "確認", GlobalColors.PunchIn);

      if(result == DialogResult.Yes)
      {
        ExitWithError();
      }
    }
  }
}
