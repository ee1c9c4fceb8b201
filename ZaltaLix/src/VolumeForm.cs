/*
 * Shows a borderless pop-up with two vertical volume sliders, one for video and one for guide
 * audio, and a mute/unmute button pair for each, all reading and writing the ViewerConfig held in
 * config. The constructor builds the controls, sets accessible names and tooltips, and subscribes
 * to the config's LanguageChanged event. SetValue copies the config's volumes and mute flags into
 * the controls, while the Scroll and Click handlers write each change straight back to config. The
 * form hides itself whenever it loses activation. Most handlers catch exceptions and report them
 * through SyveRex.ErrMsg.Show instead of letting them propagate.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	public class VolumeForm : Form
	{
		#region 宣言

		/// <summary>
		/// Every handler reads from and writes to the config through this field, so control state
		/// and config values stay in step only while they all go through it.
		/// </summary>
		protected ViewerConfig config;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TrackBar videoVolumeBar;
		private System.Windows.Forms.Button applyVideoMuteButton;
		private System.Windows.Forms.Button releaseVideoMuteButton;
		private System.Windows.Forms.Button applyGuideMuteButton;
		private System.Windows.Forms.Button releaseGuideMuteButton;
		private System.Windows.Forms.TrackBar guideVolumeBar;
		private System.Windows.Forms.ToolTip toolTip;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// VolumeForm クラスのインスタンスを初期化します。
		/// </summary>
		public VolumeForm(ref ViewerConfig _config)
		{
			// Any exception during setup is reported and swallowed, so the constructor returns
			// normally even if some controls were left without names, tooltips or the language
			// subscription.
			try 
			{
				// This must run first: it creates every control used below, and the following
				// lines would throw NullReferenceException without it.
				InitializeComponent();

				this.config = _config;
            
				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.videoVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.VideoVolume, this.videoVolumeBar.Value);
				// Slider names include the current value. At this point that value is the designer
				// default of 100, so they read as "<label>: 100" until SetValue or a Scroll
				// handler refreshes them.
				this.guideVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.SyncedAudioVolume, this.guideVolumeBar.Value);
				this.applyVideoMuteButton.AccessibleName = Properties.Resources.MuteVideoAudio;
				this.releaseVideoMuteButton.AccessibleName = Properties.Resources.EnableVideoAudio;
				this.applyGuideMuteButton.AccessibleName = Properties.Resources.MuteSyncedAudio;
				this.releaseGuideMuteButton.AccessibleName = Properties.Resources.EnableSyncedAudio;
				// ツールチップを表示
				this.toolTip.SetToolTip(this.videoVolumeBar, this.videoVolumeBar.Value.ToString());
				// Slider tooltips carry only the number, so they do not depend on the language and
				// OnLanguageChanged leaves them alone.
				this.toolTip.SetToolTip(this.guideVolumeBar, this.guideVolumeBar.Value.ToString());
				this.toolTip.SetToolTip(this.applyVideoMuteButton, Properties.Resources.MuteVideoAudio);
				this.toolTip.SetToolTip(this.releaseVideoMuteButton, Properties.Resources.EnableVideoAudio);
				this.toolTip.SetToolTip(this.applyGuideMuteButton, Properties.Resources.MuteSyncedAudio);
				this.toolTip.SetToolTip(this.releaseGuideMuteButton, Properties.Resources.EnableSyncedAudio);

				// ビューワーで言語が変更されたときのイベント
				config.LanguageChanged += OnLanguageChanged;
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region メソッド

		#region public

		/// <summary>
		/// The constructor never reads the config's volumes or mute flags, so this method must be
		/// called before the form is shown to bring the controls in line with config.
		/// </summary>
		public void SetValue()
		{
			try
			{
				// All four config values are read into locals before any control is touched, and
				// each branch below uses those copies.
				int   video_volume   = this.config.VideoVolume;
				bool  video_is_mute  = this.config.IsVideoMute;
				int   guide_volume   = this.config.GuideVolume;
				bool  guide_is_mute  = this.config.IsGuideMute;

				#region Videoのコントロールに、値を設定する

				// 音量が設定の最小値より小さい場合
				if (video_volume < this.videoVolumeBar.Minimum)
				{ this.videoVolumeBar.Value = this.videoVolumeBar.Minimum; }
				// 音量が設定の最大値より大きい場合
				else if (video_volume > this.videoVolumeBar.Maximum)
				{ this.videoVolumeBar.Value = this.videoVolumeBar.Maximum; }
				// 上記以外の場合
				else
				{ this.videoVolumeBar.Value = video_volume; }

				#endregion

				#region Guideのコントロールに、値を設定する

				// 音量が設定の最小値より小さい場合
				if (guide_volume < this.guideVolumeBar.Minimum)
				{ this.guideVolumeBar.Value = this.guideVolumeBar.Minimum; }
				// 音量が設定の最大値より大きい場合
				else if (guide_volume > this.guideVolumeBar.Maximum)
				{ this.guideVolumeBar.Value = this.guideVolumeBar.Maximum; }
				// 上記以外の場合
				else
				{ this.guideVolumeBar.Value = guide_volume; }

				#endregion

				#region Video,Guide共通のコントロールに、値を設定する

				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.videoVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.VideoVolume, this.videoVolumeBar.Value);
				// These names are built from the clamped slider value, not from the raw config
				// value, so they describe what the user actually sees.
				this.guideVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.SyncedAudioVolume, this.guideVolumeBar.Value);

				// ツールチップを表示
				this.toolTip.SetToolTip(this.videoVolumeBar, this.videoVolumeBar.Value.ToString());
				this.toolTip.SetToolTip(this.guideVolumeBar, this.guideVolumeBar.Value.ToString());

				// ミュート（有効/解除）ボタンの表示と、音量バーの使用可/不可を制御する
				this.applyVideoMuteButton.Visible = !video_is_mute;
				// Each apply/release pair shares one location, at (15,118) for video and (66,118)
				// for guide. Making their Visible flags opposite keeps exactly one button of each
				// pair on screen.
				this.releaseVideoMuteButton.Visible = video_is_mute;
				// A muted slider is disabled but keeps its value, so unmuting restores the earlier
				// volume.
				this.videoVolumeBar.Enabled = !video_is_mute;

				this.applyGuideMuteButton.Visible = !guide_is_mute;
				this.releaseGuideMuteButton.Visible = guide_is_mute;
				this.guideVolumeBar.Enabled = !guide_is_mute;

				#endregion
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#endregion

		#region イベント

		private void videoVolumeBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				// Config is updated on every Scroll step. The slider's range guarantees the stored
				// value is between 0 and 100.
				config.VideoVolume = this.videoVolumeBar.Value;
        
				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.videoVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.VideoVolume, this.videoVolumeBar.Value);

				// ツールチップを表示
				this.toolTip.SetToolTip(this.videoVolumeBar, this.videoVolumeBar.Value.ToString());
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void guideVolumeBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				config.GuideVolume = this.guideVolumeBar.Value;
        
				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.guideVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.SyncedAudioVolume, this.guideVolumeBar.Value);

				// ツールチップを表示
				this.toolTip.SetToolTip(this.guideVolumeBar, this.guideVolumeBar.Value.ToString());
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Muting only flips the flag and swaps the buttons. The volume in config and on the slider
		/// is left unchanged.
		/// </summary>
		private void applyVideoMuteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// ミュート有効
				config.IsVideoMute = true;

				// ミュート（有効/解除）ボタンの表示と、音量バーの使用可/不可を制御する
				this.applyVideoMuteButton.Visible = false;
				this.releaseVideoMuteButton.Visible = true;
				this.videoVolumeBar.Enabled = false;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void applyGuideMuteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// ミュート有効
				config.IsGuideMute = true;

				// ミュート（有効/解除）ボタンの表示と、音量バーの使用可/不可を制御する
				this.applyGuideMuteButton.Visible = false;
				this.releaseGuideMuteButton.Visible = true;
				this.guideVolumeBar.Enabled = false;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// This undoes applyVideoMuteButton_Click step for step, re-enabling the slider at whatever
		/// value it already had.
		/// </summary>
		private void releaseVideoMuteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// ミュート解除
				config.IsVideoMute = false;

				// ミュート（有効/解除）ボタンの表示と、音量バーの使用可/不可を制御する
				this.applyVideoMuteButton.Visible = true;
				this.releaseVideoMuteButton.Visible = false;
				this.videoVolumeBar.Enabled = true;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		private void releaseGuideMuteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// ミュート解除
				config.IsGuideMute = false;

				// ミュート（有効/解除）ボタンの表示と、音量バーの使用可/不可を制御する
				this.applyGuideMuteButton.Visible = true;
				this.releaseGuideMuteButton.Visible = false;
				this.guideVolumeBar.Enabled = true;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーが押されたときのイベント (Space キーでのフォーム移動を無効にする)
		/// </summary>
		private void This_KeyDown(object sender, KeyEventArgs e)
		{
			// This handler is attached to the KeyDown event of all six controls. If a button has
			// focus and Space is pressed without Ctrl, the handler returns without raising the
			// form's own KeyDown, so form-level handlers never see it. Every other key, and Space
			// on a slider, is passed on through OnKeyDown.
			try
			{
				// 変数宣言
				Button bt = sender as Button;

				// フォーカスがボタンにあり、スペースキーが押されていたとき
				if (bt != null && e.KeyCode == Keys.Space && !e.Control)
				{
					// イベントを横取りする
					return;
				}

				// 横取りしない場合、キーが押されたときのイベント
				this.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーの押下状態が解除されたときのイベント (Space キーでのフォーム移動を無効にする)
		/// </summary>
		private void This_KeyUp(object sender, KeyEventArgs e)
		{
			// Unlike KeyDown, every key release is passed on to the form, including Space on a
			// button.
			try
			{
				// キーの押下状態が解除されたときのイベント
				this.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		///  フォームが非アクティブになったときのイベント
		/// </summary>
		private void VolumeForm_Deactivate(object sender, EventArgs e)
		{
			// Hiding instead of closing keeps the form instance and its controls alive, so the
			// same form can be shown again later. Clicking anywhere outside it triggers this.
			try
			{
				// フォームを非表示にする
				this.Hide();
			}
			catch( Exception ex )
			{
				SyveRex.ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// 言語が変更されたときのイベント
		/// </summary>
		private void OnLanguageChanged(object sender, EventArgs e)
		{
			// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
			this.videoVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.VideoVolume, this.videoVolumeBar.Value);
			this.guideVolumeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.SyncedAudioVolume, this.guideVolumeBar.Value);
			// This handler has no try/catch, so an exception here goes back to whatever raised
			// LanguageChanged.
			this.applyVideoMuteButton.AccessibleName = Properties.Resources.MuteVideoAudio;
			this.releaseVideoMuteButton.AccessibleName = Properties.Resources.EnableVideoAudio;
			this.applyGuideMuteButton.AccessibleName = Properties.Resources.MuteSyncedAudio;
			this.releaseGuideMuteButton.AccessibleName = Properties.Resources.EnableSyncedAudio;

			// ツールチップを表示
			this.toolTip.SetToolTip(this.applyVideoMuteButton, Properties.Resources.MuteVideoAudio);
			this.toolTip.SetToolTip(this.releaseVideoMuteButton, Properties.Resources.EnableVideoAudio);
			this.toolTip.SetToolTip(this.applyGuideMuteButton, Properties.Resources.MuteSyncedAudio);
			this.toolTip.SetToolTip(this.releaseGuideMuteButton, Properties.Resources.EnableSyncedAudio);
		}

		#endregion

		#region 生成されたコード

		/// <summary>
		/// 使用されているリソースに、後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the ToolTip, because the designer creates it with that container.
			// Disposing the container therefore releases the tooltip as well.
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeForm));
			this.videoVolumeBar = new System.Windows.Forms.TrackBar();
			this.applyVideoMuteButton = new System.Windows.Forms.Button();
			this.releaseVideoMuteButton = new System.Windows.Forms.Button();
			this.applyGuideMuteButton = new System.Windows.Forms.Button();
			this.releaseGuideMuteButton = new System.Windows.Forms.Button();
			this.guideVolumeBar = new System.Windows.Forms.TrackBar();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.videoVolumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideVolumeBar)).BeginInit();
            this.SuspendLayout();
            // 
            // videoVolumeBar
            // 
            this.videoVolumeBar.LargeChange = 10;
            this.videoVolumeBar.Location = new System.Drawing.Point(12, 12);
            this.videoVolumeBar.Maximum = 100;
            this.videoVolumeBar.Name = "videoVolumeBar";
            this.videoVolumeBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.videoVolumeBar.Size = new System.Drawing.Size(45, 100);
            this.videoVolumeBar.TabIndex = 0;
            this.videoVolumeBar.TickFrequency = 10;
            this.videoVolumeBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.videoVolumeBar.Value = 100;
            this.videoVolumeBar.Scroll += new System.EventHandler(this.videoVolumeBar_Scroll);
            this.videoVolumeBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.videoVolumeBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // applyVideoMuteButton
            // 
            this.applyVideoMuteButton.Image = ((System.Drawing.Image)(resources.GetObject("applyVideoMuteButton.Image")));
            this.applyVideoMuteButton.Location = new System.Drawing.Point(15, 118);
            this.applyVideoMuteButton.Name = "applyVideoMuteButton";
            this.applyVideoMuteButton.Size = new System.Drawing.Size(35, 35);
            this.applyVideoMuteButton.TabIndex = 1;
            this.applyVideoMuteButton.UseVisualStyleBackColor = true;
            this.applyVideoMuteButton.Click += new System.EventHandler(this.applyVideoMuteButton_Click);
            this.applyVideoMuteButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.applyVideoMuteButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // releaseVideoMuteButton
            // 
            this.releaseVideoMuteButton.Image = ((System.Drawing.Image)(resources.GetObject("releaseVideoMuteButton.Image")));
            this.releaseVideoMuteButton.Location = new System.Drawing.Point(15, 118);
            this.releaseVideoMuteButton.Name = "releaseVideoMuteButton";
            this.releaseVideoMuteButton.Size = new System.Drawing.Size(35, 35);
            this.releaseVideoMuteButton.TabIndex = 2;
            this.releaseVideoMuteButton.UseVisualStyleBackColor = true;
            this.releaseVideoMuteButton.Click += new System.EventHandler(this.releaseVideoMuteButton_Click);
            this.releaseVideoMuteButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.releaseVideoMuteButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // applyGuideMuteButton
            // 
            this.applyGuideMuteButton.Image = ((System.Drawing.Image)(resources.GetObject("applyGuideMuteButton.Image")));
            this.applyGuideMuteButton.Location = new System.Drawing.Point(66, 118);
            this.applyGuideMuteButton.Name = "applyGuideMuteButton";
            this.applyGuideMuteButton.Size = new System.Drawing.Size(35, 35);
            this.applyGuideMuteButton.TabIndex = 4;
            this.applyGuideMuteButton.UseVisualStyleBackColor = true;
            this.applyGuideMuteButton.Click += new System.EventHandler(this.applyGuideMuteButton_Click);
            this.applyGuideMuteButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.applyGuideMuteButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // releaseGuideMuteButton
            // 
            this.releaseGuideMuteButton.Image = ((System.Drawing.Image)(resources.GetObject("releaseGuideMuteButton.Image")));
            this.releaseGuideMuteButton.Location = new System.Drawing.Point(66, 118);
            this.releaseGuideMuteButton.Name = "releaseGuideMuteButton";
            this.releaseGuideMuteButton.Size = new System.Drawing.Size(35, 35);
            this.releaseGuideMuteButton.TabIndex = 5;
            this.releaseGuideMuteButton.UseVisualStyleBackColor = true;
            this.releaseGuideMuteButton.Click += new System.EventHandler(this.releaseGuideMuteButton_Click);
            this.releaseGuideMuteButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.releaseGuideMuteButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // guideVolumeBar
            // 
            this.guideVolumeBar.LargeChange = 10;
            this.guideVolumeBar.Location = new System.Drawing.Point(63, 12);
            this.guideVolumeBar.Maximum = 100;
            this.guideVolumeBar.Name = "guideVolumeBar";
            this.guideVolumeBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.guideVolumeBar.Size = new System.Drawing.Size(45, 100);
            this.guideVolumeBar.TabIndex = 3;
            this.guideVolumeBar.TickFrequency = 10;
            this.guideVolumeBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.guideVolumeBar.Value = 100;
            this.guideVolumeBar.Scroll += new System.EventHandler(this.guideVolumeBar_Scroll);
            this.guideVolumeBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.guideVolumeBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // VolumeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(119, 162);
            this.Controls.Add(this.applyGuideMuteButton);
            this.Controls.Add(this.releaseGuideMuteButton);
            this.Controls.Add(this.guideVolumeBar);
            this.Controls.Add(this.applyVideoMuteButton);
            this.Controls.Add(this.releaseVideoMuteButton);
            this.Controls.Add(this.videoVolumeBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VolumeForm";
            this.ShowInTaskbar = false;
            this.Text = "音量調整";
            this.Deactivate += new System.EventHandler(this.VolumeForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.videoVolumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideVolumeBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
