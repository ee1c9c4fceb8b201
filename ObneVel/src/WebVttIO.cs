/*
 * Converts subtitle data to and from WebVTT text. Export collects every non-white character color
 * and lets the user map each color to a voice name in a dialog. It then writes the header, an
 * optional STYLE block and one cue per timed line, turning color runs into <v> tags, italic runs
 * into <i> tags and ruby into <ruby>/<rt>. Import splits the file into blocks separated by blank
 * lines and reads voice colors from an optional CSS file and from STYLE blocks. Each cue's tags
 * become inline codes such as {\i1}, {\c0xFF…} and {\r1}.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZaltaLix;
using ObneVel.Properties;
using SeldaVex;

namespace ObneVel
{
	/// <summary>
	/// 入出力処理WebVTT編
	/// </summary>
	internal static class WebVttIO
	{
		/// <summary>
		/// WebVTTにデータを出力します．
		/// </summary>
		/// <param name="data">字幕のデータ</param>
		public static void Export(ZentalioData data)
		{
			// Escapes the three characters that would otherwise be read as tag or entity starts in
			// cue text; it is applied to characters and NOTE text, never to the tags written
			// around them.
			var encodeRegex = new Regex("[&<>]");
			Func<string, string> Encode = (text) =>
				encodeRegex.Replace(text, (match) =>
					(match.Value == "&") ? "&amp;" :
					(match.Value == "<") ? "&lt;" :
					(match.Value == ">") ? "&gt;" :
					match.Value);
			// Word sequence over all lines and boxes; it is lazy, so the color query below walks
			// the data twice, once for base text and once for ruby.
			var fields = data.SubData
				.SelectMany(lineData => lineData.Lines)
				.SelectMany(line => line.Boxes)
				.SelectMany(box => box.Words);
			// White counts as "no voice" throughout, so only non-white colors are offered for
			// naming.
			using (var exportForm = new ExportToWebVttForm(fields.SelectMany(word => word.Text).Concat(fields.SelectMany(word => word.Ruby)).Select(character => character.Color).Distinct().Where(color => color.ToArgb() != Color.White.ToArgb()).ToArray()))
			{
				if (exportForm.ShowDialog() == DialogResult.OK)
				{
					// Keyed by color and indexed for every non-white color written below, as well
					// as enumerated for the STYLE rules.
					var voiceNames = exportForm.VoiceNames;
					// The constructor flag decides whether a UTF-8 byte order mark is emitted.
					using (var sw = new StreamWriter(exportForm.OutputFileName, false, new UTF8Encoding(exportForm.InsertsBom)))
					{
						sw.NewLine = exportForm.NewLine;
						sw.WriteLine("WEBVTT");
						// The STYLE block is written only when it is requested and at least one
						// voice exists; each rule colors cues of one voice.
						if (exportForm.OutputsStyle && voiceNames.Count > 0)
						{
							sw.WriteLine();
							sw.WriteLine("STYLE");
							foreach (var voiceName in voiceNames)
								sw.WriteLine("::cue(v[voice=\"" + voiceName.Value + "\"]) { color: " + ColorTranslator.ToHtml(voiceName.Key) + "; }");
						}
						foreach (var lineData in data.SubData)
						{
							// Cues lacking either time are skipped entirely, including their NOTE.
							// The blank line before each cue separates blocks, as the format
							// requires.
							if (!lineData.HasStartEnd) continue;
							sw.WriteLine();
							if (exportForm.OutoutsSubtitleId)
							{
								sw.WriteLine(lineData.Id);
							}
							var startTime = lineData.StartTime.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal);
							// With optional hours, a zero hour field is dropped, e.g.
							// "00:01:02.345" becomes "01:02.345", while "01:00:00.000" is kept.
							sw.Write(exportForm.IsOptionalHours && startTime.StartsWith("00:") ? startTime.Substring(3) : startTime);
							sw.Write(" --> ");
							var EndTime = lineData.EndTime.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal);
							sw.Write(exportForm.IsOptionalHours && EndTime.StartsWith("00:") ? EndTime.Substring(3) : EndTime);

							// Only these four alignments produce cue settings; any other alignment
							// writes none and so relies on the WebVTT default.
							switch (lineData.AlignmentEnum)
							{
								case EnumAlignment.BOTTOM_LEFT:
									sw.Write(" align:left");
									break;
								case EnumAlignment.BOTTOM_RIGHT:
									sw.Write(" align:right");
									break;
								case EnumAlignment.LEFT_TOP:
									sw.Write(" vertical:rl line:100% align:left");
									break;
								case EnumAlignment.RIGHT_TOP:
									sw.Write(" vertical:rl line:0% align:left");
									break;
							}
							sw.WriteLine();
							foreach (var line in lineData.Lines)
							{
								// Color and italic state restart for each output line, and the
								// block after the word loop closes whatever is still open, so no
								// tag spans a line break.
								Color currentColor = Color.White;
								var isItalic = false;
								foreach (DirectionBox box in line.Boxes)
								{
									foreach (var word in box.Words)
									{
										if (word.Text.Count > 0)
										{
											// These flags record whether the base text or the ruby
											// opened its own tags, so those tags can be closed
											// before </rt> or </ruby> and stay nested inside the
											// ruby element.
											var voiceTag = false;
											var italicTag = false;
											var rubyVoiceTag = false;
											var rubyItalicTag = false;
											if (exportForm.OutputsRubyTag && word.HasRubyOrMark)
											{
												// Mixed colors across base and ruby: close
												// everything so per-character tags are opened inside
												// <ruby>.
												if (word.Text.Concat(word.Ruby).Any(character => character.Color.ToArgb() != word.Text[0].Color.ToArgb()))
												{
													if (isItalic)
													{
														sw.Write("</i>");
														isItalic = false;
													}
													if (currentColor.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("</v>");
														currentColor = Color.White;
													}
												}
												else if (word.Text.Concat(word.Ruby).Any(character => character.IsItalic != word.Text[0].IsItalic))
												{
													if (isItalic)
													{
														sw.Write("</i>");
														isItalic = false;
													}
												}
												else
												{
													// Uniform word: its color and italic are opened
													// outside <ruby> so one tag pair wraps the whole
													// element. For an all-red italic word, "<v
													// Name><i><ruby>" is written once, no change is seen
													// inside, and the tags remain open after </ruby>.
													if (word.Text[0].Color.ToArgb() != currentColor.ToArgb())
													{
														if (currentColor.ToArgb() != Color.White.ToArgb())
														{
															if (isItalic)
															{
																sw.Write("</i>");
																isItalic = false;
															}
															sw.Write("</v>");
														}
														if (word.Text[0].Color.ToArgb() != Color.White.ToArgb())
														{
															sw.Write("<v " + voiceNames[word.Text[0].Color] + ">");
														}
														currentColor = word.Text[0].Color;
													}
													if (word.Text[0].IsItalic != isItalic)
													{
														sw.Write(word.Text[0].IsItalic ? "<i>" : "</i>");
														isItalic = word.Text[0].IsItalic;
													}
												}
												sw.Write("<ruby>");
											}
											foreach (var character in word.Text)
											{
												// Italic is closed before switching voice because
												// <i> is always nested inside <v>; it is reopened
												// below if this character is italic.
												if (character.Color.ToArgb() != currentColor.ToArgb())
												{
													if (isItalic)
													{
														sw.Write("</i>");
														isItalic = false;
													}
													if (currentColor.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("</v>");
													}
													if (character.Color.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("<v " + voiceNames[character.Color] + ">");
													}
													currentColor = character.Color;
													voiceTag = true;
												}
												if (character.IsItalic != isItalic)
												{
													sw.Write(character.IsItalic ? "<i>" : "</i>");
													isItalic = character.IsItalic;
													italicTag = true;
												}
												// Converts \D to the configured dash substitute, \,
												// to a comma and \\ to a backslash, then
												// HTML-encodes the result.
												sw.Write(Encode(character.Char.Replace("\\D", EditorConfig.Current.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\")));
											}
											if (exportForm.OutputsRubyTag && word.HasRubyOrMark)
											{
												// Tags opened by the base text are closed before
												// <rt> when the ruby differs from them, so nothing
												// opened in the base crosses into <rt>.
												if (word.Ruby.Any(character => character.Color.ToArgb() != currentColor.ToArgb()))
												{
													if (isItalic)
													{
														sw.Write("</i>");
														isItalic = false;
													}
													if (currentColor.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("</v>");
														currentColor = Color.White;
													}
												}
												else if (word.Ruby.Any(character => character.IsItalic != isItalic))
												{
													if (isItalic)
													{
														sw.Write("</i>");
														isItalic = false;
													}
												}
												sw.Write("<rt>");
												foreach (var character in word.Ruby)
												{
													if (character.Color.ToArgb() != currentColor.ToArgb())
													{
														if (isItalic)
														{
															sw.Write("</i>");
															isItalic = false;
														}
														if (currentColor.ToArgb() != Color.White.ToArgb())
														{
															sw.Write("</v>");
														}
														if (character.Color.ToArgb() != Color.White.ToArgb())
														{
															sw.Write("<v " + voiceNames[character.Color] + ">");
														}
														currentColor = character.Color;
														rubyVoiceTag = true;
													}
													if (character.IsItalic != isItalic)
													{
														sw.Write(character.IsItalic ? "<i>" : "</i>");
														isItalic = character.IsItalic;
														rubyItalicTag = true;
													}
													sw.Write(Encode(character.Char.Replace("\\D", EditorConfig.Current.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\")));
												}
												// Closing runs in reverse nesting order: first the
												// ruby's italic, then its voice inside <rt>, then
												// the base's italic and voice before </ruby>.
												if (rubyItalicTag && isItalic)
												{
													sw.Write("</i>");
													isItalic = false;
												}
												if (rubyVoiceTag)
												{
													if (currentColor.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("</v>");
														currentColor = Color.White;
													}
												}
												sw.Write("</rt>");
												if (italicTag && isItalic)
												{
													sw.Write("</i>");
													isItalic = false;
												}
												if (voiceTag)
												{
													if (currentColor.ToArgb() != Color.White.ToArgb())
													{
														sw.Write("</v>");
														currentColor = Color.White;
													}
												}
												sw.Write("</ruby>");
											}
										}
									}
								}
								if (isItalic)
								{
									sw.Write("</i>");
									isItalic = false;
								}
								if (currentColor.ToArgb() != Color.White.ToArgb())
								{
									sw.Write("</v>");
									currentColor = Color.White;
								}
								sw.WriteLine();
							}
							// A cue's comment follows it as a separate NOTE block.
							if (exportForm.OutputsNote && !string.IsNullOrEmpty(lineData.Comment))
							{
								sw.WriteLine();
								sw.WriteLine("NOTE");
								sw.WriteLine(Encode(lineData.Comment));
							}
						}
						sw.Flush();
					}
					MessageBox.Show(Resources.ExportIsCompletedMessage);
				}
			}
		}

		/// <summary>
		/// 新しいdataを返します．
		/// </summary>
		/// <param name="fileName">読み込むWebVTTファイルのファイル名</param>
		/// <returns>新しいdata</returns>
		public static ZentalioData Import(string fileName, string cssFileName)
		{
			string[] subtitles;
			// A BOM, if present, overrides the UTF-8 default. All line endings are normalized to
			// "\n" before splitting on two or more newlines, i.e. on blank lines.
			using (StreamReader sr = new StreamReader(fileName, new UTF8Encoding(false), true))
				subtitles = Regex.Split(sr.ReadToEnd().Replace("\r\n", "\n").Replace("\r", "\n"), "\\n{2,}");

			// The first block must begin with the signature; otherwise the user is told and null
			// is returned.
			if (!subtitles[0].StartsWith("WEBVTT"))
			{
				MessageBox.Show(Resources.IsNotWebVttFormatMessage);
				return null;
			}
			var data = new ZentalioData();

			// Optional identifier line, then start and end times with optional hours of two or
			// more digits, then zero or more settings, each kept as a separate capture. The
			// trailing "\n" means a cue with no payload line does not match and is ignored.
			var cueIdentifierRegex = new Regex("\\A(?:(?<Id>.+?)\\n)?(?<Start>(?:\\d{2,}:)?\\d{2}:\\d{2}\\.\\d{3})\\s+-->\\s+(?<End>(?:\\d{2,}:)?\\d{2}:\\d{2}\\.\\d{3})(\\s+(?<Setting>.+?))*?\\n");
			var basicTagRegex = new Regex("<(.+?)>");
			// Matches ::cue(v[voice=...]) rules with quoted or unquoted names and takes the value of
			// the rule's first color property (not background-color) up to ";" or "}". Newlines are
			// replaced with spaces before matching because "." does not cross lines.
			var cssCueRegex = new Regex("::cue\\(v\\[voice=(?<Q>[\"']?)(?<Name>.+?)\\k<Q>\\]\\)\\s*\\{[^}]*?(?<![-\\w])color\\s*:\\s*(?<Color>.+?)\\s*[;\\}]");
			// Voice name to color. Later definitions replace earlier ones, and a STYLE block only
			// affects cues that come after it, because cues are converted as they are met.
			var voiceColors = new Dictionary<string, Color>();
			if (!string.IsNullOrWhiteSpace(cssFileName))
			{
				// The CSS file's encoding is chosen by the detector from its bytes, and a BOM
				// still takes precedence.
				Encoding enc = CodePageDetector.Detect(File.ReadAllBytes(cssFileName));
				using (StreamReader sr = new StreamReader(cssFileName, enc, true))
					foreach (var match in cssCueRegex.Matches(sr.ReadToEnd().Replace("\n", " ")).OfType<Match>())
					{
						Color color;
						try
						{
							color = ColorTranslator.FromHtml(match.Groups["Color"].Value);
						}
						catch (Exception)
						{
							// Values that ColorTranslator cannot parse are skipped, and their
							// voices stay uncolored.
							continue;
						}
						if (voiceColors.ContainsKey(match.Groups["Name"].Value))
							voiceColors[match.Groups["Name"].Value] = color;
						else
							voiceColors.Add(match.Groups["Name"].Value, color);
					}
			}
			foreach (var subtitle in subtitles)
			{
				var cueIdentifierMatch = cueIdentifierRegex.Match(subtitle);
				if (cueIdentifierMatch.Success)
				{
					// Without an identifier, the cue is numbered by its position, counting any
					// placeholder entries created for leading NOTEs. A time of 9 characters or
					// fewer ("mm:ss.fff") has no hours, so "01:02.345" is read as "00:01:02.345".
					var lineData = new SubLineData
					{
						Id = cueIdentifierMatch.Groups["Id"].Success ? cueIdentifierMatch.Groups["Id"].Value : (data.SubData.Count + 1).ToString(),
						StartTime = PlayTime.FromTimeString((cueIdentifierMatch.Groups["Start"].Length > 9 ? "" : "00:") + cueIdentifierMatch.Groups["Start"].Value, TimeCode.MilliSeconds),
						EndTime = PlayTime.FromTimeString((cueIdentifierMatch.Groups["End"].Length > 9 ? "" : "00:") + cueIdentifierMatch.Groups["End"].Value, TimeCode.MilliSeconds),
					};
					// Only the first align: setting is used; any vertical: setting wins over align
					// and always maps to LEFT_TOP, so RIGHT_TOP does not survive a
					// round trip.
					var settings = cueIdentifierMatch.Groups["Setting"].Captures.OfType<Capture>();
					if (settings.Any(c => c.Value.StartsWith("vertical:")))
					{
						lineData.AlignmentEnum = EnumAlignment.LEFT_TOP;
					}
					else if (settings.Any(c => c.Value.StartsWith("align:")))
					{
						switch (settings.First(c => c.Value.StartsWith("align:")).Value.Substring("align:".Length))
						{
							case "start":
							case "left":
								lineData.AlignmentEnum = EnumAlignment.BOTTOM_LEFT;
								break;
							case "end":
							case "right":
								lineData.AlignmentEnum = EnumAlignment.BOTTOM_RIGHT;
								break;
							case "center":
							default:
								lineData.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
								break;
						}
					}
					else
					{
						lineData.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
					}

					// Payload lines after the timing line are joined with \N.
					var lines = subtitle.Substring(cueIdentifierMatch.Index + cueIdentifierMatch.Length).Split('\n');
					var sb = new StringBuilder();
					bool first = true;
					foreach (var line in lines)
					{
						if (first)
						{
							first = false;
						}
						else
						{
							sb.Append(@"\N");
						}
						var matches = basicTagRegex.Matches(line);
						// Ruby state: 0 outside ruby, 1 in the <ruby> base, 2 inside <rt>. A
						// closing tag only emits {\r0} when it matches the current state.
						int rubyQ = 0;
						// Runs one step past the last tag so the text after it is appended. For
						// "a<i>b</i>", step 0 appends "a", step 1 appends "{\i1}" and "b", and
						// step 2 appends nothing and stops.
						for (int i = 0; i <= matches.Count; i++)
						{
							var s = i <= 0 ? 0 : matches[i - 1].Index + matches[i - 1].Length;
							var len = (i < matches.Count ? matches[i].Index : line.Length) - s;
							if (len > 0)
								sb.Append(WebUtility.HtmlDecode(line.Substring(s, len)));
							if (i >= matches.Count) break;
							if (matches[i].Groups[1].Value.StartsWith("i"))
								sb.Append(@"{\i1}");
							else if (matches[i].Groups[1].Value.StartsWith("/i"))
								sb.Append(@"{\i0}");
							if (matches[i].Groups[1].Value.StartsWith("v"))
							{
								// The voice name is everything after the first space, so "v Alice"
								// gives "Alice". Names without a known color add no code.
								var idx = matches[i].Groups[1].Value.IndexOf(' ');
								if (idx >= 0)
								{
									var voiceName = matches[i].Groups[1].Value.Substring(idx + 1);
									if (voiceColors.ContainsKey(voiceName))
									{
										var color = voiceColors[voiceName];
										// The color is written as 0xFF followed by RRGGBB; for
										// example, red (255,0,0) gives {\c0xFFFF0000}, and </v>
										// resets to white.
										sb.Append(@"{\c0xFF");
										sb.Append(color.R.ToString("X2"));
										sb.Append(color.G.ToString("X2"));
										sb.Append(color.B.ToString("X2"));
										sb.Append(@"}");
									}
								}
							}
							else if (matches[i].Groups[1].Value.StartsWith("/v"))
								sb.Append(@"{\c0xFFFFFFFF}");
							if (matches[i].Groups[1].Value.StartsWith("ruby"))
							{
								rubyQ = 1;
								sb.Append(@"{\r1}");
							}
							else if (matches[i].Groups[1].Value.StartsWith("/ruby") && rubyQ > 0)
							{
								rubyQ = 0;
								sb.Append(@"{\r0}");
							}
							if (matches[i].Groups[1].Value.StartsWith("rt"))
							{
								if (rubyQ == 1)
								{
									rubyQ = 2;
									sb.Append(@"{\r2}");
								}
							}
							else if (matches[i].Groups[1].Value.StartsWith("/rt") && rubyQ == 2)
							{
								rubyQ = 0;
								sb.Append(@"{\r0}");
							}
						}
						// A ruby left open at the end of a line is closed there.
						if (rubyQ > 0)
							sb.Append(@"{\r0}");
					}
					lineData.Text = sb.ToString();
					data.SubData.Add(lineData);
				}
				else if (subtitle.StartsWith("STYLE"))
				{
					foreach (var match in cssCueRegex.Matches(subtitle.Replace("\n", " ")).OfType<Match>())
					{
						Color color;
						try
						{
							color = ColorTranslator.FromHtml(match.Groups["Color"].Value);
						}
						catch (Exception)
						{
							continue;
						}
						if (voiceColors.ContainsKey(match.Groups["Name"].Value))
							voiceColors[match.Groups["Name"].Value] = color;
						else
							voiceColors.Add(match.Groups["Name"].Value, color);
					}
				}
				else if (subtitle.StartsWith("NOTE"))
				{
					// A NOTE before any cue gets an empty entry to hold it.
					if (data.SubData.Count <= 0)
						data.SubData.Add(new SubLineData());
					var comment = data.SubData.Last().Comment;
					if (!string.IsNullOrEmpty(comment))
						comment += @"\N";
					// Drops "NOTE" and the character after it; further note lines and later NOTE
					// blocks are appended with \N.
					comment += (subtitle.Length > 5 ? subtitle.Substring(5) : "").Replace("\n", @"\N");
					data.SubData.Last().Comment = comment;
				}
			}
			return data;
		}
	}
}
