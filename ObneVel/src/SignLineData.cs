/*
 * Models one sign-language event line that extends SignEvent with an editable id and comment, adds
 * checks on its start and end times, and can turn itself into a plain SignEvent or into a copy of
 * itself. The constructor, properties and methods up to Clone wrap their bodies so that an
 * exception is reported through ErrMsg.Show and a fallback is returned instead of being thrown: an
 * empty string, false, TimeSpan.Empty or null. The ILineData and ILineDataStartEnd members are
 * explicit and forward straight to the base SignEvent properties.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using SyveRex;
using ObneVel.Properties;
using SeldaVex;
using ZaltaLix;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// Marked serializable; the XmlIgnore members below are computed from start and end and are
    /// left out of XML output.
    /// </summary>
    [Serializable]
    public class SignLineData : SignEvent, ILineDataStartEnd, ILineData
    {
        protected string comment;
        protected string id;

        /// <summary>
        /// New lines start with id "1" and an empty, non-null comment, so Comment does not return
        /// null unless a caller sets it so.
        /// </summary>
        public SignLineData() : base()
        {
            try
            {
                id      = "1";
                comment = string.Empty;
            }
            catch (Exception err)
            {
                ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public string Id
        {
            get 
            { 
                try
                {
                    return id; 
                }
                catch(Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            { 
                try
                {
                    id = value; 
                }
                catch(Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// True only when both start and end are set; one empty bound is enough to give false.
        /// </summary>
        [XmlIgnore]
        public bool HasStartEnd
        {
            get
            {
                try
                {
                    if (start.IsEmpty() == false && end.IsEmpty() == false)
                        return true;
                    return false;
                }
                catch (Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// Gives end minus start only when both bounds are set and start does not lie after end,
        /// e.g. start 10 s and end 12 s gives 2 s, while start 12 s and end 10 s gives
        /// TimeSpan.Empty, as does any missing bound.
        /// </summary>
        [XmlIgnore]
        public TimeSpan DurationTime
        {
            get
            {
                try
                {
                    if (start.IsEmpty() == false && end.IsEmpty() == false && start <= end)
                        return end - start;
                    else
                        return TimeSpan.Empty;
                }
                catch (Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return TimeSpan.Empty;
                }
            }
        }

        public string Comment
        {
            get
            {
                try
                {
                    return comment;
                }
                catch (Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    comment = value;
                }
                catch (Exception err)
                {
                    ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Checks the line's length against limits given as seconds plus frames, applied to
        /// StartTime through AddSecondsAndFrames with the caller's time code, frame unit and shift.
        /// The line is too short when StartTime plus the minimum lies after EndTime; the maximum
        /// check runs only when isEnabledMaxDuration is true and flags a line whose EndTime lies
        /// beyond StartTime plus the maximum. A line exactly at either limit passes, as both
        /// comparisons are strict.
        /// </summary>
        public bool HasDurationError(int minDurationSec, int minDurationFrm, int maxDurationSec, int maxDurationFrm, bool isEnabledMaxDuration, TimeCode timeCode, FrameUnit frameUnit, TimeSpan shifted)
        {
            try
            {
                if (StartTime.AddSecondsAndFrames(minDurationSec, minDurationFrm, timeCode, frameUnit, shifted) > EndTime)
                    return true;

                if (isEnabledMaxDuration == true)
                {
                    if (StartTime.AddSecondsAndFrames(maxDurationSec, maxDurationFrm, timeCode, frameUnit, shifted) < EndTime)
                        return true;
                }

                return false;
            }
            catch (Exception err)
            {
                ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // An exception counts as no error, so a line whose check fails is not flagged.
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh SignEvent whose start and end are both moved back by shiftedSpan, so the
        /// event keeps its length; the comment and id are not carried over.
        /// </summary>
        public SignEvent ToSignEvent(TimeSpan shiftedSpan)
        {
            try
            {
                SignEvent signEvent = new SignEvent();

                signEvent.Title = title;

                signEvent.StartTime = start - shiftedSpan;
                signEvent.EndTime = end - shiftedSpan;

                signEvent.StartTimeInSignVideo = startInSignVideo;

                // ファイル名
            	if (fileName != null && File.Exists(fileName))
				    signEvent.FileName = (new FileInfo(fileName)).Name;

                // FileName is set, as the bare name without its folder, only when the stored path
                // is non-null and exists on disk; otherwise the new event keeps its default
                // FileName.
                return signEvent;
            }
            catch (Exception err)
            {
                ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // Returns null when anything above throws, so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// Copies title, start, end, file name, sign-video start and comment field by field into a
        /// newly constructed line.
        /// </summary>
        public SignLineData Clone()
        {
            try
            {
                SignLineData signLineData = new SignLineData();

                signLineData.title = title;
                signLineData.start = start;
                signLineData.end = end;
                signLineData.fileName = fileName;
                signLineData.startInSignVideo = startInSignVideo;
                signLineData.comment = comment;

                return signLineData;
            }
            catch(Exception err)
            {
                ErrMsg.Show(err, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// These explicit interface members forward directly to SignEvent's EndTime, Title and
        /// StartTime, without the error wrapping used above.
        /// </summary>
        PlayTime ILineDataStartEnd.EndTime
        {
            get
            {
                return base.EndTime;
            }
            set
            {
                base.EndTime = value;
            }
        }

        int ILineData.Title
        {
            get
            {
                return base.Title;
            }
            set
            {
                base.Title = value;
            }
        }
        PlayTime ILineData.StartTime
        {
            get
            {
                return base.StartTime;
            }
            set
            {
                base.StartTime = value;
            }
        }
    }
}
