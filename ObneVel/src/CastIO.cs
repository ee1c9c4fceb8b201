/*
 * Converts subtitle data to and from a tab-separated text format encoded as Shift-JIS, made of a
 * header section and numbered subtitle lines. Export writes a fixed header and then one numbered
 * line for each subtitle that has both a start and an end time. Import matches each line read
 * against three patterns: a numbered line becomes a new entry, and a tab-indented line is appended
 * to the last entry. On failure, both methods show an error dialog, and Import then returns null.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;

namespace ObneVel
{
	/// <summary>
	/// GirugamesのCAST形式からのインポート、CAST形式へのエクスポートを行います。
	/// </summary>
	public class CastIO
	{
		/// <summary>
		/// 字幕データをCAST形式でファイルに出力します。
		/// </summary>
		/// <param name="fileName">出力するファイル名を指定してください。</param>
		/// <param name="data">字幕データを指定してください。</param>
		public static void Export(string fileName, ZentalioData data)
		{
			try
			{
				// ファイルオープン
				StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("Shift-JIS"));

				// 現在時刻を取得しておく
				DateTime currentTime = System.DateTime.Now;
			
				// 行番号カウンタ
				int lineCount = 1;

				// ファイルヘッダー部を作る
				writer.WriteLine("@ ヘッダー");
				writer.WriteLine("FileFormat=CAST");
				writer.WriteLine("FormatVersion=1.0");
				writer.WriteLine("Revision=2");
				writer.WriteLine("OutputApplication=OKOSUKE");
				writer.WriteLine("OutputDate=" + currentTime.ToShortDateString());
				writer.WriteLine("OutputTime=" + currentTime.ToLongTimeString());
				writer.WriteLine("TimecodeFormat=NTSCDF");
				writer.WriteLine("Initialtime=00:00:00:00");
				writer.WriteLine("BackColor=65");
				writer.WriteLine();

				// 字幕本文部を作る
				writer.WriteLine("@ 字幕本文");

				// 字幕データを書き出す
				foreach (SubLineData subData in data.SubData)
				{
					// A subtitle missing either time is skipped without using up a number, so
					// numbering stays consecutive: if the middle of three entries has no end time,
					// the others are written as 0001 and 0002.
					if (!(subData.StartTime.IsEmpty()) && !(subData.EndTime.IsEmpty()))
					{
						// Every newline inside the text gets five tabs after it, so continuation
						// lines start with tabs, which is the form Import's continuation pattern
						// reads back.
						writer.WriteLine(lineCount.ToString("D4") + "\t" +
							subData.StartTime.ToTimeString(SeldaVex.TimeCode.NonDropFrames29_97, data.FrameUnit) + "\t" +
							subData.EndTime.ToTimeString(SeldaVex.TimeCode.NonDropFrames29_97, data.FrameUnit) + "\t" +
							subData.StrippedText.Replace(Environment.NewLine, Environment.NewLine + "\t\t\t\t\t")
						);
						++lineCount;
					}
				}

				// ファイルをクローズする
				writer.Flush();
				writer.Close();

				MessageBox.Show("エクスポートが完了しました。");
			}
			catch (Exception excep)
			{
				SyveRex.ErrMsg.Show(excep, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// CAST形式のファイルを読み込んで字幕データに変換します。
		/// エラーが発生した場合は、nullを返します。
		/// </summary>
		/// <param name="fileName">読み込むファイルのパスを指定してください。</param>
		/// <returns></returns>
		public static ZentalioData Import(string fileName)
		{
			try
			{
				// 出力用字幕データ
				ZentalioData data = new ZentalioData();

				// 入力用StreamReaderを開く
				StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding("Shift-JIS"));

				// CASTファイル用正規表現を作る
				Regex reInitialtime = new Regex(@"^Initialtime=(\d+\:\d+\:\d+\:\d+)$");
				// The number, start time, end time and text are separated by single tabs, and each
				// time has four colon-separated number groups.
				Regex reSubLine = new Regex(@"^(\d+)\t(\d+\:\d+\:\d+\:\d+)\t(\d+\:\d+\:\d+\:\d+)\t(.*)$");
				// A line that starts with one or more tabs is a continuation of the previous
				// subtitle, so blank lines do not match.
				Regex reCrSubLine = new Regex(@"^\t+(.*)$");

				// These are set before reading so that the initial time and every subtitle time
				// are parsed with the same timecode.
				data.TimeCode = SeldaVex.TimeCode.NonDropFrames29_97;
				data.FrameUnit = SeldaVex.FrameUnit.Second;
					
				// データ読み込み
				while (reader.EndOfStream == false)
				{
					string lineTxt = reader.ReadLine();

					Match mchInitialtime = reInitialtime.Match(lineTxt);
					Match mchSubLine = reSubLine.Match(lineTxt);
					Match mchCrSubLine = reCrSubLine.Match(lineTxt);

					// Lines that match none of the patterns, such as the other header keys, are
					// ignored.
					if (mchInitialtime.Success)
					{
						// 初期値を読み込む
						data.ShiftedSpan = SeldaVex.PlayTime.FromTimeString(mchInitialtime.Groups[1].Value, data.TimeCode) - SeldaVex.PlayTime.Zero;
					}
					else if (mchSubLine.Success)
					{
						// 字幕本文を読みこんだ
						SubLineData subLine = new SubLineData();
						subLine.Id = mchSubLine.Groups[1].Value;
						subLine.StartTime = SeldaVex.PlayTime.FromTimeString(mchSubLine.Groups[2].Value, data.TimeCode);
						subLine.EndTime = SeldaVex.PlayTime.FromTimeString(mchSubLine.Groups[3].Value, data.TimeCode);
						// Backslashes are doubled so that the \N marker added for continuation
						// lines can be told apart from backslashes in the text itself.
						subLine.Text = mchSubLine.Groups[4].Value.Replace(@"\", @"\\");
						data.SubData.Add(subLine);
					}
					else if (mchCrSubLine.Success)
					{
						SubLineData crSubLine = data.SubData[data.SubData.Count - 1];
						crSubLine.Text += @"\N" + mchCrSubLine.Groups[1].Value.Replace(@"\", @"\\");
					}
				}
	
				// ファイルを閉じる
				reader.Close();

				return data;
			}
			catch (Exception excep)
			{
				SyveRex.ErrMsg.Show(excep, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}
	}
}
