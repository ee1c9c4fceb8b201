/*
 * Runs the File menu of the subtitle editor: opening project files and the backup, saving, and
 * importing or exporting subtitle data in several formats, with the file work itself delegated to
 * dataManager. Handlers that replace the loaded data call OnDiscard first and stop when it returns
 * false. They then show a dialog and call dataManager. Imports that may carry their own offset
 * copy data.ShiftedSpan into dshow, and most imports then call
 * SwitchSubGridForEditingControlEnabled(false). Handlers that use a plain file dialog store that
 * file's folder in EditorConfig, so the next dialog of the same kind opens there. Opening a
 * project also derives the player frame rate from data.TimeCode and can open the associated media,
 * while the isForbidden flags hold back display updates. Every handler catches all exceptions and
 * reports them through ErrMsg.Show.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZaltaLix;
using SyveRex;
using BRARITIX;

namespace ObneVel
{
	public partial class Editor : ZaltaLix.Player
	{
		/// <summary>
		/// Opens one or more project files, sets the player's frame rate and offset from what was
		/// loaded, and then offers to open the media file recorded in the project. If the user
		/// declines, or no such media file exists, the media currently open in the player is
		/// written into the new data instead.
		/// </summary>
		public void OpenOxkFile(object sender, EventArgs e)
		{
			try
			{
				// When OnDiscard returns false, the handler returns before any dialog is shown,
				// and the loaded data stays as it was.
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					// The edition decides the project extension, oxc for the community edition and
					// oxk otherwise; SaveAs makes the same choice, so files are saved with the
					// extension this dialog filters on.
					if(edition == EnumEdition.OkosukeCommunity)
					{
						ofd.Filter		= string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.OkosukeCommunity, "oxc");
						ofd.DefaultExt	= "oxc";
					}
					else
					{
						ofd.Filter		= string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Okosuke, "oxk");
						ofd.DefaultExt	= "oxk";
					}
					ofd.InitialDirectory = ((EditorConfig)(config)).OxkDialogDirectory;
					// With several files selected, ofd.FileName is the first of them, and the
					// remembered folder at the end of the method comes from that file.
					ofd.Multiselect = true;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						SeldaVex.TimeSpan	offset;

						// A single file goes through OpenOxkFile with false as its last argument,
						// while several go through OpenOxkFiles; both report the offset that is
						// then applied to dshow.
						if(ofd.FileNames.Length <= 1)
						{
							dataManager.OpenOxkFile(ofd.FileName, out offset, false);
						}
						else
						{
							dataManager.OpenOxkFiles(ofd.FileNames, out offset);
						}

						// The frame rate follows the loaded project's time code. It defaults to
						// 29.97, and the community edition and DeciSeconds always use 10.0, a
						// tenth-of-a-second grid. For example, a NonDropFrames25_0 project gets 25.0 unless
						// the edition is community.
						double rate = 29.97;
						if(edition == EnumEdition.OkosukeCommunity || data.TimeCode == SeldaVex.TimeCode.DeciSeconds)
						{
							rate = 10.0;
						}
						else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames23_976)
						{
							rate = 23.976;
						}
						else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames24_0)
						{
							rate = 24.0;
						}
						else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames25_0)
						{
							rate = 25.0;
						}

						dshow.SetFrameRate(rate);
						// Sets the offset reported by the open call; it is overwritten again with
						// data.ShiftedSpan below when media opens successfully.
						dshow.ShiftedSpan = offset;

						string mediaFileName = dataManager.GetMediaFileName();
						// The checks short-circuit, so the Yes/No question only appears when the
						// name is non-empty and the file exists on disk.
						if(string.IsNullOrEmpty(mediaFileName) == false && File.Exists(mediaFileName) == true &&
							MessageBox.Show(string.Format(Properties.Resources.OpenAssociatedMediaMessageFormat, mediaFileName), Properties.Resources.OpenAssociatedMedia, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// Every update and paint flag is raised before the media is opened and
							// the waveform panel is rebuilt. Both exit paths of this branch lower
							// them again in the same order: paint and guide first, then
							// SwitchEnabledControlMedia, then the update flags, then one
							// PositionTimer_Tick.
							isForbiddenUpdatePosition	= true;
							isForbiddenUpdateSub		= true;
							isForbiddenUpdateSub2		= true;
							isForbiddenUpdateGuide		= true;
							isForbiddenUpdateSign		= true;
							isForbiddenPaint			= true;
							isForbiddenDrawGuide		= true;

							// The project's wave setting picks between showing the waveform panel
							// and keeping it hidden.
							if(dataManager.GetUsesWave() == true)
							{
								soundWavePanel.Enabled = true;
								ShowSoundWavePanel(this, EventArgs.Empty);
								// ここでわざと必ず非表示にする
								dataManager.HideSoundWave();

								// Any earlier waveform is cleared only when a wav file name is
								// recorded, so a project without one skips
								// ClearSoundWaveAndSubRect.
								if(string.IsNullOrEmpty(dataManager.OpenedWavFileName) == false)
								{
									dataManager.ClearSoundWaveAndSubRect();
								}

								if(base.OpenMediaFromFileName(mediaFileName) == true)
								{
									dshow.OpenedFileName = mediaFileName;
									// When DrawSoundWave returns false, both wave menu items are
									// hidden and this return skips the playback settings below,
									// the aspect ratio, SwitchSubGridForEditingControlEnabled and
									// the stored dialog folder.
									if(DrawSoundWave() == false)
									{
										// 波形が無い場合は非表示で始める
										isForbiddenPaint			= false;
										isForbiddenDrawGuide		= false;
										showWaveToolStripMenuItem.Enabled			= false;
										showWaveToolStripMenuItem.Visible			= false;
										hideWaveToolStripMenuItem.Enabled			= false;
										hideWaveToolStripMenuItem.Visible			= false;
										SwitchEnabledControlMedia();
										isForbiddenUpdatePosition	= false;
										isForbiddenUpdateSub		= false;
										isForbiddenUpdateSub2		= false;
										isForbiddenUpdateGuide		= false;
										isForbiddenUpdateSign		= false;
										// The timer handler is called directly to refresh the
										// position display once, now that updates are allowed
										// again.
										PositionTimer_Tick(this, EventArgs.Empty);
										return;
									}
									// After media opens, the player takes the project's offset,
									// the speed ratio from config and the equalizer gains, and the
									// speed button is enabled.
									dshow.ShiftedSpan			= data.ShiftedSpan;
									dshow.Rate					= ((EditorConfig)(config)).SpeedRatio;
									dshow.Gains					= equalizerForm.Gains;
									speedRatioButton.Enabled	= true;
								}
								else
								{
									HideSoundWavePanel(this, EventArgs.Empty);
								}
								// Only the hide-wave item is offered while the waveform is shown;
								// this is also set when opening the media failed and the panel was
								// hidden.
								showWaveToolStripMenuItem.Enabled			= false;
								showWaveToolStripMenuItem.Visible			= false;
								hideWaveToolStripMenuItem.Enabled			= true;
								hideWaveToolStripMenuItem.Visible			= true;
							}
							else
							{
								// Without a wave, the panel is hidden and neither wave menu item
								// is offered, whether or not the media opens.
								HideSoundWavePanel(this, EventArgs.Empty);
								if(string.IsNullOrEmpty(dataManager.OpenedWavFileName) == false)
								{
									dataManager.ClearSoundWaveAndSubRect();
								}

								if(base.OpenMediaFromFileName(mediaFileName) == true)
								{
									dshow.ShiftedSpan			= data.ShiftedSpan;
									dshow.Rate					= ((EditorConfig)(config)).SpeedRatio;
									dshow.Gains					= equalizerForm.Gains;
									speedRatioButton.Enabled	= true;
								}
								showWaveToolStripMenuItem.Enabled			= false;
								showWaveToolStripMenuItem.Visible			= false;
								hideWaveToolStripMenuItem.Visible			= false;
								hideWaveToolStripMenuItem.Enabled			= false;
							}

							if(edition != EnumEdition.OkosukeCommunity)
							{
								Size ratio = dataManager.GetAspectRatio();
								// A project ratio is applied only when both sides are positive; a
								// 0x0 ratio keeps whatever ratio dshow already has.
								if(ratio.Width > 0 && ratio.Height > 0)
								{
									dshow.AspectRatio = ratio;
								}
							}

							isForbiddenPaint			= false;
							isForbiddenDrawGuide		= false;
							SwitchEnabledControlMedia();
							isForbiddenUpdatePosition	= false;
							isForbiddenUpdateSub		= false;
							isForbiddenUpdateSub2		= false;
							isForbiddenUpdateGuide		= false;
							isForbiddenUpdateSign		= false;
							PositionTimer_Tick(this, EventArgs.Empty);
						}
						else
						{
							// In this case the newly loaded data records the player's current
							// media, its aspect ratio, and whether a wave is in use, which counts
							// as true whenever isHideSoundWave is non-null.
							dataManager.SetMediaFileName(dshow.OpenedFileName);
							dataManager.SetAspectRatio(dshow.AspectRatio);
							dataManager.SetUsesWave(isHideSoundWave != null);
						}

						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).OxkDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				// Any failure in loading, the dialogs or media setup ends up here, with the
				// exception and current method passed to ErrMsg.Show.
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Loads the backup project from a fixed location under the local application data folder.
		/// It applies the same frame-rate mapping and offset as OpenOxkFile, but it never offers
		/// the associated media and never changes a remembered dialog folder.
		/// </summary>
		public void OpenBackupFile(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				// The backup lives under the local application data folder, in a MASC
				// subfolder, with the name taken from config.
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", ((EditorConfig)(config)).BackupFileName);

				// OnDiscard has already run at this point, so a missing backup shows a message
				// only after the user has been asked about the current data.
				if(File.Exists(path) == false)
				{
					MessageBox.Show(Properties.Resources.BackupFileNotFoundMessage);
					return;
				}

				SeldaVex.TimeSpan offset;
				// The last argument is true here, whereas the normal open dialog passes false.
				dataManager.OpenOxkFile(path, out offset, true);

				// Keep this mapping in step with the one in OpenOxkFile: community edition or
				// DeciSeconds give 10.0, the three named non-drop codes give 23.976, 24.0 or 25.0,
				// and anything else stays 29.97.
				double rate = 29.97;
				if(edition == EnumEdition.OkosukeCommunity || data.TimeCode == SeldaVex.TimeCode.DeciSeconds)
				{
					rate = 10.0;
				}
				else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames23_976)
				{
					rate = 23.976;
				}
				else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames24_0)
				{
					rate = 24.0;
				}
				else if(data.TimeCode == SeldaVex.TimeCode.NonDropFrames25_0)
				{
					rate = 25.0;
				}

				dshow.SetFrameRate(rate);
				dshow.ShiftedSpan = offset;

				SwitchSubGridForEditingControlEnabled(false);
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes over the file the data was opened from or last saved to; when no such name exists
		/// yet, it goes through SaveAs to ask for one.
		/// </summary>
		public void Save(object sender, EventArgs e)
		{
			try
			{
				if(string.IsNullOrEmpty(dataManager.OpenedFileName) == true)
				{
					SaveAs(sender, e);
				}
				else
				{
					dataManager.SaveOverride();
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Asks for a target name and saves under it; it calls no OnDiscard, since the loaded data
		/// stays. The remembered folder changes only if SaveWithName returns without throwing.
		/// </summary>
		public void SaveAs(object sender, EventArgs e)
		{
			try
			{
				using(SaveFileDialog sfd = new SaveFileDialog())
				{
					if(edition == EnumEdition.OkosukeCommunity)
					{
						sfd.Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.OkosukeCommunity, "oxc");
						sfd.DefaultExt = "oxc";
					}
					else
					{
						sfd.Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Okosuke, "oxk");
						sfd.DefaultExt = "oxk";
					}
					sfd.InitialDirectory	= ((EditorConfig)(config)).OxkDialogDirectory;

					if(sfd.ShowDialog() == DialogResult.OK)
					{
						dataManager.SaveWithName(sfd.FileName);
						((EditorConfig)(config)).OxkDialogDirectory = Path.GetDirectoryName(sfd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Replaces the data with an imported text file, passing the player's current offset
		/// together with the time code and frame unit from config, not from the loaded data.
		/// </summary>
		public void ImportWritingText(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter				= string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Text, "txt");
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportWritingText(ofd.FileName, dshow.ShiftedSpan, ((EditorConfig)(config)).TimeCode, ((EditorConfig)(config)).FrameUnit);

						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Exports without calling OnDiscard, since the loaded data is only read; the folder is
		/// shared with all other imports and exports.
		/// </summary>
		public void ExportWritingText(object sender, EventArgs e)
		{
			try
			{
				using(SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Filter				= string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Text, "txt");
					sfd.DefaultExt			= "txt";
					sfd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(sfd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportWritingText(sfd.FileName);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(sfd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Unlike the WebVtt, SRV3, XSubtitle, NAB and CSV imports, this handler does not copy
		/// data.ShiftedSpan into dshow after importing.
		/// </summary>
		public void ImportFromSrt(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "SRT", "srt");
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromSrt(ofd.FileName);
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ImportFromSbv(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					// The extension argument packs two patterns, sbv and sub, separated by a
					// semicolon, so the filter covers both.
					ofd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "SubViewer", "sbv;*.sub");
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromSbv(ofd.FileName);
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports one or two files chosen in ImportFromLambdaForm, which gets the config; the
		/// folder is not updated here.
		/// </summary>
		public void ImportFromLambda(object sender, EventArgs e)
		{
			try
			{
				// Lambda import is refused for MilliSeconds and DeciSeconds time codes. The check runs before
				// OnDiscard, so a refusal never discards the current work.
				if(((EditorConfig)(config)).TimeCode == SeldaVex.TimeCode.MilliSeconds || ((EditorConfig)(config)).TimeCode == SeldaVex.TimeCode.DeciSeconds)
				{
					MessageBox.Show(Properties.Resources.CannotImportWithThisTimecodeMessage);
					return;
				}

				if(OnDiscard() == false)
				{
					return;
				}

				using(ImportFromLambdaForm form = new ImportFromLambdaForm((EditorConfig)(config)))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						// With the second file disabled, null is passed as its name and 0 as its
						// title.
						if(form.EnabledFile2 == false)
						{
							dataManager.ImportFromLambda(form.FileName1, form.Title1, null, 0, form.DefaultArrangement, form.InsertsHangingIndent);
						}
						else
						{
							dataManager.ImportFromLambda(form.FileName1, form.Title1, form.FileName2, form.Title2, form.DefaultArrangement, form.InsertsHangingIndent);
						}

						SwitchSubGridForEditingControlEnabled(false);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Uses the same time code restriction as the import, and calls no OnDiscard because
		/// nothing is replaced.
		/// </summary>
		public void ExportToLambda(object sender, EventArgs e)
		{
			try
			{
				if(((EditorConfig)(config)).TimeCode == SeldaVex.TimeCode.MilliSeconds || ((EditorConfig)(config)).TimeCode == SeldaVex.TimeCode.DeciSeconds)
				{
					MessageBox.Show(Properties.Resources.CannotExportWithThisTimecodeMessage);
					return;
				}

				using(ExportToLambdaForm form = new ExportToLambdaForm((EditorConfig)(config)))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToLambda(form.FileName1, form.FileName2, form.OutputComment, form.Encoding, form.StyleSeparator);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Takes a VTT file and a CSS file from ImportFromWebVttForm; no remembered folder is
		/// updated.
		/// </summary>
		public void ImportFromWebVtt(object sender, EventArgs e)
		{
			try
			{
				// WebVtt import is the reverse case: it is allowed only with MilliSeconds or DeciSeconds time
				// codes.
				if(((EditorConfig)(config)).TimeCode != SeldaVex.TimeCode.MilliSeconds && ((EditorConfig)(config)).TimeCode != SeldaVex.TimeCode.DeciSeconds)
				{
					MessageBox.Show(Properties.Resources.CannotImportWithThisTimecodeMessage);
					return;
				}

				if(OnDiscard() == false)
				{
					return;
				}

				using(ImportFromWebVttForm form = new ImportFromWebVttForm())
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromWebVtt(form.VttFileName, form.CssFileName);
						// The import may set its own offset in data, so the player is
						// resynchronised from data.ShiftedSpan.
						dshow.ShiftedSpan = data.ShiftedSpan;
						SwitchSubGridForEditingControlEnabled(false);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Same pattern as the WebVtt import but with no time code check; the filter lists both
		/// srv3 and ytt files.
		/// </summary>
		public void ImportFromSrv3(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "SRV3/YTT", "srv3;*.ytt");
					ofd.DefaultExt			= "srv3";
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromSrv3(ofd.FileName);
						dshow.ShiftedSpan = data.ShiftedSpan;
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Follows the SRV3 pattern for the xsubtitle extension: import, resync the offset, disable
		/// the grid editing controls, remember the folder.
		/// </summary>
		public void ImportFromXSubtitle(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "XSubtitle", "xsubtitle");
					ofd.DefaultExt			= "xsubtitle";
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromXSubtitle(ofd.FileName);
						dshow.ShiftedSpan = data.ShiftedSpan;
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The dialog here sets no filter, so any file can be chosen.
		/// </summary>
		public void ImportFromNab(object sender, EventArgs e)
		{
			try
			{
				// NAB import accepts only the NonDropFrames29_97 time code.
				if(((EditorConfig)(config)).TimeCode != SeldaVex.TimeCode.NonDropFrames29_97)
				{
					MessageBox.Show(Properties.Resources.CannotImportWithThisTimecodeMessage);
					return;
				}

				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromNab(ofd.FileName);
						dshow.ShiftedSpan = data.ShiftedSpan;
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Same flow as the SRV3 import, plus the MilliSeconds/DeciSeconds check before OnDiscard.
		/// </summary>
		public void ImportFromElraRoCsv(object sender, EventArgs e)
		{
			try
			{
				// UD Talk CSV import is limited to MilliSeconds and DeciSeconds time codes, like WebVtt import.
				if(((EditorConfig)(config)).TimeCode != SeldaVex.TimeCode.MilliSeconds && ((EditorConfig)(config)).TimeCode != SeldaVex.TimeCode.DeciSeconds)
				{
					MessageBox.Show(Properties.Resources.CannotImportWithThisTimecodeMessage);
					return;
				}

				if(OnDiscard() == false)
				{
					return;
				}

				using(OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter = string.Format(Properties.Resources.FileFilterFormat, "CSV", "csv");
					ofd.DefaultExt			= "csv";
					ofd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(ofd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportFromElraRoCsv(ofd.FileName);
						dshow.ShiftedSpan = data.ShiftedSpan;
						SwitchSubGridForEditingControlEnabled(false);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(ofd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ExportToTextForm gets the title, filter and extension and returns both the file name and
		/// the encoding; no remembered folder is updated.
		/// </summary>
		public void ExportToSrt(object sender, EventArgs e)
		{
			try
			{
				using(ExportToTextForm form = new ExportToTextForm(Properties.Resources.ExportToSrt, string.Format(Properties.Resources.FileFilterFormat, "SRT", "srt"), "srt"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToSrt(form.FileName, form.Encoding);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ExportToSami(object sender, EventArgs e)
		{
			try
			{
				using(ExportToTextForm form = new ExportToTextForm(Properties.Resources.ExportToSami, string.Format(Properties.Resources.FileFilterFormat, "SAMI", "sami"), "sami"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						// SAMI export also receives the media duration from dshow.
						dataManager.ExportToSami(form.FileName, form.Encoding, dshow.Duration);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// A plain save dialog suffices here because CAST export takes no encoding; the folder is
		/// remembered.
		/// </summary>
		public void ExportToCast(object sender, EventArgs e)
		{
			try
			{
				using(SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "CAST", "cast");
					sfd.DefaultExt			= "cast";
					sfd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(sfd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToCast(sfd.FileName);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(sfd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ExportToSbv(object sender, EventArgs e)
		{
			try
			{
				using(ExportToTextForm form = new ExportToTextForm(Properties.Resources.ExportToSbv, string.Format(Properties.Resources.FileFilterFormat, "SubViewer", "sbv"), "sbv"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToSbv(form.FileName, form.Encoding);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Mirrors the XSubtitle import's filter and folder handling on the save side.
		/// </summary>
		public void ExportToXSubtitle(object sender, EventArgs e)
		{
			try
			{
				using(SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "XSubtitle", "xsubtitle");
					sfd.DefaultExt			= "xsubtitle";
					sfd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(sfd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToXSubtitle(sfd.FileName);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(sfd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ExportToSrv3(object sender, EventArgs e)
		{
			try
			{
				using(SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Filter				= string.Format(Properties.Resources.FileFilterFormat, "SRV3/YTT", "srv3;*.ytt");
					sfd.DefaultExt			= "srv3";
					sfd.InitialDirectory	= ((EditorConfig)(config)).ImportAndExportDialogDirectory;

					if(sfd.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToSrv3(sfd.FileName);
						((EditorConfig)(config)).ImportAndExportDialogDirectory = Path.GetDirectoryName(sfd.FileName);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// No dialog is shown here, and any choice of target happens inside ExportToWebVtt.
		/// </summary>
		public void ExportToWebVtt(object sender, EventArgs e)
		{
			try
			{
				dataManager.ExportToWebVtt();
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ImportSubFromXlsForm supplies the file, sheet index and title, and the config is passed
		/// through to the import.
		/// </summary>
		public void ImportSubFromXls(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(ImportSubFromXlsForm form = new ImportSubFromXlsForm((EditorConfig)(config), Properties.Resources.ImportFromXlsx, string.Format(Properties.Resources.FileFilterFormat, "XLSX", "xlsx"), "xlsx"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportSubFromXls(form.FileName, form.SheetIndex, (EditorConfig)(config), form.Title);
						SwitchSubGridForEditingControlEnabled(false);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Exports to the file named by ExportSubToXlsForm using the settings in config; nothing is
		/// discarded or remembered here.
		/// </summary>
		public void ExportToXlsSub(object sender, EventArgs e)
		{
			try
			{
				using(ExportSubToXlsForm form = new ExportSubToXlsForm((EditorConfig)(config), Properties.Resources.ExportToXlsx, string.Format(Properties.Resources.FileFilterFormat, "XLSX", "xlsx"), "xlsx"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToXlsSub(form.OutputFileName, (EditorConfig)(config));
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Reuses the XLSX import form, switched to ods by its title, filter and extension
		/// arguments.
		/// </summary>
		public void ImportSubFromOds(object sender, EventArgs e)
		{
			try
			{
				if(OnDiscard() == false)
				{
					return;
				}

				using(ImportSubFromXlsForm form = new ImportSubFromXlsForm((EditorConfig)(config), Properties.Resources.ImportFromOds, string.Format(Properties.Resources.FileFilterFormat, "ODS", "ods"), "ods"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ImportSubFromOds(form.FileName, form.SheetIndex, (EditorConfig)(config), form.Title);
						SwitchSubGridForEditingControlEnabled(false);
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Reuses the XLSX export form with ods arguments; only the dataManager call differs.
		/// </summary>
		public void ExportToOdsSub(object sender, EventArgs e)
		{
			try
			{
				using(ExportSubToXlsForm form = new ExportSubToXlsForm((EditorConfig)(config), Properties.Resources.ExportToOds, string.Format(Properties.Resources.FileFilterFormat, "ODS", "ods"), "ods"))
				{
					if(form.ShowDialog() == DialogResult.OK)
					{
						dataManager.ExportToOdsSub(form.OutputFileName, (EditorConfig)(config));
					}
				}
			}
			catch(Exception exp)
			{
				ErrMsg.Show(exp, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

	}
}
