using System;
using System.Text;
using MultiLanguage;
using System.Runtime.InteropServices;

namespace ObneVel
{
    public static class CodePageDetector
    {
        public static Encoding Detect(byte[] bytes)
        {
            // The array cast reinterprets the same bytes as sbyte without copying, matching the
            // interop signature; an empty array has nothing to detect and gets the default encoding.
            if (bytes.Length == 0)
                return Encoding.Default;
            sbyte[] sbytes = (sbyte[])(Array)bytes;
            int bytesLength = sbytes.Length;
            IMultiLanguage2 obj = new CMultiLanguageClass();
            // Requests one result, so only the top-scoring code page is read.
            int scores = 1;
            tagDetectEncodingInfo[] ps = new tagDetectEncodingInfo[scores];
            obj.DetectInputCodepage(
            0, 0, ref sbytes[0], ref bytesLength, ref ps[0], ref scores
            );
            Encoding encoding = Encoding.GetEncoding((int)ps[0].nCodePage);
            if (Marshal.IsComObject(obj)) Marshal.FinalReleaseComObject(obj);
            return encoding;
        }
    }
}
