/*
 * A single guide-media row: a GuideEvent with a string id and a comment added, exposing title and
 * start time through ILineData as well. New rows start with id "1" and an empty comment. That is
 * why grid code assigns MaxGuideMediaId + 1 itself when it needs a fresh id.
 */
using System;
using System.IO;
using System.Reflection;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	[Serializable]
	public class GuideMediaLineData : GuideEvent, ILineData
	{
		#region インスタンス変数

		protected string id;
		protected string comment;

		#endregion

		#region コンストラクタ

		public GuideMediaLineData()
		{
			try
			{
				// インスタンス変数の初期化
				this.id = "1";
				this.comment = String.Empty;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		public string Id
		{
			get
			{
				try
				{
					return this.id;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return String.Empty;
				}
			}
			set
			{
				try
				{
					this.id = value;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}
		public string Comment
		{
			get
			{
				try
				{
					return this.comment;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return String.Empty;
				}
			}
			set
			{
				try
				{
					this.comment = value;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		#endregion

		#region メソッド

		public GuideEvent ToGuideEvent(TimeSpan shiftedSpan)
		{
			// Builds a plain GuideEvent for output. The start is moved back by shiftedSpan, the
			// voice is copied into VoiceEnum, and the file name is cut to its bare name. FileName
			// is assigned only when a file exists at the stored path, so rows with missing files
			// leave it unset.
			try
			{
				GuideEvent guide = new GuideEvent();
				guide.Title = this.title;
				guide.StartTime = this.start - shiftedSpan;
				if ((this.fileName != null) && File.Exists(this.fileName))
				{
					guide.FileName = new FileInfo(this.fileName).Name;
				}
				guide.Phonetic = this.phonetic;
				guide.Speed = this.speed;
				guide.VoiceEnum = this.voice;
				return guide;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}

		#endregion

		#region ILineData メンバ

		/// <summary>
		/// Explicit ILineData members forward to the inherited Title and StartTime, so code that
		/// works through the interface reads and writes the same fields as the grid.
		/// </summary>
		int ILineData.Title
		{
			get
			{
				return this.Title;
			}
			set
			{
				this.Title = value;
			}
		}

		SeldaVex.PlayTime ILineData.StartTime
		{
			get
			{
				return this.StartTime;
			}
			set
			{
				this.StartTime = value;
			}
		}

		#endregion
	}
}
