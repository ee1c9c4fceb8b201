/*
 * Holds one editing session's timed subtitle, guide, guide-media and sign rows, along with
 * time-code settings, a time shift, bookmarks, ten string-memory slots and display preferences.
 * Rows come in from raw text and can then be renumbered, sorted by title and start time, checked
 * for end-time and overlap errors, merged with another instance or split into two non-overlapping
 * sets. Conversion to an Assistant yields either the live row objects or save-ready copies built
 * with shiftedSpan. The drawing methods paint the rows active at a playback position and cache
 * which row indexes are on screen; Redraw clears that cache. Each public member catches its own
 * exceptions, reports them through ErrMsg.Show and returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel {
	/// <summary>
	/// Marked Serializable for BinaryFormatter. Its public read/write properties, minus the
	/// XmlIgnore ones, form the XML-visible shape.
	/// </summary>
	[Serializable]
	public class ZentalioData {

		/// <summary>
		/// StringMemories is padded or trimmed to this many slots on both get and set.
		/// </summary>
		private const int StringMemoryCount = 10;

		protected TimeCode timeCode;
		protected FrameUnit frameUnit;
		protected List<SubLineData> subData;
		protected List<GuideLineData> guideData;
		protected List<GuideMediaLineData> guideMediaData;
		protected List<SignLineData> signData;
		protected string editedText;
		/// <summary>
		/// Offset passed to every row conversion, every rounding call and AddSecondsAndFrames, so
		/// all frame math here uses the same shift.
		/// </summary>
		protected TimeSpan shiftedSpan;
		protected List<PlayTime2> bookmarks;
		protected string[] stringMemories;
		protected Boolean useConfigFont;
		protected string fontFamilyName;
		protected float fontSizeRatio;
		protected string menuSub;
		protected string menuSignImageFileName;
		protected EditingMode lastEditingMode;

		protected string mediaFileName;
		protected int aspectWidth;
		protected int aspectHeight;
		protected Boolean usesWave;

		/// <summary>
		/// Row indexes last painted by DrawOriginalText, in ascending order. Null means nothing is
		/// known, so the next draw repaints unconditionally.
		/// </summary>
		protected List<int> displayingSubIndexes;
		protected List<int> displayingGuideIndexes;

		/// <summary>
		/// Sets every field to a default. All four row lists start empty, and the aspect values
		/// start at 0 rather than a ratio.
		/// </summary>
		public ZentalioData() {
			try {
				this.timeCode = TimeCode.DropFrames29_97;
				this.frameUnit = FrameUnit.Normal;
				this.subData = new List<SubLineData>();
				this.guideData = new List<GuideLineData>();
				this.signData = new List<SignLineData>();
				this.guideMediaData = new List<GuideMediaLineData>();
				this.shiftedSpan = TimeSpan.Zero;
				this.bookmarks = new List<PlayTime2>();
				// Fills all ten slots with empty strings rather than nulls, so code reading a slot
				// gets "" until something is stored.
				this.stringMemories = Enumerable.Range(0, StringMemoryCount).Select(i => string.Empty).ToArray();
				this.useConfigFont = true;
				this.fontFamilyName = Properties.Resources.DefaultFontFamily;
				this.fontSizeRatio = 0.07f;
				this.menuSub = string.Empty;
				this.menuSignImageFileName = string.Empty;
				this.lastEditingMode = EditingMode.Sub;
				this.mediaFileName = string.Empty;
				this.aspectWidth = 0;
				this.aspectHeight = 0;
				this.usesWave = false;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#region Property

		public TimeCode TimeCode {
			get {
				try {
					return this.timeCode;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return TimeCode.DropFrames29_97;
				}
			}
			set {
				try {
					this.timeCode = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public FrameUnit FrameUnit {
			get {
				try {
					return this.frameUnit;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return FrameUnit.Normal;
				}
			}
			set {
				try {
					this.frameUnit = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Cast reuses the stored row objects rather than converting them, so each SubLineData must
		/// itself be a SubEvent. If the cast fails, the catch returns null. No shift is applied
		/// here, unlike SubEventsForSave.
		/// </summary>
		protected List<SubEvent> SubEvents {
			get {
				try {
					return this.subData.Cast<SubEvent>().ToList();
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		/// <summary>
		/// Built from guideMediaData, not guideData, so plain guide rows never reach an Assistant
		/// through this property or GuideEventsForSave.
		/// </summary>
		protected List<GuideEvent> GuideEvents {
			get {
				try {
					return this.guideMediaData.Cast<GuideEvent>().ToList();
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		protected List<SignEvent> SignEvents {
			get {
				try {
					return this.signData.Cast<SignEvent>().ToList();
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		/// <summary>
		/// ConvertAll builds a new event for each row through ConvertToSubEvent, applying the
		/// current shiftedSpan. A row whose conversion throws ends up as a null entry in the list
		/// instead of aborting the whole list.
		/// </summary>
		protected List<SubEvent> SubEventsForSave {
			get {
				try {
					return this.subData.ConvertAll(this.ConvertToSubEvent);
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		protected List<GuideEvent> GuideEventsForSave {
			get {
				try {
					return this.guideMediaData.ConvertAll(this.ConvertToGuideEvent);
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		protected List<SignEvent> SignEventsForSave {
			get {
				try {
					return this.signData.ConvertAll(this.ConvertToSignEvent);
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		/// <summary>
		/// Converter shared by SubEventsForSave. It hands the current shiftedSpan to the row, so
		/// changing Shifted before saving changes the written times.
		/// </summary>
		protected SubEvent ConvertToSubEvent(SubLineData lineData) {
			try {
				return lineData.ToSubEvent(this.shiftedSpan);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		protected GuideEvent ConvertToGuideEvent(GuideMediaLineData lineData) {
			try {
				return lineData.ToGuideEvent(this.shiftedSpan);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		protected SignEvent ConvertToSignEvent(SignLineData lineData) {
			try {
				return lineData.ToSignEvent(this.shiftedSpan);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		public List<SubLineData> SubData {
			get {
				try {
					return this.subData;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.subData = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public List<GuideLineData> GuideData {
			get {
				try {
					return this.guideData;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.guideData = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public List<GuideMediaLineData> GuideMediaData {
			get {
				try {
					return this.guideMediaData;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.guideMediaData = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public List<SignLineData> SignData {
			get {
				try {
					return this.signData;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.signData = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public string EditedText {
			get {
				try {
					return this.editedText;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.editedText = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public string MediaFileName {
			get {
				try {
					return this.mediaFileName;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.mediaFileName = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public int AspectWidth {
			get {
				try {
					return this.aspectWidth;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 1;
				}
			}
			set {
				try {
					this.aspectWidth = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public int AspectHeight {
			get {
				try {
					return this.aspectHeight;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 1;
				}
			}
			set {
				try {
					this.aspectHeight = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public bool UsesWave {
			get {
				try {
					return this.usesWave;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return false;
				}
			}
			set {
				try {
					this.usesWave = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Highest Id that parses as an int, with empty or non-numeric Ids skipped. With Ids "3",
		/// "x" and "12" the result is 12; with no numeric Id it is 0. XmlIgnore keeps this computed
		/// value out of XML.
		/// </summary>
		[XmlIgnore]
		public int MaxSubId {
			get {
				try {
					var maxSubId = 0;
					foreach (var lineData in this.subData) {
						int tempId;
						if (int.TryParse(lineData.Id, out tempId))
							maxSubId = Math.Max(maxSubId, tempId);
					}
					return maxSubId;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0;
				}
			}
		}

		/// <summary>
		/// Same scan as MaxSubId, but over guideData rows of kind Guide only. Info rows have their
		/// own numbering, read by MaxSoundInfoId.
		/// </summary>
		[XmlIgnore]
		public int MaxGuideId {
			get {
				try {
					var maxGuideId = 0;
					foreach (var lineData in this.guideData) {
						int tempId;
						if (lineData.Kind != GuideKind.Guide)
							continue;
						if (int.TryParse(lineData.Id, out tempId))
							maxGuideId = Math.Max(maxGuideId, tempId);
					}
					return maxGuideId;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0;
				}
			}
		}

		/// <summary>
		/// Counterpart of MaxGuideId for guideData rows of kind Info.
		/// </summary>
		[XmlIgnore]
		public int MaxSoundInfoId {
			get {
				try {
					var maxId = 0;
					foreach (var lineData in this.guideData) {
						int tempId;
						if (lineData.Kind != GuideKind.Info)
							continue;
						if (int.TryParse(lineData.Id, out tempId))
							maxId = Math.Max(maxId, tempId);
					}
					return maxId;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0;
				}
			}
		}

		[XmlIgnore]
		public int MaxSignId {
			get {
				try {
					var maxId = 0;
					foreach (var lineData in this.signData) {
						int tempId;
						if (int.TryParse(lineData.Id, out tempId))
							maxId = Math.Max(maxId, tempId);
					}
					return maxId;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0;
				}
			}
		}

		[XmlIgnore]
		public int MaxGuideMediaId {
			get {
				try {
					var maxId = 0;
					foreach (var lineData in this.guideMediaData) {
						int tempId;
						if (int.TryParse(lineData.Id, out tempId))
							maxId = Math.Max(maxId, tempId);
					}
					return maxId;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0;
				}
			}
		}
		#endregion // Property


		/// <summary>
		/// Rewrites sub Ids from firstRowIndex onward, counting up from firstId across the rows the
		/// target selects. If excludesEmptyTextRows is set, rows with empty stripped text get an
		/// empty Id and do not use up a number. For example, with firstId 5 and texts "a", "", "b",
		/// the Ids become 5, "", 6. Rows before firstRowIndex and rows the filter rejects keep
		/// their Ids.
		/// </summary>
		public void RenumberSubId(int firstRowIndex, RenumberTarget target, Boolean excludesEmptyTextRows, int firstId) {
			try {
				var newId = 0;
				// The filter reads: OnlyUnlocked keeps unlocked rows, OnlyLocked keeps locked
				// rows, and any other target keeps every row.
				foreach (var lineData in this.subData.Skip<SubLineData>(firstRowIndex)
											  .Where(lineData => (target == RenumberTarget.OnlyUnlocked) ? (!lineData.IsLocked) : ((target != RenumberTarget.OnlyLocked) || lineData.IsLocked))) {
					if (excludesEmptyTextRows && string.IsNullOrEmpty(lineData.StrippedText)) {
						lineData.Id = string.Empty;
						continue;
					}
					lineData.Id = (firstId + newId).ToString();
					newId++;
				}
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Runs two independent counters in list order. Info rows are numbered from 1 and Guide
		/// rows from 0; rows of any other kind keep their Id. For kinds Guide, Info, Guide, Info
		/// the Ids become 0, 1, 1, 2.
		/// </summary>
		public void RenumberGuideId() {
			try {
				var guideId = 0;
				var infoId = 0;
				foreach (var data in this.guideData) {
					if (data.Kind == GuideKind.Info) {
						data.Id = (infoId+1).ToString();
						infoId++;
						continue;
					}
					if (data.Kind == GuideKind.Guide) {
						data.Id = guideId.ToString();
						guideId++;
						continue;
					}
				}
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Sign Ids are simply the 1-based list position, so the list's order must be final before
		/// this runs.
		/// </summary>
		public void RenumberSignId() {
			try {
				for (var i = 0; i < this.signData.Count; i++)
					this.signData[i].Id = (i + 1).ToString();
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void RenumberGuideMediaId() {
			try {
				for (var i = 0; i < this.guideMediaData.Count; i++)
					this.guideMediaData[i].Id = (i + 1).ToString();
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		/// <summary>
		/// Appends blank-line-separated text blocks as new sub rows. A fully blank trailing row is
		/// removed first so the new rows follow the real content.
		/// </summary>
		public void AppendSubRawText(string rawText) {
			try {
				// Remove the last empty line.
				var lastSubLinedata = this.subData[this.subData.Count-1];
				// The row is removed only when start, end, text and comment are all empty. A row
				// with just a comment survives.
				if (lastSubLinedata.StartTime.IsEmpty()) {
					if (lastSubLinedata.EndTime.IsEmpty()) {
						if (lastSubLinedata.Text == string.Empty) {
							if (lastSubLinedata.Comment == string.Empty) {
								this.subData.RemoveAt(this.subData.Count-1);
							}
						}
					}
				}

				// A block ends at a blank line in CRLF, LF or CR form. RemoveEmptyEntries drops
				// the empty pieces produced by runs of extra blank lines.
				var newLineStrings = new string[] { Environment.NewLine + Environment.NewLine, "\n\n", "\r\r" };
				var strs = rawText.Split(newLineStrings, StringSplitOptions.RemoveEmptyEntries);
				// Computed after the possible removal above. If that removal emptied the list,
				// numbering restarts at 1; otherwise it continues from the highest numeric Id.
				var id = (this.subData.Count > 0) ? (this.MaxSubId + 1) : 1;
				// Check multi lines.
				var regex = new Regex(@"(^(\\N)+|(\\N)+$)");
				foreach (var s in strs) {
					// Line breaks inside a block become \N markers, and leading or trailing
					// markers are stripped. "Hello\r\nWorld\r\n" becomes "Hello\NWorld".
					var tempS = regex.Replace(s.Replace(Environment.NewLine, @"\N")
											   .Replace("\n", @"\N")
											   .Replace("\r", @"\N")
											   , string.Empty);
					// Applies only when a substitute is configured. Every occurrence is replaced
					// by DashString, or by the \D marker when DashString is null.
					if (!string.IsNullOrEmpty(EditorConfig.Current.SubstituteForDash))
						tempS = tempS.Replace(EditorConfig.Current.SubstituteForDash, EditorConfig.Current.DashString ?? @"\D");
					this.subData.Add(SubLineData.FromRawText(tempS, (id).ToString()));
					id++;
				}
				// Guarantees at least one row, for example when the text held only blank lines and
				// the trailing row was removed.
				if (this.subData.Count <= 0)
					this.subData.Add(new SubLineData());
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Splits on Environment.NewLine only and keeps empty pieces, so every line, blank lines
		/// included, becomes its own guide row. No Ids are assigned here.
		/// </summary>
		public void AppendGuideRawText(string rawText) {
			try {
				var newLineStrings = new string[] { Environment.NewLine };
				var strs = rawText.Split(newLineStrings, StringSplitOptions.None);
				foreach (var s in strs)
					this.guideData.Add(GuideLineData.FromRawText(s));
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#region Shifted

		/// <summary>
		/// XmlIgnore keeps the TimeSpan object out of XML. Shifted below carries the same value as
		/// a plain double.
		/// </summary>
		[XmlIgnore]
		public TimeSpan ShiftedSpan {
			get {
				try {
					return this.shiftedSpan;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return TimeSpan.Zero;
				}
			}
			set {
				try {
					this.shiftedSpan = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Reads and writes the Value inside shiftedSpan, so a change here is seen by every
		/// conversion and rounding that uses shiftedSpan.
		/// </summary>
		public double Shifted {
			get {
				try {
					return this.shiftedSpan.Value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0d;
				}
			}
			set {
				try {
					this.shiftedSpan.Value = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		#endregion // Shifted

		#region Bookmarks
		#region StringMemories

		/// <summary>
		/// Returns the stored list itself, so callers edit bookmarks in place.
		/// </summary>
		public List<PlayTime2> Bookmarks {
			get {
				try {
					return this.bookmarks;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set {
				try {
					this.bookmarks = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Normalizes the stored array to exactly StringMemoryCount entries each time it is read,
		/// which covers arrays of another length loaded from an older save.
		/// </summary>
		public string[] StringMemories {
			get {
				try {
					// Pads with empty strings; a 3-entry array gains 7 "" entries to reach 10.
					if (this.stringMemories.Length < StringMemoryCount) {
						this.stringMemories = this.stringMemories.Concat(Enumerable.Range(0, StringMemoryCount - this.stringMemories.Length).Select(i => string.Empty)).ToArray();
					}
					// Extra entries past the tenth are dropped, not merged.
					if (this.stringMemories.Length > StringMemoryCount) {
						this.stringMemories = this.stringMemories.Take<string>(StringMemoryCount).ToArray();
					}
					return this.stringMemories;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			// Applies the same pad-or-trim to the incoming array. A null value throws on Length,
			// the catch reports it, and the old array stays.
			set {
				try {
					if (value.Length < StringMemoryCount) {
						value = value.Concat(Enumerable.Range(0, StringMemoryCount - value.Length).Select(i => string.Empty)).ToArray();
					}
					if (value.Length > StringMemoryCount) {
						value = value.Take<string>(StringMemoryCount).ToArray();
					}
					this.stringMemories = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		#endregion // StringMemories
		#endregion // Bookmarks


		#region Personality

		/// <summary>
		/// When true, ToAssistant and ToAssistantForSave leave the Assistant's font settings
		/// untouched; FontFamilyName and FontSizeRatio are copied only when this is false.
		/// </summary>
		public bool UseConfigFont {
			get {
				try {
					return this.useConfigFont;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return true;
				}
			}
			set {
				try {
					this.useConfigFont = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public string FontFamilyName {
			get {
				try {
					return this.fontFamilyName;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
			set {
				try {
					this.fontFamilyName = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public float FontSizeRatio {
			get {
				try {
					return this.fontSizeRatio;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0.07f;
				}
			}
			set {
				try {
					this.fontSizeRatio = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public string MenuSub {
			get {
				try {
					return this.menuSub;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
			set {
				try {
					this.menuSub = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		public string MenuSignImageFileName {
			get {
				try {
					return this.menuSignImageFileName;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
			set {
				try {
					this.menuSignImageFileName = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		#endregion // Personality

		#region LastEditingMode

		/// <summary>
		/// Typed access to the same field; XmlIgnore leaves XML to the string form below.
		/// </summary>
		[XmlIgnore]
		public EditingMode EnumLastEditingMode {
			get {
				try {
					return this.lastEditingMode;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return EditingMode.Sub;
				}
			}
			set {
				try {
					this.lastEditingMode = value;
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// String form used for XML. Enum.Parse throws on an unknown name, and the catch then keeps
		/// the previous mode.
		/// </summary>
		public string LastEditingMode {
			get {
				try {
					return this.lastEditingMode.ToString();
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
			set {
				try {
					this.lastEditingMode = (EditingMode)Enum.Parse(typeof(EditingMode), value);
				} catch (Exception err) {
					ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}
		#endregion // LastEditingMode


		#region Validation

		/// <summary>
		/// Validates one guide row against the nearest earlier row that has both times. With no
		/// such row, only the row's own checks in HasEndError apply.
		/// </summary>
		public bool HasGuideEndError(int index, TimeSpan shiftSpan, TimeSpan length, int minPageIntervalSec, int minPageIntervalFrm, bool allowZeroInPageInterval) {
			try {
				var previousIndex = this.PreviousGuideIndex(index);
				if (previousIndex < 0)
					return this.HasEndError(this.GuideData[index], null, shiftSpan, length, minPageIntervalSec, minPageIntervalFrm, allowZeroInPageInterval);
				return this.HasEndError(this.GuideData[index], this.GuideData[previousIndex], shiftSpan, length, minPageIntervalSec, minPageIntervalFrm, allowZeroInPageInterval);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return false;
			}
		}

		/// <summary>
		/// Sign-list counterpart of HasGuideEndError, with PreviousSignIndex supplying the earlier
		/// row.
		/// </summary>
		public bool HasSignEndError(int index, TimeSpan shiftSpan, TimeSpan length, int minPageIntervalSec, int minPageIntervalFrm, bool allowZeroInPageInterval) {
			try {
				var previousIndex = this.PreviousSignIndex(index);
				if (previousIndex < 0)
					return this.HasEndError(this.SignData[index], null, shiftSpan, length, minPageIntervalSec, minPageIntervalFrm, allowZeroInPageInterval);
				return this.HasEndError(this.SignData[index], this.SignData[previousIndex], shiftSpan, length, minPageIntervalSec, minPageIntervalFrm, allowZeroInPageInterval);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return false;
			}
		}

		/// <summary>
		/// Walks backward from index-1 and returns the first row with both start and end set,
		/// skipping untimed rows. Returns -1 if none is found.
		/// </summary>
		public int PreviousGuideIndex(int index) {
			try {
				for (var i = index-1; i >= 0; i--) {
					if (this.GuideData[i].HasStartEnd)
						return i;
				}
				return -1;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return -1;
			}
		}
		/// <summary>
		/// Forward counterpart of PreviousGuideIndex, stopping at the end of guideData.
		/// </summary>
		public int NextGuideIndex(int index) {
			try {
				for (var i = index+1; i < this.guideData.Count; i++) {
					if (this.GuideData[i].HasStartEnd)
						return i;
				}
				return -1;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return -1;
			}
		}

		/// <summary>
		/// Same backward scan as PreviousGuideIndex, over signData.
		/// </summary>
		public int PreviousSignIndex(int index) {
			try {
				for (var i = index-1; i >= 0; i--) {
					if (this.SignData[i].HasStartEnd)
						return i;
				}
				return -1;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return -1;
			}
		}
		/// <summary>
		/// Same forward scan as NextGuideIndex, over signData.
		/// </summary>
		public int NextSignIndex(int index) {
			try {
				for (var i = index+1; i < this.signData.Count; i++) {
					if (this.SignData[i].HasStartEnd)
						return i;
				}
				return -1;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return -1;
			}
		}

		/// <summary>
		/// Returns true when a row's times are invalid. The checks run in order: a row with neither
		/// time is fine; one with only one time is an error; end at or before start is an error.
		/// When length is positive, both times must fall within [shift, shift+length]. Last, for a
		/// row sharing its predecessor's title, start must come no earlier than the previous end
		/// plus the minimum page interval.
		/// </summary>
		private bool HasEndError(ILineDataStartEnd lineData, ILineDataStartEnd previousLineData, TimeSpan shiftSpan, TimeSpan length, int minPageIntervalSec, int minPageIntervalFrm, bool allowZeroInPageInterval) {
			try {
				if (lineData.StartTime.IsEmpty() && lineData.EndTime.IsEmpty())
					return false; // Okay
				if (lineData.StartTime.IsEmpty() || lineData.EndTime.IsEmpty())
					return true;
				if (lineData.EndTime <= lineData.StartTime)
					return true;
				// A length of zero or less skips the range check entirely.
				if (length > TimeSpan.Zero) {
					// Check the Start and End values if inside the current duration or not.
					if (lineData.StartTime < (PlayTime.Zero + shiftSpan) ||
						 lineData.StartTime > (PlayTime.Zero + shiftSpan + length) ||
						 lineData.EndTime < (PlayTime.Zero + shiftSpan) ||
						 lineData.EndTime > (PlayTime.Zero + shiftSpan + length)) {
						return true; // Error
					}
				}
				// Rows on different titles are never compared for spacing.
				if (previousLineData != null && lineData.Title == previousLineData.Title) {
					// Check the Start and End values just byond the previous line.
					if (lineData.StartTime < previousLineData.EndTime.AddSecondsAndFrames(minPageIntervalSec, minPageIntervalFrm, this.timeCode, this.frameUnit, this.shiftedSpan)) {
						// lineData.StartTime < previousLineData.EndTime + minPageIntervalSec sec + minPageIntervalFrm Frm
						if (!(allowZeroInPageInterval && lineData.StartTime == previousLineData.EndTime))
							return true; // Error
					}
				}
				return false; // Okay
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return false;
			}
		}

		#endregion // Validation

		#region Mix

		/// <summary>
		/// Appends data2's rows into data1's lists, sharing the same row objects, then re-sorts
		/// data1 and returns it. data1 is changed in place; data2's lists are read but left as they
		/// were.
		/// </summary>
		public static ZentalioData Mix(ZentalioData data1, ZentalioData data2) {
			try {
				data1.subData.AddRange(data2.subData);
				data1.guideData.AddRange(data2.guideData);
				data1.signData.AddRange(data2.signData);
				data1.guideMediaData.AddRange(data2.guideMediaData);
				data1.SortByStartTime();
				return data1;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		/// <summary>
		/// Sorts all four row lists by title and then by start time. Rows without a start time go
		/// after timed rows and keep their relative order.
		/// </summary>
		public void SortByStartTime() {
			try {
				List<ILineData> datas = null;
				// datas is captured by reference and reassigned before each Sort, so the index
				// fallback below compares positions in a snapshot of the list being sorted.
				Comparison<ILineData> comparisonForOrderIndex = delegate(ILineData data1, ILineData data2) {
					if (data1 != null && data2 != null) {
						if ((data1.StartTime.IsEmpty() == false) && (data2.StartTime.IsEmpty() == false))
							return (int)(((data1.Title - data2.Title) * 36000 + (data1.StartTime - data2.StartTime).Value)*100);
						// Only data1 timed: it sorts first. Only data2 timed: data2 sorts first.
						if (data1.StartTime.IsEmpty() == false)
							return int.MinValue;
						if (data2.StartTime.IsEmpty() == false)
							return int.MaxValue;
						// Both untimed: their order in the pre-sort snapshot decides. List.Sort is
						// not stable, so without this fallback untimed rows could be reordered.
						return datas.IndexOf(data1) - datas.IndexOf(data2);
					}
					return 0;
				};

				datas = this.subData.Cast<ILineData>().ToList();
				this.subData.Sort(comparisonForOrderIndex);
				datas = this.guideData.Cast<ILineData>().ToList();
				this.guideData.Sort(comparisonForOrderIndex);
				datas = this.signData.Cast<ILineData>().ToList();
				this.signData.Sort(comparisonForOrderIndex);
				datas = this.guideMediaData.Cast<ILineData>().ToList();
				this.guideMediaData.Sort(comparisonForOrderIndex);
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Replaces any null list with an empty one, then adds a single blank row to any list that
		/// is empty. Afterward each of the four lists has at least one row.
		/// </summary>
		public void AddEmptyLineIfHasEmptyData() {
			try {
				if (this.subData == null)
					this.subData = new List<SubLineData>();
				if (this.guideData == null)
					this.guideData = new List<GuideLineData>();
				if (this.signData == null)
					this.signData = new List<SignLineData>();
				if (this.guideMediaData == null)
					this.guideMediaData = new List<GuideMediaLineData>();

				if (this.subData.Count <= 0)
					this.subData.Add(new SubLineData());
				if (this.guideData.Count <= 0)
					this.guideData.Add(new GuideLineData());
				if (this.signData.Count <= 0)
					this.signData.Add(new SignLineData());
				if (this.guideMediaData.Count <= 0)
					this.guideMediaData.Add(new GuideMediaLineData());
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#region Split

		/// <summary>
		/// Splits the timed sub rows into two new instances so that no two rows in the same
		/// instance overlap. If three rows overlap one another pairwise, it sets message and
		/// returns null. Untimed rows and rows with start after end are left out of both results.
		/// </summary>
		public IList<ZentalioData> Split(out String message) {
			try {
				// Keeps rows with both times set and start not after end.
				var timeds = this.SubData.Where(l => l.HasStartEnd && l.StartTime <= l.EndTime).ToArray();
				// Pairs each row with its position in timeds and with every other row it overlaps.
				// The lookup then groups the rows by whether they overlap anything.
				var temps = timeds.Select<SubLineData, Pair<int, SubLineData, SubLineData[]>>(
						(l, i) => new Pair<int, SubLineData, SubLineData[]>(i, l, timeds.Where(l2 => this.IsDuplicated(l, l2)).ToArray())
					).ToLookup(item => item.Opponents.Any());
				// For each overlapping row, two of its partners that also overlap each other form
				// a triangle that no two-way split can separate. The message lists the three Ids
				// in start order.
				foreach (var t in temps[true]) {
					foreach (var o1 in t.Opponents) {
						foreach (var o2 in t.Opponents) {
							if (this.IsDuplicated(o1, o2)) {
								message = string.Format(Properties.Resources.ThreeSubtitlesOverlappingMessageFormat, string.Join(", ", new SubLineData[] { t.Self, o1, o2 }.OrderBy(l => l.Start).Select(l => l.Id)));
								return null;
							}
						}
					}
				}
				message = null;

				// Only gives List<T> its element type; the item itself is never stored.
				var emptyItem = new Pair<int, SubLineData, SubLineData[]>(0, null, null);
				var lists = Enumerable.Range(0, 2).Select<int, List<Pair<int, SubLineData, SubLineData[]>>>(i => this.List(emptyItem)).ToArray();
				// Rows with no overlap go straight into the first result.
				lists[0].AddRange(temps[false]);
				// Seeds each group from the row with the most overlaps, taking the longest one on
				// a tie.
				var duplicated = temps[true].OrderByDescending(item => item.Opponents.Length).ThenByDescending(item => item.Self.DurationTime).ToList();

				// Each pass takes the first remaining row, places it in the second result, then
				// spreads through its group of overlapping rows. cs holds the current and next
				// frontier, and each row is removed from duplicated when it is placed.
				while (duplicated.Any()) {
					var p = duplicated.First();
					lists[1].Add(p);
					duplicated.Remove(p);
					var cs = Enumerable.Range(0, 2).Select(i => this.List(emptyItem)).ToArray();
					cs[0].AddRange(p.Opponents.Select(o => duplicated.FirstOrDefault(d => d.Self == o)).Where(item => item != null));

					// The frontier depth picks the result list: partners of a row in the second
					// list go to the first, their partners to the second, and so on, so every
					// overlapping pair lands in different lists.
					for (var index = 0; cs[(index % 2)].Any<Pair<int, SubLineData, SubLineData[]>>(); index++) {
						for (var i = 0; i < cs[index % 2].Count; i++) {
							var d = cs[index % 2][i];
							lists[index % 2].Add(d);
							duplicated.Remove(d);
							cs[(index + 1) % 2].AddRange(d.Opponents.Select(o => duplicated.FirstOrDefault(d2 => d2.Self == o)).Where(item => item != null));
						}
						cs[index % 2].Clear();
					}
				}

				// Always two instances on success. Each copies only TimeCode and FrameUnit, gets
				// its rows in their original timed order via Index, and keeps the same row
				// objects.
				return lists.Select<List<Pair<int, SubLineData, SubLineData[]>>, ZentalioData>(t => new ZentalioData {
					TimeCode = this.TimeCode,
					FrameUnit = this.FrameUnit,
					SubData = t.OrderBy<Pair<int, SubLineData, SubLineData[]>, int>(item => item.Index).Select<Pair<int, SubLineData, SubLineData[]>, SubLineData>(item => item.Self).ToList()
				}).ToArray();
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				message = null;
				return null;
			}
		}

		/// <summary>
		/// Reports a strict overlap between two rows. Ranges that only touch do not count: [1,3]
		/// and [3,5] give false, while [1,3] and [2,4] give true. The same object never overlaps
		/// itself.
		/// </summary>
		private bool IsDuplicated(ILineDataStartEnd lineData1, ILineDataStartEnd lineData2) {
			if (lineData1 == lineData2)
				return false;

			if (lineData1.StartTime > lineData2.StartTime && lineData1.StartTime < lineData2.EndTime)
				return true;
			if (lineData1.EndTime > lineData2.StartTime && lineData1.EndTime < lineData2.EndTime)
				return true;
			if (lineData2.StartTime > lineData1.StartTime && lineData2.StartTime < lineData1.EndTime)
				return true;
			if (lineData2.EndTime > lineData1.StartTime && lineData2.EndTime < lineData1.EndTime)
				return true;
			// Identical ranges give no strict inside-point above, so equal start and end with a
			// positive length are caught here.
			if (lineData1.StartTime == lineData2.StartTime && lineData1.EndTime == lineData2.EndTime && lineData1.StartTime < lineData1.EndTime)
				return true;
			return false;
		}

		/// <summary>
		/// Creates an empty list whose element type is inferred from item, which lets
		/// anonymous-style pair types be used without spelling them out.
		/// </summary>
		private List<T> List<T>(T item) => new List<T>();
		#endregion // Split


		/// <summary>
		/// Compares every ordered pair of sub rows and stops at the first overlap, naming the two
		/// Ids in message. IsDuplicated rejects self-pairs, so one row never matches itself.
		/// </summary>
		public bool HasDuplicate(out String message) {
			try {
				foreach (var lineData1 in this.SubData) {
					foreach (var lineData2 in this.SubData) {
						if (this.IsDuplicated(lineData1, lineData2)) {
							message = string.Format(Properties.Resources.TwoSubtitlesOverlappingMessageFormat, string.Join(", ", new string[] { lineData1.Id, lineData2.Id }));
							return true;
						}
					}
				}
				message = null;
				return false;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				message = null;
				return false;
			}
		}
		#endregion // Mix


		/// <summary>
		/// Snaps each sub row's start and end to a frame boundary, using the current time code,
		/// frame unit and shift.
		/// </summary>
		public void Round() {
			try {
				foreach (var data in this.SubData) {
					data.StartTime = data.StartTime.Round(this.timeCode, this.frameUnit, this.shiftedSpan);
					data.EndTime = data.EndTime.Round(this.timeCode, this.frameUnit, this.shiftedSpan);
				}
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Builds an Assistant from the live row objects without applying the shift. The menu sign
		/// image path is passed through unchanged, and the credit is always a fresh CreditInfo.
		/// </summary>
		public Assistant ToAssistant() {
			try {
				var assistant = new Assistant();
				assistant.SubEvents = this.SubEvents;
				assistant.GuideEvents = this.GuideEvents;
				assistant.SignEvents = this.SignEvents;
				
				assistant.UseConfigFont = this.useConfigFont;
				if (!this.useConfigFont) {
					assistant.FontFamilyName = this.fontFamilyName;
					assistant.FontSizeRatio = this.fontSizeRatio;
				}
				assistant.MenuSubEvent.Text = this.menuSub;
				assistant.MenuSignImageFileName = this.menuSignImageFileName;
				assistant.Credit = new CreditInfo();

				return assistant;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		/// <summary>
		/// Same as ToAssistant but with converted, shifted event copies.
		/// </summary>
		public Assistant ToAssistantForSave() {
			try {
				var assistant = new Assistant();
				assistant.SubEvents = this.SubEventsForSave;
				assistant.GuideEvents = this.GuideEventsForSave;
				assistant.SignEvents = this.SignEventsForSave;

				assistant.UseConfigFont = this.useConfigFont;
				if (!this.useConfigFont) {
					assistant.FontFamilyName = this.fontFamilyName;
					assistant.FontSizeRatio = this.fontSizeRatio;
				}
				assistant.MenuSubEvent.Text = this.menuSub;
				// Reduces the menu sign image to its bare file name, and only if the file exists
				// at the stored path; otherwise it writes an empty name.
				if (System.IO.File.Exists(this.menuSignImageFileName)) {
					assistant.MenuSignImageFileName = new System.IO.FileInfo(this.menuSignImageFileName).Name;
				} else {
					assistant.MenuSignImageFileName = string.Empty;
				}
				assistant.Credit = new CreditInfo();

				return assistant;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		#region Drawing

		/// <summary>
		/// Paints the original text of each sub row active at the playback position, redrawing only
		/// when the set of active row indexes has changed since the last call.
		/// </summary>
		public void DrawOriginalText(Control control, Font font, int currentTitle, PlayTime currentPosition) {
			try {
				var list = new List<int>();
				var graphics = control.CreateGraphics();
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				// Rounds the position to a frame first so it compares on the same grid as the
				// rounded row times.
				currentPosition = currentPosition.Round(this.timeCode, this.frameUnit, this.shiftedSpan);
				for (var i = 0; i < this.subData.Count; i++) {
					// A row is active when both times are set, its title matches or is 0 (which
					// matches any title), and start <= position < end. The half-open end means a
					// row stops showing exactly at its end time.
					if (this.subData[i].StartTime.IsEmpty() == false && this.subData[i].EndTime.IsEmpty() == false && ((currentTitle == this.subData[i].Title) || (this.subData[i].Title == 0)) && currentPosition >= this.subData[i].StartTime && currentPosition < this.subData[i].EndTime)
						list.Add(i);
				}
				Boolean needsRedraw;
				// Indexes are gathered in ascending order, so comparing them element by element
				// against the cache is enough to detect a change.
				if ((this.displayingSubIndexes != null) && (list.Count == this.displayingSubIndexes.Count)) {
					needsRedraw = false;
					for (var i = 0; i < list.Count; i++) {
						if (list[i] != this.displayingSubIndexes[i]) {
							needsRedraw = true;
							break;
						}
					}
				} else {
					needsRedraw = true;
				}
				if (needsRedraw) {
					// Clears the whole control before painting. When no row is active, the control
					// is simply left blank.
					graphics.Clear(control.BackColor);
					for (var i = 0; i < list.Count; i++)
						this.subData[list[i]].DrawOriginalText(graphics, control.Width, font);
					this.displayingSubIndexes = list;
				}
				// The Graphics comes from CreateGraphics and is released here on the normal path.
				graphics.Dispose();
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Guide-row counterpart of DrawOriginalText. It uses displayingGuideIndexes as its cache
		/// and each row's Draw method.
		/// </summary>
		public void DrawGuide(Control control, Font font, int currentTitle, PlayTime currentPosition) {
			try {
				var list = new List<int>();
				var graphics = control.CreateGraphics();
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				currentPosition = currentPosition.Round(this.timeCode, this.frameUnit, this.shiftedSpan);
				for (var i = 0; i < this.guideData.Count; i++) {
					if (this.guideData[i].StartTime.IsEmpty() == false && this.guideData[i].EndTime.IsEmpty() == false && ((currentTitle == this.guideData[i].Title) || (this.guideData[i].Title == 0)) && currentPosition >= this.guideData[i].StartTime && currentPosition < this.guideData[i].EndTime)
						list.Add(i);
				}
				Boolean needsRedraw;
				if ((this.displayingGuideIndexes != null) && (list.Count == this.displayingGuideIndexes.Count)) {
					needsRedraw = false;
					for (var i = 0; i < list.Count; i++) {
						if (list[i] != this.displayingGuideIndexes[i]) {
							needsRedraw = true;
							break;
						}
					}
				} else {
					needsRedraw = true;
				}
				if (needsRedraw) {
					graphics.Clear(control.BackColor);
					for (var i = 0; i < list.Count; i++)
						this.guideData[list[i]].Draw(graphics, control.Width, font);
					this.displayingGuideIndexes = list;
				}
				graphics.Dispose();
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Drops both index caches, so the next DrawOriginalText and DrawGuide calls repaint even
		/// when the active rows are the same.
		/// </summary>
		public void Redraw() {
			try {
				this.displayingSubIndexes = null;
				this.displayingGuideIndexes = null;
			} catch (Exception err) {
				ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion // Drawing

	}
}
