/*
 * Builds the startup window that shows the license state and decides whether the program may go
 * on. The constructor lays out the controls, then Init reads the shared Registration instance.
 * From it Init picks the logo, status text, progress position and proceed caption, and may start
 * the five-second close timer. A 10 ms timer fades the window in, and fades it out once a closing
 * time passes. The register button starts a timer whose fifth tick opens the registration dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Utils.Behaviors;
using gardelio.Licensing;
using gardelio.Properties;
namespace gardelio.Forms
{
	internal class SplashScreen : XtraForm
	{
		private const float OpacityStep = 0.02f;

		private DateTime _opacityTimerStartTime;

		private DateTime _opacityTimerEndTime;

		/// <summary>
		/// Moment the fade-out begins; DateTime.MaxValue keeps the window fading in or fully
		/// opaque.
		/// </summary>
		private DateTime _opacityTimerClosingTime;

		private int _registrationTimerCounter;

		private IContainer components;

		private PictureBox logoPictureBox;

		private Timer opacityTimer;

		private PanelControl mainPanel;

		private ProgressBarControl trialProgressControl;

		private SimpleButton buySimpleButton;

		private SimpleButton proceedButton;

		private DefaultLookAndFeel defaultLookAndFeel;

		private PanelControl controlPanel;

		private Timer closeFormTimer;

		private SimpleButton registerSimpleButton;

		private Timer registrationTimer;

		private LabelControl welcomeLabel;

		private PanelControl commonInfoPanel;

		private LabelControl versionInfoLabel;

		private LabelControl statusLabelControl;

		private PictureBox dmeLogoPictureBox;

		private LabelControl recommendationLabel;

		private HyperlinkLabelControl mailLinkLabel;

		private HyperlinkLabelControl contactLinkLabel;

		private HyperlinkLabelControl appointmentLinkLabel;

		private LabelControl phoneLinkLabel;

		private PanelControl contactsPanel;

		private ImageCollection proceedButtonImages;

		private BehaviorManager behaviorManager1;

		private Registration Registration => Registration.GlobalRegistrationInstance;

		public SplashScreen()
		{
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			// Server takes precedence over address verification; any other registration gets the
			// default logo.
			logoPictureBox.Image = (Registration.IsServer ? Resources.DmeServerLogo : (Registration.IsAddressVerification ? Resources.DmeAvLogo : Resources.DmeLogo));
			_opacityTimerStartTime = DateTime.Now;
			_opacityTimerEndTime = _opacityTimerStartTime.AddMilliseconds(closeFormTimer.Interval);
			// Fade length in milliseconds: the 10 ms tick divided by the 0.02 step gives 500 ms,
			// so the fade-out starts 500 ms before the 5000 ms close.
			int num = System.Convert.ToInt32(opacityTimer.Interval / 0.02f);
			_opacityTimerClosingTime = _opacityTimerEndTime.AddMilliseconds(-num);
			// A registered copy with a plausible clock closes itself without user action.
			if (Registration.Registered && !Registration.WrongTime)
			{
				closeFormTimer.Enabled = true;
			}
			// From here the window does not fade out unless the active-key branch below sets a
			// closing time again.
			_opacityTimerClosingTime = DateTime.MaxValue;
			// Start invisible; each opacityTimer tick adds 0.02, so full opacity takes 50 ticks.
			base.Opacity = 0.0;
			trialProgressControl.Properties.Maximum = Registration.TrialPeriod;
			DateTime expirationDate;
			string statusMessage;
			// The status line appears only when the check fails for a copy that was registered
			// before.
			if (!Registration.Check(out expirationDate, out statusMessage) && Registration.WasEverRegistered)
			{
				if (!Registration.IsRegisrationFileExists)
				{
					statusMessage = Resources.SplashScreenRegistrationFileNotExistsText;
				}
				statusLabelControl.Text = statusMessage;
			}
			else
			{
				statusLabelControl.Visible = false;
			}
			// A clock problem outranks every other state: full bar, and the proceed button becomes
			// a close button with the second image.
			if (Registration.WrongTime)
			{
				trialProgressControl.Position = trialProgressControl.Properties.Maximum;
				versionInfoLabel.Text = Resources.SplashScreenPeriodExpiredText;
				proceedButton.Text = Resources.SplashScreenCloseApplicationCaption;
				proceedButton.ImageOptions.ImageIndex = 1;
			}
			else if (Registration.KeyExists)
			{
				// Whole days until the key expires, e.g. an expiration ten days after today gives
				// 10.
				TimeSpan timeSpan = expirationDate.Subtract(DateTime.Today);
				int days = timeSpan.Days;
				if (Registration.Expired)
				{
					trialProgressControl.Position = trialProgressControl.Properties.Maximum;
					versionInfoLabel.Text = Resources.SplashScreenActivationExpiredText;
					proceedButton.Text = Resources.SplashScreenCloseApplicationCaption;
					proceedButton.ImageOptions.ImageIndex = 1;
				}
				else
				{
					mainPanel.Visible = false;
					base.SizeGripStyle = SizeGripStyle.Show;
					int height = mainPanel.Height;
					base.SizeGripStyle = SizeGripStyle.Hide;
					// A valid key needs no purchase controls, so the form shrinks by the hidden
					// panel's height.
					base.Height -= height;
					if (Registration.UnlimitedDemo)
					{
						versionInfoLabel.Text = string.Format(Resources.SplashScreenUnlimitedDemoText, days);
					}
					else if (Registration.DemoExtension)
					{
						versionInfoLabel.Text = string.Format(Resources.SplashScreenExtendedDemoText, days);
					}
					else
					{
						versionInfoLabel.Text = string.Format(Resources.SplashScreenRegistrationEndsText, days);
					}
					closeFormTimer.Enabled = true;
					// Restart timing from now so the fade-out begins 500 ms before this branch's
					// five-second close.
					_opacityTimerStartTime = DateTime.Now;
					_opacityTimerEndTime = _opacityTimerStartTime.AddMilliseconds(closeFormTimer.Interval);
					num = System.Convert.ToInt32(opacityTimer.Interval / 0.02f);
					_opacityTimerClosingTime = _opacityTimerEndTime.AddMilliseconds(-num);
				}
			}
			else if (Registration.Expired)
			{
				trialProgressControl.Position = trialProgressControl.Properties.Maximum;
				versionInfoLabel.Text = Resources.SplashScreenEvaluationPeriodExpiredText;
				proceedButton.Text = Resources.SplashScreenCloseApplicationCaption;
				proceedButton.ImageOptions.ImageIndex = 1;
			}
			else
			{
				// Trial mode: the bar shows days used out of TrialPeriod, the Maximum set above.
				trialProgressControl.Position = Registration.Elapsed;
				versionInfoLabel.Text = string.Format(Resources.SplashScreenDaysRemainingText, Registration.Remains, Registration.TrialPeriod);
			}
			// Lock the size to whatever the chosen branch left.
			MaximumSize = base.Size;
			MinimumSize = base.Size;
		}

		private void opacityTimer_Tick(object sender, EventArgs e)
		{
			// Before the closing time fade in, after it fade out, changing only while below 1 or
			// above 0.
			if (DateTime.Now < _opacityTimerClosingTime)
			{
				if (base.Opacity < 1.0)
				{
					base.Opacity += 0.019999999552965164;
				}
			}
			else if (base.Opacity > 0.0)
			{
				base.Opacity -= 0.019999999552965164;
			}
		}

		private void closeFormTimer_Tick(object sender, EventArgs e)
		{
			// Fires only when Init enabled this timer, five seconds after it starts.
			Close();
		}

		private void registrationTimer_Tick(object sender, EventArgs e)
		{
			_registrationTimerCounter++;
			if (_registrationTimerCounter == 5)
			{
				// Stop the timer first, because the modal dialog keeps processing messages and
				// further ticks would open more dialogs.
				registrationTimer.Enabled = false;
				_registrationTimerCounter = 0;
				RegistrationForm registrationForm = new RegistrationForm();
				registrationForm.LookAndFeel.Assign(base.LookAndFeel);
				registrationForm.ShowDialog();
				// Only a successful registration dismisses the splash; otherwise it stays for
				// another attempt.
				if (Registration.Registered)
				{
					Close();
				}
			}
		}

		private void registerSimpleButton_Click(object sender, EventArgs e)
		{
			// The dialog opens on the fifth 42 ms tick, about 210 ms after the click.
			registrationTimer.Enabled = true;
		}

		private void mailLinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			Process.Start(e.Link);
		}

		private void appointmentLinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			Process.Start(e.Link);
		}

		private void buySimpleButton_Click(object sender, EventArgs e)
		{
			Process.Start(Registration.BuyLink);
		}

		private void contactLinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			Process.Start(e.Link);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
			logoPictureBox = new System.Windows.Forms.PictureBox();
			opacityTimer = new System.Windows.Forms.Timer(components);
			mainPanel = new DevExpress.XtraEditors.PanelControl();
			commonInfoPanel = new DevExpress.XtraEditors.PanelControl();
			statusLabelControl = new DevExpress.XtraEditors.LabelControl();
			contactsPanel = new DevExpress.XtraEditors.PanelControl();
			mailLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
			phoneLinkLabel = new DevExpress.XtraEditors.LabelControl();
			contactLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
			appointmentLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
			dmeLogoPictureBox = new System.Windows.Forms.PictureBox();
			recommendationLabel = new DevExpress.XtraEditors.LabelControl();
			trialProgressControl = new DevExpress.XtraEditors.ProgressBarControl();
			controlPanel = new DevExpress.XtraEditors.PanelControl();
			proceedButton = new DevExpress.XtraEditors.SimpleButton();
			proceedButtonImages = new global::DevExpress.Utils.ImageCollection(components);
			registerSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			buySimpleButton = new DevExpress.XtraEditors.SimpleButton();
			versionInfoLabel = new DevExpress.XtraEditors.LabelControl();
			defaultLookAndFeel = new global::DevExpress.LookAndFeel.DefaultLookAndFeel(components);
			closeFormTimer = new System.Windows.Forms.Timer(components);
			registrationTimer = new System.Windows.Forms.Timer(components);
			welcomeLabel = new DevExpress.XtraEditors.LabelControl();
			behaviorManager1 = new global::DevExpress.Utils.Behaviors.BehaviorManager(components);
			((System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)mainPanel).BeginInit();
			mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)commonInfoPanel).BeginInit();
			commonInfoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)contactsPanel).BeginInit();
			contactsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dmeLogoPictureBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)trialProgressControl.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)controlPanel).BeginInit();
			controlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)proceedButtonImages).BeginInit();
			((System.ComponentModel.ISupportInitialize)behaviorManager1).BeginInit();
			SuspendLayout();
			resources.ApplyResources(logoPictureBox, "logoPictureBox");
			logoPictureBox.Image = global::gardelio.Properties.Resources.DmeLogo;
			logoPictureBox.Name = "logoPictureBox";
			logoPictureBox.TabStop = false;
			opacityTimer.Enabled = true;
			opacityTimer.Interval = 10;
			opacityTimer.Tick += new System.EventHandler(opacityTimer_Tick);
			resources.ApplyResources(mainPanel, "mainPanel");
			mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			mainPanel.Controls.Add(commonInfoPanel);
			mainPanel.Controls.Add(trialProgressControl);
			mainPanel.Controls.Add(controlPanel);
			mainPanel.Name = "mainPanel";
			resources.ApplyResources(commonInfoPanel, "commonInfoPanel");
			commonInfoPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			commonInfoPanel.Controls.Add(statusLabelControl);
			commonInfoPanel.Controls.Add(contactsPanel);
			commonInfoPanel.Controls.Add(dmeLogoPictureBox);
			commonInfoPanel.Controls.Add(recommendationLabel);
			commonInfoPanel.Name = "commonInfoPanel";
			resources.ApplyResources(statusLabelControl, "statusLabelControl");
			statusLabelControl.AllowHtmlString = true;
			statusLabelControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("statusLabelControl.Appearance.Font");
			statusLabelControl.Appearance.FontSizeDelta = (int)resources.GetObject("statusLabelControl.Appearance.FontSizeDelta");
			statusLabelControl.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("statusLabelControl.Appearance.FontStyleDelta");
			statusLabelControl.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("statusLabelControl.Appearance.ForeColor");
			statusLabelControl.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("statusLabelControl.Appearance.GradientMode");
			statusLabelControl.Appearance.Image = (System.Drawing.Image)resources.GetObject("statusLabelControl.Appearance.Image");
			statusLabelControl.Appearance.Options.UseFont = true;
			statusLabelControl.Appearance.Options.UseForeColor = true;
			statusLabelControl.Appearance.Options.UseTextOptions = true;
			statusLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			statusLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			statusLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			statusLabelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			statusLabelControl.Name = "statusLabelControl";
			resources.ApplyResources(contactsPanel, "contactsPanel");
			contactsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			contactsPanel.Controls.Add(mailLinkLabel);
			contactsPanel.Controls.Add(phoneLinkLabel);
			contactsPanel.Controls.Add(contactLinkLabel);
			contactsPanel.Controls.Add(appointmentLinkLabel);
			contactsPanel.Name = "contactsPanel";
			resources.ApplyResources(mailLinkLabel, "mailLinkLabel");
			mailLinkLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("mailLinkLabel.Appearance.Font");
			mailLinkLabel.Appearance.FontSizeDelta = (int)resources.GetObject("mailLinkLabel.Appearance.FontSizeDelta");
			mailLinkLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("mailLinkLabel.Appearance.FontStyleDelta");
			mailLinkLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("mailLinkLabel.Appearance.GradientMode");
			mailLinkLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("mailLinkLabel.Appearance.Image");
			mailLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			mailLinkLabel.Appearance.Options.UseFont = true;
			mailLinkLabel.Appearance.Options.UseImage = true;
			mailLinkLabel.Appearance.Options.UseImageAlign = true;
			mailLinkLabel.Appearance.Options.UseTextOptions = true;
			mailLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			mailLinkLabel.AppearanceDisabled.FontSizeDelta = (int)resources.GetObject("mailLinkLabel.AppearanceDisabled.FontSizeDelta");
			mailLinkLabel.AppearanceDisabled.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("mailLinkLabel.AppearanceDisabled.FontStyleDelta");
			mailLinkLabel.AppearanceDisabled.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("mailLinkLabel.AppearanceDisabled.GradientMode");
			mailLinkLabel.AppearanceDisabled.Image = (System.Drawing.Image)resources.GetObject("mailLinkLabel.AppearanceDisabled.Image");
			mailLinkLabel.AppearanceHovered.FontSizeDelta = (int)resources.GetObject("mailLinkLabel.AppearanceHovered.FontSizeDelta");
			mailLinkLabel.AppearanceHovered.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("mailLinkLabel.AppearanceHovered.FontStyleDelta");
			mailLinkLabel.AppearanceHovered.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("mailLinkLabel.AppearanceHovered.GradientMode");
			mailLinkLabel.AppearanceHovered.Image = (System.Drawing.Image)resources.GetObject("mailLinkLabel.AppearanceHovered.Image");
			mailLinkLabel.AppearancePressed.FontSizeDelta = (int)resources.GetObject("mailLinkLabel.AppearancePressed.FontSizeDelta");
			mailLinkLabel.AppearancePressed.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("mailLinkLabel.AppearancePressed.FontStyleDelta");
			mailLinkLabel.AppearancePressed.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("mailLinkLabel.AppearancePressed.GradientMode");
			mailLinkLabel.AppearancePressed.Image = (System.Drawing.Image)resources.GetObject("mailLinkLabel.AppearancePressed.Image");
			mailLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			mailLinkLabel.IndentBetweenImageAndText = 15;
			mailLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			mailLinkLabel.Name = "mailLinkLabel";
			mailLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(mailLinkLabel_HyperlinkClick);
			resources.ApplyResources(phoneLinkLabel, "phoneLinkLabel");
			phoneLinkLabel.AllowHtmlString = true;
			phoneLinkLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("phoneLinkLabel.Appearance.Font");
			phoneLinkLabel.Appearance.FontSizeDelta = (int)resources.GetObject("phoneLinkLabel.Appearance.FontSizeDelta");
			phoneLinkLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("phoneLinkLabel.Appearance.FontStyleDelta");
			phoneLinkLabel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("phoneLinkLabel.Appearance.ForeColor");
			phoneLinkLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("phoneLinkLabel.Appearance.GradientMode");
			phoneLinkLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("phoneLinkLabel.Appearance.Image");
			phoneLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			phoneLinkLabel.Appearance.Options.UseFont = true;
			phoneLinkLabel.Appearance.Options.UseForeColor = true;
			phoneLinkLabel.Appearance.Options.UseImage = true;
			phoneLinkLabel.Appearance.Options.UseImageAlign = true;
			phoneLinkLabel.Appearance.Options.UseTextOptions = true;
			phoneLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			phoneLinkLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			phoneLinkLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			phoneLinkLabel.IndentBetweenImageAndText = 15;
			phoneLinkLabel.Name = "phoneLinkLabel";
			resources.ApplyResources(contactLinkLabel, "contactLinkLabel");
			contactLinkLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("contactLinkLabel.Appearance.Font");
			contactLinkLabel.Appearance.FontSizeDelta = (int)resources.GetObject("contactLinkLabel.Appearance.FontSizeDelta");
			contactLinkLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("contactLinkLabel.Appearance.FontStyleDelta");
			contactLinkLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("contactLinkLabel.Appearance.GradientMode");
			contactLinkLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("contactLinkLabel.Appearance.Image");
			contactLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			contactLinkLabel.Appearance.Options.UseFont = true;
			contactLinkLabel.Appearance.Options.UseImage = true;
			contactLinkLabel.Appearance.Options.UseImageAlign = true;
			contactLinkLabel.Appearance.Options.UseTextOptions = true;
			contactLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			contactLinkLabel.AppearanceDisabled.FontSizeDelta = (int)resources.GetObject("contactLinkLabel.AppearanceDisabled.FontSizeDelta");
			contactLinkLabel.AppearanceDisabled.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("contactLinkLabel.AppearanceDisabled.FontStyleDelta");
			contactLinkLabel.AppearanceDisabled.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("contactLinkLabel.AppearanceDisabled.GradientMode");
			contactLinkLabel.AppearanceDisabled.Image = (System.Drawing.Image)resources.GetObject("contactLinkLabel.AppearanceDisabled.Image");
			contactLinkLabel.AppearanceHovered.FontSizeDelta = (int)resources.GetObject("contactLinkLabel.AppearanceHovered.FontSizeDelta");
			contactLinkLabel.AppearanceHovered.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("contactLinkLabel.AppearanceHovered.FontStyleDelta");
			contactLinkLabel.AppearanceHovered.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("contactLinkLabel.AppearanceHovered.GradientMode");
			contactLinkLabel.AppearanceHovered.Image = (System.Drawing.Image)resources.GetObject("contactLinkLabel.AppearanceHovered.Image");
			contactLinkLabel.AppearancePressed.FontSizeDelta = (int)resources.GetObject("contactLinkLabel.AppearancePressed.FontSizeDelta");
			contactLinkLabel.AppearancePressed.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("contactLinkLabel.AppearancePressed.FontStyleDelta");
			contactLinkLabel.AppearancePressed.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("contactLinkLabel.AppearancePressed.GradientMode");
			contactLinkLabel.AppearancePressed.Image = (System.Drawing.Image)resources.GetObject("contactLinkLabel.AppearancePressed.Image");
			contactLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			contactLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			contactLinkLabel.Name = "contactLinkLabel";
			contactLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(contactLinkLabel_HyperlinkClick);
			resources.ApplyResources(appointmentLinkLabel, "appointmentLinkLabel");
			appointmentLinkLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("appointmentLinkLabel.Appearance.Font");
			appointmentLinkLabel.Appearance.FontSizeDelta = (int)resources.GetObject("appointmentLinkLabel.Appearance.FontSizeDelta");
			appointmentLinkLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("appointmentLinkLabel.Appearance.FontStyleDelta");
			appointmentLinkLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("appointmentLinkLabel.Appearance.GradientMode");
			appointmentLinkLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("appointmentLinkLabel.Appearance.Image");
			appointmentLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			appointmentLinkLabel.Appearance.Options.UseFont = true;
			appointmentLinkLabel.Appearance.Options.UseImage = true;
			appointmentLinkLabel.Appearance.Options.UseImageAlign = true;
			appointmentLinkLabel.Appearance.Options.UseTextOptions = true;
			appointmentLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			appointmentLinkLabel.AppearanceDisabled.FontSizeDelta = (int)resources.GetObject("appointmentLinkLabel.AppearanceDisabled.FontSizeDelta");
			appointmentLinkLabel.AppearanceDisabled.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("appointmentLinkLabel.AppearanceDisabled.FontStyleDelta");
			appointmentLinkLabel.AppearanceDisabled.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("appointmentLinkLabel.AppearanceDisabled.GradientMode");
			appointmentLinkLabel.AppearanceDisabled.Image = (System.Drawing.Image)resources.GetObject("appointmentLinkLabel.AppearanceDisabled.Image");
			appointmentLinkLabel.AppearanceHovered.FontSizeDelta = (int)resources.GetObject("appointmentLinkLabel.AppearanceHovered.FontSizeDelta");
			appointmentLinkLabel.AppearanceHovered.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("appointmentLinkLabel.AppearanceHovered.FontStyleDelta");
			appointmentLinkLabel.AppearanceHovered.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("appointmentLinkLabel.AppearanceHovered.GradientMode");
			appointmentLinkLabel.AppearanceHovered.Image = (System.Drawing.Image)resources.GetObject("appointmentLinkLabel.AppearanceHovered.Image");
			appointmentLinkLabel.AppearancePressed.FontSizeDelta = (int)resources.GetObject("appointmentLinkLabel.AppearancePressed.FontSizeDelta");
			appointmentLinkLabel.AppearancePressed.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("appointmentLinkLabel.AppearancePressed.FontStyleDelta");
			appointmentLinkLabel.AppearancePressed.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("appointmentLinkLabel.AppearancePressed.GradientMode");
			appointmentLinkLabel.AppearancePressed.Image = (System.Drawing.Image)resources.GetObject("appointmentLinkLabel.AppearancePressed.Image");
			appointmentLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			appointmentLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			appointmentLinkLabel.Name = "appointmentLinkLabel";
			appointmentLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(appointmentLinkLabel_HyperlinkClick);
			resources.ApplyResources(dmeLogoPictureBox, "dmeLogoPictureBox");
			dmeLogoPictureBox.Name = "dmeLogoPictureBox";
			dmeLogoPictureBox.TabStop = false;
			resources.ApplyResources(recommendationLabel, "recommendationLabel");
			recommendationLabel.AllowHtmlString = true;
			recommendationLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("recommendationLabel.Appearance.Font");
			recommendationLabel.Appearance.FontSizeDelta = (int)resources.GetObject("recommendationLabel.Appearance.FontSizeDelta");
			recommendationLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("recommendationLabel.Appearance.FontStyleDelta");
			recommendationLabel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("recommendationLabel.Appearance.ForeColor");
			recommendationLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("recommendationLabel.Appearance.GradientMode");
			recommendationLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("recommendationLabel.Appearance.Image");
			recommendationLabel.Appearance.Options.UseFont = true;
			recommendationLabel.Appearance.Options.UseForeColor = true;
			recommendationLabel.Appearance.Options.UseTextOptions = true;
			recommendationLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			recommendationLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			recommendationLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			recommendationLabel.Name = "recommendationLabel";
			resources.ApplyResources(trialProgressControl, "trialProgressControl");
			trialProgressControl.Name = "trialProgressControl";
			trialProgressControl.Properties.AccessibleDescription = resources.GetString("trialProgressControl.Properties.AccessibleDescription");
			trialProgressControl.Properties.AccessibleName = resources.GetString("trialProgressControl.Properties.AccessibleName");
			trialProgressControl.Properties.AllowFocused = false;
			trialProgressControl.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("trialProgressControl.Properties.Appearance.BackColor");
			trialProgressControl.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("trialProgressControl.Properties.Appearance.Font");
			trialProgressControl.Properties.Appearance.FontSizeDelta = (int)resources.GetObject("trialProgressControl.Properties.Appearance.FontSizeDelta");
			trialProgressControl.Properties.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("trialProgressControl.Properties.Appearance.FontStyleDelta");
			trialProgressControl.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("trialProgressControl.Properties.Appearance.GradientMode");
			trialProgressControl.Properties.Appearance.Image = (System.Drawing.Image)resources.GetObject("trialProgressControl.Properties.Appearance.Image");
			trialProgressControl.Properties.AppearanceDisabled.FontSizeDelta = (int)resources.GetObject("trialProgressControl.Properties.AppearanceDisabled.FontSizeDelta");
			trialProgressControl.Properties.AppearanceDisabled.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("trialProgressControl.Properties.AppearanceDisabled.FontStyleDelta");
			trialProgressControl.Properties.AppearanceDisabled.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("trialProgressControl.Properties.AppearanceDisabled.GradientMode");
			trialProgressControl.Properties.AppearanceDisabled.Image = (System.Drawing.Image)resources.GetObject("trialProgressControl.Properties.AppearanceDisabled.Image");
			trialProgressControl.Properties.AppearanceFocused.FontSizeDelta = (int)resources.GetObject("trialProgressControl.Properties.AppearanceFocused.FontSizeDelta");
			trialProgressControl.Properties.AppearanceFocused.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("trialProgressControl.Properties.AppearanceFocused.FontStyleDelta");
			trialProgressControl.Properties.AppearanceFocused.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("trialProgressControl.Properties.AppearanceFocused.GradientMode");
			trialProgressControl.Properties.AppearanceFocused.Image = (System.Drawing.Image)resources.GetObject("trialProgressControl.Properties.AppearanceFocused.Image");
			trialProgressControl.Properties.AppearanceReadOnly.FontSizeDelta = (int)resources.GetObject("trialProgressControl.Properties.AppearanceReadOnly.FontSizeDelta");
			trialProgressControl.Properties.AppearanceReadOnly.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("trialProgressControl.Properties.AppearanceReadOnly.FontStyleDelta");
			trialProgressControl.Properties.AppearanceReadOnly.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("trialProgressControl.Properties.AppearanceReadOnly.GradientMode");
			trialProgressControl.Properties.AppearanceReadOnly.Image = (System.Drawing.Image)resources.GetObject("trialProgressControl.Properties.AppearanceReadOnly.Image");
			trialProgressControl.Properties.AutoHeight = (bool)resources.GetObject("trialProgressControl.Properties.AutoHeight");
			trialProgressControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			trialProgressControl.Properties.EndColor = System.Drawing.Color.LightSteelBlue;
			trialProgressControl.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			trialProgressControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			trialProgressControl.Properties.Maximum = 30;
			trialProgressControl.Properties.StartColor = System.Drawing.Color.LightSteelBlue;
			resources.ApplyResources(controlPanel, "controlPanel");
			controlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			controlPanel.Controls.Add(proceedButton);
			controlPanel.Controls.Add(registerSimpleButton);
			controlPanel.Controls.Add(buySimpleButton);
			controlPanel.Name = "controlPanel";
			resources.ApplyResources(proceedButton, "proceedButton");
			proceedButton.Appearance.Font = (System.Drawing.Font)resources.GetObject("proceedButton.Appearance.Font");
			proceedButton.Appearance.FontSizeDelta = (int)resources.GetObject("proceedButton.Appearance.FontSizeDelta");
			proceedButton.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("proceedButton.Appearance.FontStyleDelta");
			proceedButton.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("proceedButton.Appearance.ForeColor");
			proceedButton.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("proceedButton.Appearance.GradientMode");
			proceedButton.Appearance.Image = (System.Drawing.Image)resources.GetObject("proceedButton.Appearance.Image");
			proceedButton.Appearance.Options.UseFont = true;
			proceedButton.Appearance.Options.UseForeColor = true;
			proceedButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			proceedButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			proceedButton.ImageOptions.ImageIndex = 0;
			proceedButton.ImageOptions.ImageList = proceedButtonImages;
			proceedButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			proceedButton.ImageOptions.ImageToTextIndent = 10;
			proceedButton.Name = "proceedButton";
			resources.ApplyResources(proceedButtonImages, "proceedButtonImages");
			proceedButtonImages.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("proceedButtonImages.ImageStream");
			proceedButtonImages.Images.SetKeyName(0, "Continue with demo32.png");
			proceedButtonImages.Images.SetKeyName(1, "CloseApp.png");
			resources.ApplyResources(registerSimpleButton, "registerSimpleButton");
			registerSimpleButton.Appearance.Font = (System.Drawing.Font)resources.GetObject("registerSimpleButton.Appearance.Font");
			registerSimpleButton.Appearance.FontSizeDelta = (int)resources.GetObject("registerSimpleButton.Appearance.FontSizeDelta");
			registerSimpleButton.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("registerSimpleButton.Appearance.FontStyleDelta");
			registerSimpleButton.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("registerSimpleButton.Appearance.ForeColor");
			registerSimpleButton.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("registerSimpleButton.Appearance.GradientMode");
			registerSimpleButton.Appearance.Image = (System.Drawing.Image)resources.GetObject("registerSimpleButton.Appearance.Image");
			registerSimpleButton.Appearance.Options.UseFont = true;
			registerSimpleButton.Appearance.Options.UseForeColor = true;
			registerSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			registerSimpleButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("registerSimpleButton.ImageOptions.Image");
			registerSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			registerSimpleButton.ImageOptions.ImageToTextIndent = 15;
			registerSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			registerSimpleButton.Name = "registerSimpleButton";
			registerSimpleButton.Click += new System.EventHandler(registerSimpleButton_Click);
			resources.ApplyResources(buySimpleButton, "buySimpleButton");
			buySimpleButton.Appearance.Font = (System.Drawing.Font)resources.GetObject("buySimpleButton.Appearance.Font");
			buySimpleButton.Appearance.FontSizeDelta = (int)resources.GetObject("buySimpleButton.Appearance.FontSizeDelta");
			buySimpleButton.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("buySimpleButton.Appearance.FontStyleDelta");
			buySimpleButton.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("buySimpleButton.Appearance.ForeColor");
			buySimpleButton.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("buySimpleButton.Appearance.GradientMode");
			buySimpleButton.Appearance.Image = (System.Drawing.Image)resources.GetObject("buySimpleButton.Appearance.Image");
			buySimpleButton.Appearance.Options.UseFont = true;
			buySimpleButton.Appearance.Options.UseForeColor = true;
			buySimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			buySimpleButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("buySimpleButton.ImageOptions.Image");
			buySimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			buySimpleButton.ImageOptions.ImageToTextIndent = 15;
			buySimpleButton.Name = "buySimpleButton";
			buySimpleButton.Click += new System.EventHandler(buySimpleButton_Click);
			resources.ApplyResources(versionInfoLabel, "versionInfoLabel");
			versionInfoLabel.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("versionInfoLabel.Appearance.BackColor");
			versionInfoLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("versionInfoLabel.Appearance.Font");
			versionInfoLabel.Appearance.FontSizeDelta = (int)resources.GetObject("versionInfoLabel.Appearance.FontSizeDelta");
			versionInfoLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("versionInfoLabel.Appearance.FontStyleDelta");
			versionInfoLabel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("versionInfoLabel.Appearance.ForeColor");
			versionInfoLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("versionInfoLabel.Appearance.GradientMode");
			versionInfoLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("versionInfoLabel.Appearance.Image");
			versionInfoLabel.Appearance.Options.UseBackColor = true;
			versionInfoLabel.Appearance.Options.UseFont = true;
			versionInfoLabel.Appearance.Options.UseForeColor = true;
			versionInfoLabel.Appearance.Options.UseTextOptions = true;
			versionInfoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			versionInfoLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			versionInfoLabel.Name = "versionInfoLabel";
			closeFormTimer.Interval = 5000;
			closeFormTimer.Tick += new System.EventHandler(closeFormTimer_Tick);
			registrationTimer.Interval = 42;
			registrationTimer.Tick += new System.EventHandler(registrationTimer_Tick);
			resources.ApplyResources(welcomeLabel, "welcomeLabel");
			welcomeLabel.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("welcomeLabel.Appearance.BackColor");
			welcomeLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("welcomeLabel.Appearance.Font");
			welcomeLabel.Appearance.FontSizeDelta = (int)resources.GetObject("welcomeLabel.Appearance.FontSizeDelta");
			welcomeLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("welcomeLabel.Appearance.FontStyleDelta");
			welcomeLabel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("welcomeLabel.Appearance.ForeColor");
			welcomeLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("welcomeLabel.Appearance.GradientMode");
			welcomeLabel.Appearance.Image = (System.Drawing.Image)resources.GetObject("welcomeLabel.Appearance.Image");
			welcomeLabel.Appearance.Options.UseBackColor = true;
			welcomeLabel.Appearance.Options.UseFont = true;
			welcomeLabel.Appearance.Options.UseForeColor = true;
			welcomeLabel.Appearance.Options.UseTextOptions = true;
			welcomeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			welcomeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			welcomeLabel.Name = "welcomeLabel";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = proceedButton;
			ControlBox = false;
			Controls.Add(mainPanel);
			Controls.Add(versionInfoLabel);
			Controls.Add(logoPictureBox);
			Controls.Add(welcomeLabel);
			FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SplashScreen";
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)logoPictureBox).EndInit();
			((System.ComponentModel.ISupportInitialize)mainPanel).EndInit();
			mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)commonInfoPanel).EndInit();
			commonInfoPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)contactsPanel).EndInit();
			contactsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dmeLogoPictureBox).EndInit();
			((System.ComponentModel.ISupportInitialize)trialProgressControl.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)controlPanel).EndInit();
			controlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)proceedButtonImages).EndInit();
			((System.ComponentModel.ISupportInitialize)behaviorManager1).EndInit();
			ResumeLayout(false);
		}
	}
}
