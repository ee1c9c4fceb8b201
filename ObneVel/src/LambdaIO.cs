/*
 * Reads and writes a subtitle text format whose first line is a "Lambda字幕V4" header, converting
 * between it and ZentalioData. Import scans the file line by line and gathers each timed entry,
 * with its continuation and comment lines, into a private Page. Each Page then becomes a
 * SubLineData whose text uses brace codes such as {\i1}, {\r1} and {\h1}. Export walks each
 * SubLineData's lines, boxes, words and characters, writing ＠name［...］＠ tags for ruby, italic and
 * upright runs, followed by trailing ＠ tags for placement. Several conversions are inverse pairs:
 * leading-space placeholders, \D versus ＠幅広［―］＠, and comments joined by \N.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Windows.Forms;
using ZaltaLix;
using SeldaVex;

namespace ObneVel
{
	/// <summary>
	/// Holds no state; each method works only on its arguments and locals.
	/// </summary>
	public class LambdaIO
	{
		/// <summary>
		/// Parses fileName into a new ZentalioData. Returns null when the user declines a
		/// drop-frame mismatch, or when any exception occurs (after the error dialog). The caller's
		/// timeCode is used for every time and stored on the result whatever the header says. title
		/// and insertsIndent pass through to each Page's conversion, and defaultArrangement applies
		/// to entries with no placement tag.
		/// </summary>
		public static ZentalioData Import(string fileName, int title, TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan,
		                             EnumArrangement defaultArrangement, bool insertsIndent)
		{
			try
			{
				// Character class subtraction removes every control character except tab, newline
				// and carriage return, so stray control bytes cannot stop the patterns below from
				// matching.
				var invalidCharRegex = new Regex(@"[\p{Cc}-[\t\n\r]]");
				// The first separator, tab or space, is captured as sp and back-referenced, so the
				// header must use one kind of separator throughout; df holds the drop-frame flag 0
				// or 1.
				var headerRegex = new Regex(@"Lambda字幕V4(?<sp>\t| )\k<sp>*DF(?<df>[01])\+1\k<sp>+SCENE""和文標準""");
				// An entry line is an id, a separator, start/end times, the text, then any number
				// of ＠name style tags. tsp is either a colon or nothing and is reused, so
				// 00:00:01:05/00:00:03:10 and 00000105/00000310 both match but mixed forms do not.
				// The lookbehind skips a ＠ right after ］, so a closing ］＠ inside the text is not
				// taken as a style.
				var entryRegex = new Regex(
					@"^(?<id>[0-9A-Za-z]+)(?<sp>\t| )\k<sp>*" +
					@"(?<sh>\d{2})(?<tsp>:?)(?<sm>\d{2})\k<tsp>(?<ss>\d{2})\k<tsp>(?<sf>\d{2})/" +
					@"(?<eh>\d{2})\k<tsp>(?<em>\d{2})\k<tsp>(?<es>\d{2})\k<tsp>(?<ef>\d{2})\k<sp>+" +
					@"(?<text>.*?)(?:[\t ]?(?<!］)＠(?<style>[^［］\s]*))*$");
				// Continuation lines must start with at least one tab or space; unindented lines
				// that are not entries are dropped.
				var textRegex = new Regex(@"^(?<sp>\t| )\k<sp>*(?<text>.*)$");
				// A comment line is an indented ＠［text］ with an optional § after the bracket; the
				// § is not kept in the captured text.
				var commentRegex = new Regex(@"^(?<sp>\t| )\k<sp>*＠［§?(?<text>.*)］$");

				ZentalioData oxkData = new ZentalioData();

				byte[] bytes = File.ReadAllBytes(fileName);
				// The encoding is picked from the raw bytes, which are read once and decoded from
				// memory.
				Encoding encoding = CodePageDetector.Detect(bytes);

				using (var ioStream = new MemoryStream(bytes))
				using (var reader = new StreamReader(ioStream, encoding))
				{
					// The header is searched for only until it is found; lines before it still
					// fall through to the entry tests.
					bool isHeaderPassed = false;
					// The entry being built. It is added to the result only when the next entry
					// starts or the file ends, so continuation and comment lines can still attach
					// to it.
					Page page = null;

					while (!reader.EndOfStream)
					{
						string line = reader.ReadLine();
						line = invalidCharRegex.Replace(line, string.Empty);

						Match match;

						if (!isHeaderPassed)
						{
							match = headerRegex.Match(line);
							if (match.Success)
							{
								// The XOR is true when the caller's timecode is drop-frame but the
								// header says DF0, or the reverse. Answering No aborts with null;
								// Yes keeps the caller's timeCode.
								if (((timeCode == TimeCode.DropFrames29_97) ^ (match.Groups["df"].Value == "1")) &&
								    (MessageBox.Show(Properties.Resources.MismatchTimecodeOnImportMessage, string.Empty, MessageBoxButtons.YesNo) ==
								     DialogResult.No))
								{
									return null;
								}

								isHeaderPassed = true;
								continue;
							}
						}

						match = entryRegex.Match(line);
						if (match.Success)
						{
							// Flushes the previous entry before starting a new one.
							if (page != null)
								oxkData.SubData.Add(page.ToSubLineData(title, insertsIndent));

							string id = match.Groups["id"].Value;
							// Rebuilds a colon form from the groups, so the colonless variant
							// parses the same way; for example 00000105 becomes 00:00:01:05.
							PlayTime start = PlayTime.FromTimeString(match.Groups["sh"].Value + ":" + match.Groups["sm"].Value + ":" +
							                                         match.Groups["ss"].Value + ":" + match.Groups["sf"].Value, timeCode);
							PlayTime end =
								PlayTime.FromTimeString(
									match.Groups["eh"].Value + ":" + match.Groups["em"].Value + ":" + match.Groups["es"].Value + ":" +
									match.Groups["ef"].Value, timeCode);
							// Backslashes are doubled here; EscapeForLambda turns a doubled
							// backslash back into one on export.
							string text = match.Groups["text"].Value.Replace(@"\", @"\\");

							EnumAlignment align = EnumAlignment.BOTTOM_CENTER;
							var arr = defaultArrangement;
							var isOblique = false;
							bool isHorizontalFixed = false;
							// Captures are visited in file order. The six tags from 横行頭 to 縦左 set
							// isHorizontalFixed, after which 行頭, 中頭, 中央 and 行末 are ignored.
							// Because one of the six also overwrites an earlier plain tag, they
							// win in either order. Unlisted names are ignored.
							foreach (Capture v in match.Groups["style"].Captures)
							{
								switch (v.Value)
								{
									case "横行頭":
										align = EnumAlignment.BOTTOM_LEFT;
										arr = EnumArrangement.HEAD;
										isHorizontalFixed = true;
										break;
									case "横中頭":
										align = EnumAlignment.BOTTOM_CENTER;
										arr = EnumArrangement.HEAD;
										isHorizontalFixed = true;
										break;
									case "横中央":
										align = EnumAlignment.BOTTOM_CENTER;
										arr = EnumArrangement.CENTER;
										isHorizontalFixed = true;
										break;
									case "横行末":
										align = EnumAlignment.BOTTOM_RIGHT;
										arr = EnumArrangement.FOOT;
										isHorizontalFixed = true;
										break;
									case "縦右":
										align = EnumAlignment.RIGHT_TOP;
										arr = EnumArrangement.HEAD;
										isHorizontalFixed = true;
										break;
									case "縦左":
										align = EnumAlignment.LEFT_TOP;
										arr = EnumArrangement.HEAD;
										isHorizontalFixed = true;
										break;
									case "行頭":
										if (isHorizontalFixed)
											break;
										align = EnumAlignment.BOTTOM_LEFT;
										arr = EnumArrangement.HEAD;
										break;
									case "中頭":
										if (isHorizontalFixed)
											break;
										align = EnumAlignment.BOTTOM_CENTER;
										arr = EnumArrangement.HEAD;
										break;
									case "中央":
										if (isHorizontalFixed)
											break;
										align = EnumAlignment.BOTTOM_CENTER;
										arr = EnumArrangement.CENTER;
										break;
									case "行末":
										if (isHorizontalFixed)
											break;
										align = EnumAlignment.BOTTOM_RIGHT;
										arr = EnumArrangement.FOOT;
										break;
									case "斜２":
									case "斜３":
										isOblique = true;
										break;
								}
							}

							// An entry with no style tags gets BOTTOM_CENTER, defaultArrangement
							// and no slant.
							page = new Page(id, start, end, align, arr, isOblique, text);
						}
						else
						{
							// The comment test must come before textRegex, which would also match
							// an indented ＠［...］ line and keep it as text.
							match = commentRegex.Match(line);
							if (match.Success)
							{
								// Comment and text lines that come before the first entry have no
								// page and are discarded.
								if (page != null)
									page.Comments.Add(match.Groups["text"].Value.Replace(@"\", @"\\"));
							}
							else
							{
								match = textRegex.Match(line);
								if (match.Success && page != null)
									page.TextLines.Add(match.Groups["text"].Value);
							}
						}
					}

					// Adds the last entry, which no later entry line flushed.
					if (page != null)
						oxkData.SubData.Add(page.ToSubLineData(title, insertsIndent));

					oxkData.TimeCode = timeCode;
					// Imported data always uses the normal frame unit.
					oxkData.FrameUnit = FrameUnit.Normal;
					oxkData.ShiftedSpan = shiftedSpan;
					return oxkData;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}

		/// <summary>
		/// Replaces each match of context.replaceRegex. Tabs are removed, U+301C becomes a
		/// full-width tilde, and four dash and box-drawing characters become ー. A doubled backslash
		/// becomes one, \D becomes ＠幅広［―］＠ and \, becomes a comma; anything else matched is kept.
		/// Export calls it once per character, so the two-character sequences match only when one
		/// Charactor's Char holds both.
		/// </summary>
		static string EscapeForLambda(string text, ref EscapeContext context)
		{
			return context.replaceRegex.Replace(text, new MatchEvaluator(match =>
			{
				switch (match.Value)
				{
					case "\t":
						return string.Empty;
					case "〜":
						return "～";
					case "—":
					case "―":
					case "─":
					case "━":
						return "ー";
					case @"\\":
						return @"\";
					case @"\D":
						return @"＠幅広［―］＠";
					case @"\,":
						return ",";
					default:
						return match.Value;
				}
			}));
		}
		
		/// <summary>
		/// Holds the compiled pattern so Export builds it once and reuses it for every
		/// EscapeForLambda call.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		private struct EscapeContext
		{
			public Regex replaceRegex;
		}

		/// <summary>
		/// Writes data to fileName in the given encoding, overwriting any existing file, then shows
		/// a completion message; on an exception the error dialog is shown instead. outputComment
		/// controls the comment lines, and styleSeparator goes between consecutive trailing style
		/// tags.
		/// </summary>
		public static void Export(string fileName, ZentalioData data, bool outputComment, Encoding encoding, string styleSeparator)
		{
			try
			{
				var escapeContext = new EscapeContext
				{
					replaceRegex = new Regex(@"[\t\u301C\u2014\u2015\u2500\u2501]|\\[\\D,]"),
				};

				using (StreamWriter wr = new StreamWriter(fileName, false, encoding))
				{
					int count = 1;

					// MilliSeconds and DeciSeconds cannot be shown by the DF0 or DF1 header, so the
					// export stops after the header decision and leaves the new file without
					// content.
					switch (data.TimeCode)
					{
						case TimeCode.DropFrames29_97:
							wr.WriteLine("Lambda字幕V4\tDF1+1\tSCENE\"和文標準\"");
							break;
						case TimeCode.MilliSeconds:
						case TimeCode.DeciSeconds:
							MessageBox.Show(Properties.Resources.CannotExportWithThisTimecodeMessage);
							// Returning here also skips the completion message; the using block
							// still closes the file.
							return;
						default:
							wr.WriteLine("Lambda字幕V4\tDF0+1\tSCENE\"和文標準\"");
							break;
					}

					// The blank line after the header matches none of Import's patterns and is
					// skipped on reading.
					wr.WriteLine();

					foreach (SubLineData lineData in data.SubData)
					{
						// Entries lacking a start or end time are left out entirely.
						if (!lineData.HasStartEnd)
							continue;

						wr.Write(lineData.Id);
						wr.Write('\t');

						// Times are written without colons, which entryRegex accepts because its
						// tsp group may be empty.
						wr.Write(SeldaVexToLambdaTime(lineData.StartTime, data.TimeCode, data.FrameUnit));
						wr.Write('/');
						wr.Write(SeldaVexToLambdaTime(lineData.EndTime, data.TimeCode, data.FrameUnit));
						wr.Write('\t');

						// When every non-empty character is italic, the text is written without
						// per-run italic tags and one ＠斜３ style is appended instead. Otherwise the
						// else branch wraps each italic run in ＠斜３［...］＠.
						if (IsAllItalic(lineData))
						{
							bool isFirstLine = true;
							foreach (Line l in lineData.Lines)
							{
								bool isFirstChars = true;
								// Continuation lines start with four tabs so Import's textRegex
								// attaches them to this entry.
								if (!isFirstLine)
								{
									wr.WriteLine();
									wr.Write("\t\t\t\t");
								}

								foreach (DirectionBox ib in l.Boxes)
								{
									// Tracks an open ＠組［ run for a horizontal box inside
									// vertically aligned text; the run is closed at the end of the
									// box.
									bool isTateNeeded = false;

									foreach (Word w in ib.Words)
									{
										// A ruby word is written as a ruby tag, the base text, ｜,
										// the ruby text and ］＠. The first line uses ルビ右 for
										// vertical or ルビ上 for horizontal alignment, and later
										// lines use ルビ左 or ルビ下.
										if (w.Ruby.Count > 0)
										{
											isFirstChars = false;
											if (isFirstLine)
											{
												wr.Write(lineData.AlignmentEnum.IsVertical() ? "＠ルビ右［" : "＠ルビ上［");
											}
											else
											{
												wr.Write(lineData.AlignmentEnum.IsVertical() ? "＠ルビ左［" : "＠ルビ下［");
											}

											if (ib.IsHorizontal && !isTateNeeded && lineData.AlignmentEnum.IsVertical())
											{
												wr.Write(@"＠組［");
												isTateNeeded = true;
											}

											foreach (Charactor c in w.Text)
												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											// The 組 run closes before ｜, so only the base text
											// sits inside it.
											if (isTateNeeded)
											{
												wr.Write(@"］＠");
												isTateNeeded = false;
											}

											wr.Write('｜');
											foreach (Charactor c in w.Ruby)
												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											wr.Write(@"］＠");
										}
										else
										{
											if (ib.IsHorizontal && !isTateNeeded && lineData.AlignmentEnum.IsVertical())
											{
												wr.Write(@"＠組［");
												isTateNeeded = true;
											}

											foreach (Charactor c in w.Text)
											{
												// Leading half-width and full-width spaces are
												// written as _ and ＿, which ToSubLineData turns back
												// into spaces. The first other character ends this
												// treatment for the line.
												if (isFirstChars)
												{
													switch (c.Char)
													{
														case " ":
															wr.Write('_');
															continue;
														case "　":
															wr.Write('＿');
															continue;
														default:
															wr.Write(EscapeForLambda(c.Char, ref escapeContext));
															isFirstChars = false;
															continue;
													}
												}
												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											}
										}
									}

									if (isTateNeeded)
										wr.Write(@"］＠");
								}

								// Placement tags follow only the first line, after a tab, where
								// entryRegex reads them as style captures.
								if (isFirstLine)
								{
									wr.Write('\t');
									// Import has no case for ＠横下 and ignores it, so the plain tag
									// after it sets the placement; after ＠縦右 or ＠縦左 the ＠行頭 is
									// ignored. A BOTTOM_CENTER line with HEAD arrangement matches
									// no branch, so only the tab and ＠斜３ follow.
									if (lineData.AlignmentEnum == EnumAlignment.RIGHT_TOP)
									{
										wr.Write(@"＠縦右");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.LEFT_TOP)
									{
										wr.Write(@"＠縦左");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_LEFT)
									{
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_CENTER &&
									         lineData.ArrangementEnum == EnumArrangement.CENTER)
									{
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠中央");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_RIGHT ||
									         lineData.ArrangementEnum == EnumArrangement.FOOT)
									{
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠行末");
									}
									wr.Write(styleSeparator);
									wr.Write(@"＠斜３");

									isFirstLine = false;
								}
							}
						}
						else
						{
							bool isFirstLine = true;
							foreach (Line l in lineData.Lines)
							{
								bool isFirstChars = true;
								// Italic state restarts on every line.
								bool isOblique = false;

								if (!isFirstLine)
								{
									wr.WriteLine();
									wr.Write("\t\t\t\t");
								}

								foreach (DirectionBox ib in l.Boxes)
								{
									bool isTateNeeded = false;

									foreach (Word w in ib.Words)
									{
										if (w.Ruby.Any())
										{
											isFirstChars = false;
											// The run state is switched from the first base
											// character before the ruby tag is written, so a ＠斜３［
											// that starts here opens outside the ruby tag.
											Charactor c0 = w.Text.FirstOrDefault();
											if (c0 != null && c0.IsItalic != isOblique && !string.IsNullOrEmpty(c0.Char))
											{
												if (c0.IsItalic)
												{
													wr.Write(@"＠斜３［");
													isOblique = true;
												}
												else
												{
													wr.Write(@"］＠");
													isOblique = false;
												}
											}

											if (isFirstLine)
											{
												wr.Write(lineData.AlignmentEnum.IsVertical() ? "＠ルビ右［" : "＠ルビ上［");
											}
											else
											{
												wr.Write(lineData.AlignmentEnum.IsVertical() ? "＠ルビ左［" : "＠ルビ下［");
											}

											foreach (Charactor c in w.Text)
											{
												if (c.IsItalic != isOblique && !string.IsNullOrEmpty(c.Char))
												{
													if (c.IsItalic)
													{
														wr.Write(@"＠斜３［");
														isOblique = true;
													}
													else
													{
														wr.Write(@"］＠");
														isOblique = false;
													}
												}

												// ＠組［ opens only at a non-empty character.
												if (ib.IsHorizontal && !isTateNeeded && lineData.AlignmentEnum.IsVertical() && !string.IsNullOrEmpty(c.Char))
												{
													wr.Write(@"＠組［");
													isTateNeeded = true;
												}

												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											}

											if (isTateNeeded)
											{
												wr.Write(@"］＠");
												isTateNeeded = false;
											}

											wr.Write("｜");

											foreach (Charactor c in w.Ruby)
											{
												if (c.IsItalic != isOblique && !string.IsNullOrEmpty(c.Char))
												{
													if (c.IsItalic)
													{
														wr.Write(@"＠斜３［");
														isOblique = true;
													}
													else
													{
														wr.Write(@"］＠");
														isOblique = false;
													}
												}

												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											}
											wr.Write(@"］＠");
										}
										else
										{
											foreach (Charactor c in w.Text)
											{
												// A run opens with ＠斜３［ or closes with ］＠ whenever a
												// non-empty character's italic flag differs from the
												// current state; empty characters never toggle a
												// run.
												if (c.IsItalic != isOblique && !string.IsNullOrEmpty(c.Char))
												{
													if (c.IsItalic)
													{
														wr.Write(@"＠斜３［");
														isOblique = true;
													}
													else
													{
														wr.Write(@"］＠");
														isOblique = false;
													}
													isFirstChars = false;
												}

												if (ib.IsHorizontal && !isTateNeeded && lineData.AlignmentEnum.IsVertical() && !string.IsNullOrEmpty(c.Char))
												{
													wr.Write(@"＠組［");
													isTateNeeded = true;
													isFirstChars = false;
												}

												if (isFirstChars)
												{
													switch (c.Char)
													{
														case " ":
															wr.Write('_');
															continue;
														case "　":
															wr.Write('＿');
															continue;
														default:
															wr.Write(EscapeForLambda(c.Char, ref escapeContext));
															isFirstChars = false;
															continue;
													}
												}
												wr.Write(EscapeForLambda(c.Char, ref escapeContext));
											}
										}
									}

									if (isTateNeeded)
										wr.Write(@"］＠");
								}

								// Closes any italic run at the end of the line, so runs never
								// cross line breaks.
								if (isOblique)
									wr.Write(@"］＠");

								if (isFirstLine)
								{
									// Unlike the all-italic branch, the tab is written only when a
									// placement tag follows, so a BOTTOM_CENTER line with HEAD
									// arrangement ends right after its text.
									if (lineData.AlignmentEnum == EnumAlignment.RIGHT_TOP)
									{
										wr.Write('\t');
										wr.Write(@"＠縦右");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.LEFT_TOP)
									{
										wr.Write('\t');
										wr.Write(@"＠縦左");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_LEFT)
									{
										wr.Write('\t');
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠行頭");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_CENTER && lineData.ArrangementEnum == EnumArrangement.CENTER)
									{
										wr.Write('\t');
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠中央");
									}
									else if (lineData.AlignmentEnum == EnumAlignment.BOTTOM_RIGHT || lineData.ArrangementEnum == EnumArrangement.FOOT)
									{
										wr.Write('\t');
										wr.Write(@"＠横下");
										wr.Write(styleSeparator);
										wr.Write(@"＠行末");
									}

									isFirstLine = false;
								}
							}
						}

						// Import joins an entry's comment lines with \N. Here each \N segment
						// becomes its own indented ＠［§...］ line, which commentRegex reads back.
						if (outputComment && !string.IsNullOrEmpty(lineData.Comment))
						{
							wr.WriteLine();
							wr.Write("\t\t\t\t＠［§");
							wr.Write(lineData.Comment.Replace(@"\N", "］" + Environment.NewLine + "\t\t\t\t＠［§"));
							wr.Write("］");
						}

						wr.WriteLine();

						++count;
					}

					wr.Flush();
				}

				MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Formats a time for an entry line as hours, minutes, seconds and frames with no
		/// separators; for example 00:01:02:03 becomes 00010203. Millisecond and decisecond
		/// timecodes are formatted as non-drop 29.97 frames instead. A leading minus is matched but
		/// not written. A string the pattern rejects, or an exception, yields an empty string.
		/// </summary>
		protected static string SeldaVexToLambdaTime(PlayTime time, TimeCode timeCode, FrameUnit frameUnit)
		{
			try
			{
				if (timeCode == TimeCode.MilliSeconds || timeCode == TimeCode.DeciSeconds)
				{
					timeCode = TimeCode.NonDropFrames29_97;
					frameUnit = FrameUnit.Normal;
				}

				string str = time.ToTimeString(timeCode, frameUnit);
				Regex reg = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}).([0-2]{1}[0-9]{1})$");
				Match mat = reg.Match(str);
				if (!mat.Success)
					return string.Empty;

				return mat.Groups[2].Value + mat.Groups[3].Value + mat.Groups[4].Value + mat.Groups[5].Value;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return string.Empty;
			}
		}
		
		/// <summary>
		/// True only when the entry has at least one non-empty character in its text or ruby and
		/// every such character is italic. An entry with no characters gives false, and so does an
		/// exception once the error dialog is shown.
		/// </summary>
		protected static bool IsAllItalic(SubLineData lineData)
		{
			try
			{
				Charactor[] chars = lineData.Lines
					.SelectMany(line => line.Boxes.SelectMany(box => box.Words.SelectMany(word => word.Text.Concat(word.Ruby))))
					.Where(c => !string.IsNullOrEmpty(c.Char))
					.ToArray();

				return chars.Any() && chars.All(c => c.IsItalic);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return false;
			}
		}

		/// <summary>
		/// One parsed entry: header fields from its entry line, TextLines starting with the entry's
		/// inline text and growing with each continuation line, and Comments from its comment
		/// lines.
		/// </summary>
		private class Page
		{
			public string Id { get; }
			public PlayTime Start { get; }
			public PlayTime End { get; }
			public EnumAlignment Alignment { get; }
			public EnumArrangement Arrangement { get; }
			public bool IsOblique { get; }
			public List<string> TextLines { get; }
			public List<string> Comments { get; }

			public Page(string id, PlayTime start, PlayTime end, EnumAlignment alignment, EnumArrangement arrangement, bool isOblique, string text)
			{
				this.Id = id;
				this.Start = start;
				this.End = end;
				this.Alignment = alignment;
				this.Arrangement = arrangement;
				this.IsOblique = isOblique;
				this.TextLines = new List<string> { text };
				this.Comments = new List<string>();
			}

			/// <summary>
			/// Copies timing and placement, optionally pads lines so their leading brackets line
			/// up, then converts each line's ＠name［...］＠ tags to brace codes and joins the lines
			/// with \N.
			/// </summary>
			public SubLineData ToSubLineData(int title, bool insertsIndent)
			{
				SubLineData subLineData = new SubLineData();

				subLineData.Title = title;
				subLineData.Id = Id;
				subLineData.StartTime = Start;
				subLineData.EndTime = End;
				subLineData.AlignmentEnum = Alignment;
				subLineData.ArrangementEnum = Arrangement;

				// Padding applies only to HEAD-arranged entries.
				insertsIndent = insertsIndent && Arrangement == EnumArrangement.HEAD;

				int maxIndent = 0;
				bool isFullWidthIndent = false;
				Tuple<int, bool>[] startsWithOpenPunctuationResults = null;

				if (insertsIndent)
				{
					startsWithOpenPunctuationResults = new Tuple<int, bool>[TextLines.Count];
					// Each line, with its tags removed, is checked for a leading run of one
					// repeated opening or quote character. The run's length is stored with whether
					// that character counts as full width. The widest run, with full width
					// counting double, sets maxIndent, and a tie keeps the earlier line.
					for (int i = 0; i < TextLines.Count; ++i)
					{
						Match match = startsWithOpenPunctuationRegex.Match(tagRegex.Replace(TextLines[i], string.Empty));
						if (match.Success)
						{
							bool isFullWidth;
							switch (match.Value[0])
							{
								case '\u2329':
								case '\u3008':
								case '《':
								case '「':
								case '『':
								case '【':
								case '〔':
								case '〖':
								case '〘':
								case '〚':
								case '〝':
								case '︗':
								case '︵':
								case '︷':
								case '︹':
								case '︻':
								case '︽':
								case '︿':
								case '﹁':
								case '﹃':
								case '﹇':
								case '﹙':
								case '﹛':
								case '﹝':
								case '（':
								case '［':
								case '｛':
								case '｟':
								case '‘':
								case '“':
								case '’':
								case '”':
								case '≪':
								case '＜':
									isFullWidth = true;
									break;
								default:
									isFullWidth = false;
									break;
							}

							startsWithOpenPunctuationResults[i] = Tuple.Create(match.Length, isFullWidth);

							int indent = match.Length;
							if (isFullWidth)
								indent *= 2;

							if (indent > maxIndent)
							{
								maxIndent = indent;
								isFullWidthIndent = isFullWidth;
							}
						}
						else
						{
							startsWithOpenPunctuationResults[i] = Tuple.Create(0, false);
						}
					}
				}

				StringBuilder sb = new StringBuilder();
				if (IsOblique)
					sb.Append(@"{\i1}");

				for (int i = 0; i < TextLines.Count; ++i)
				{
					string str = TextLines[i];
					if (i > 0)
						sb.Append(@"\N");
					if (maxIndent > 0)
					{
						Tuple<int, bool> result = startsWithOpenPunctuationResults[i];
						int indentAmount = result.Item1;
						if (result.Item2)
							indentAmount *= 2;

						// For example, if the first line starts with 「「 (width 4, full) and the
						// second with " (width 1), maxIndent is 4 with full-width padding. The
						// second line gets 3/2 = 1 full-width space plus one half-width space for
						// the odd remainder; the first line needs none.
						var additionalIndentWidth = maxIndent - indentAmount;
						if (additionalIndentWidth > 0)
						{
							var numOfWhiteSpaces = additionalIndentWidth;
							if (isFullWidthIndent)
								numOfWhiteSpaces /= 2;
							if (numOfWhiteSpaces > 0)
								sb.Append(isFullWidthIndent ? '　' : ' ', numOfWhiteSpaces);
							if (isFullWidthIndent && additionalIndentWidth % 2 != 0)
								sb.Append(' ');
						}
					}

					int index = 0;

					// Each open tag is kept with the builder length where it started, so an
					// unclosed tag, or a 幅広 tag, can later be reinserted literally at that place.
					Stack<Tuple<Match, int>> tagStack = new Stack<Tuple<Match, int>>();
					bool? rubyTextAlignCommandIsSet = null;

					foreach (Match m in tagRegex.Matches(str))
					{
						// Copies plain text between tags, except inside a 幅広 tag, whose content is
						// dropped and replaced by \D when it closes.
						if (index < m.Index)
						{
							if (tagStack.Count <= 0 || tagStack.Peek().Item1.Groups["name"].Value != "幅広")
							{
								// After a ruby start tag, the first ｜ found in a text segment is
								// replaced with {\r2}; later ｜ characters are copied as they are.
								// Text after the last tag is appended below without this search.
								if (rubyTextAlignCommandIsSet == false)
								{
									var delimIndex = str.IndexOf('｜', index, m.Index - index);
									if (delimIndex >= 0)
									{
										sb.Append(str, index, delimIndex - index);
										sb.Append(@"{\r2}");
										++delimIndex;
										sb.Append(str, delimIndex, m.Index - delimIndex);
										rubyTextAlignCommandIsSet = true;
									}
									else
									{
										sb.Append(str, index, m.Index - index);
									}
								}
								else
								{
									sb.Append(str, index, m.Index - index);
								}
							}

							index = m.Index;
						}

						if (m.Groups["start"].Success)
						{
							// A new tag opening inside 幅広 ends it: the 幅広 start tag is reinserted
							// literally at its recorded position.
							if (tagStack.Count > 0 && tagStack.Peek().Item1.Groups["name"].Value == "幅広")
							{
								var tagInfo = tagStack.Pop();
								sb.Insert(tagInfo.Item2, tagInfo.Item1.Value);
							}

							tagStack.Push(Tuple.Create(m, sb.Length));

							switch (m.Groups["name"].Value)
							{
								case "ルビ上":
								case "ルビ下":
								case "ルビ左":
								case "ルビ右":
									sb.Append(@"{\r1}");
									rubyTextAlignCommandIsSet = false;
									break;
								case "斜２":
								case "斜３":
									sb.Append(@"{\i1}");
									break;
								case "組":
									sb.Append(@"{\h1}");
									break;
								case "幅広":
									break;
								// Unknown tag names stay in the output as their raw tag text.
								default:
									sb.Append(m.Value);
									break;
							}

							index += m.Length;
						}
						else if (m.Groups["end"].Success && tagStack.Count > 0)
						{
							var tag = tagStack.Pop().Item1;
							switch (tag.Groups["name"].Value)
							{
								case "幅広":
									sb.Append(@"\D");
									break;
								case "ルビ上":
								case "ルビ下":
								case "ルビ左":
								case "ルビ右":
									sb.Append(@"{\r0}");
									rubyTextAlignCommandIsSet = null;
									break;
								case "斜２":
								case "斜３":
									sb.Append(@"{\i0}");
									break;
								case "組":
									sb.Append(@"{\h0}");
									break;
								default:
									sb.Append(m.Value);
									break;
							}

							index += m.Length;
						}
					}

					if (index < str.Length)
						sb.Append(str, index, str.Length - index);

					// Unclosed start tags are written back literally. Popping inserts at the
					// latest positions first, so positions recorded earlier stay valid.
					while (tagStack.Count > 0)
					{
						var tagInfo = tagStack.Pop();
						sb.Insert(tagInfo.Item2, tagInfo.Item1.Value);
					}
				}

				if (IsOblique)
					sb.Append(@"{\i0}");

				// Turns Export's leading-space placeholders back into spaces; every _ and ＿ in the
				// text is replaced, not only leading ones.
				sb.Replace('_', ' ')
					.Replace('＿', '　');
				subLineData.Text = sb.ToString();
				// The comments are joined with \N, which Export splits back into separate comment
				// lines.
				subLineData.Comment = string.Join(@"\N", Comments);
				return subLineData;
			}

			/// <summary>
			/// start matches ＠name［ with the shortest name and not right after ］; end matches ］＠.
			/// </summary>
			private static readonly Regex tagRegex = new Regex(@"(?<start>(?<!］)＠(?<name>.+?)［)|(?<end>］＠)");
			/// <summary>
			/// Matches a line that begins with an opening, initial-quote or final-quote punctuation
			/// character, or one of " ' &lt; ≪ ＜, plus further copies of that same character; for
			/// example 「「Hello gives 「「.
			/// </summary>
			private static readonly Regex startsWithOpenPunctuationRegex =
				new Regex(@"^(?<open>[\p{Ps}\p{Pi}\p{Pf}""'<≪＜])\k<open>*");
		}
	}
}
