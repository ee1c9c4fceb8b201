using SeldaVex;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// SAMIファイル入出力クラスです。
    /// </summary>
    public class SamiIO
    {
        /// <summary>
        /// データをSAMIファイルにエクスポートします。
        /// </summary>
        /// <param name="fileNmae">出力先ファイル名</param>
        /// <param name="encoding">文字コードエンコーディング</param>
        /// <param name="data">データ</param>
        /// <param name="duration">動画の長さ</param>
        public static void Export(string fileNmae, Encoding encoding, ZentalioData data, TimeSpan duration)
        {
            using (var sw = new System.IO.StreamWriter(fileNmae, false, encoding))
            {
                sw.WriteLine($"<SAMI>");
                sw.WriteLine($"\t<Head>");
                sw.WriteLine($"\t\t<Title>{System.IO.Path.GetFileNameWithoutExtension(fileNmae)}</Title>");
                sw.WriteLine($"\t\t<SAMIParam>");
                sw.WriteLine($"\t\t\tCopyright {{ }}");
                sw.WriteLine($"\t\t\tMetrics {{ time: ms; duration: {duration.ToMilliSec()}; }}");
                sw.WriteLine($"\t\t\tSpec {{ MSFT: 1.0; }}");
                sw.WriteLine($"\t\t</SAMIParam>");
                sw.WriteLine($"\t\t<Style Type=\"text/css\"><!--");
                sw.WriteLine($"\t\t\t.JPCC {{ Name: 日本語; lang: ja-JP; }}");
                sw.WriteLine($"\t\t\tP {{ margin-top: 0.5em;");
                sw.WriteLine($"\t\t\tfont-size: 12pt; line-height: 1.4;");
                sw.WriteLine($"\t\t\tfont-weight: normal; color: white; text-align: center; }}");
                sw.WriteLine($"\t\t--></Style>");
                sw.WriteLine($"\t</Head>");
                sw.WriteLine();
                sw.WriteLine($"\t<Body>");
                var lineDatas = data.SubData.Where((line) => line.HasStartEnd);
                foreach (SubLineData lineData in lineDatas)
                {
                    sw.WriteLine($"\t\t<SYNC Start={(int)(lineData.StartTime.Value * 1000)}>");
                    sw.WriteLine($"\t\t<P Class=JPCC><TABLE><TR><TD>" + lineData.StrippedText.Replace(Environment.NewLine, "<BR>") + "</TD></TR></TABLE>");
                    sw.WriteLine($"");
                    if (lineDatas.Where((line) => (line != lineData)).All((line) => line.StartTime != lineData.EndTime))
                    {
                        sw.WriteLine($"\t\t<SYNC Start={(int)(lineData.EndTime.Value * 1000)}>");
                        sw.WriteLine($"\t\t<P Class=JPCC><TABLE><TR><TD>&nbsp;</TD></TR></TABLE>");
                        sw.WriteLine($"");
                    }
                }
                sw.WriteLine($"\t</Body>");
                sw.WriteLine($"</SAMI>");
                sw.Flush();
            }
            MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
        }
    }
}
