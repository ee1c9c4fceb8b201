// Stand-in for mlang.dll's COM interop (Interop.MultiLanguage: IMultiLanguage2, CMultiLanguageClass,
// tagDetectEncodingInfo), which exists only on Windows. Only the members CodePageDetector calls are
// here; IMultiLanguage2.DetectInputCodepage hands the detection on to the UTF.Unknown package.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MultiLanguage
{
    /// <summary>
    /// 検出された文字コードの情報
    /// </summary>
    public struct tagDetectEncodingInfo
    {
        /// <summary>
        /// コードページ
        /// </summary>
        public uint nCodePage;
    }

    /// <summary>
    /// 文字コードの検出
    /// </summary>
    public interface IMultiLanguage2
    {
        /// <summary>
        /// pSrcStr から始まる pcSrcSize バイトの文字コードを検出し、確からしい順に最大 pnScores 件を
        /// lpEncoding から始まる配列に書き込みます。pnScores には書き込んだ件数が返ります。
        /// 検出できないときは E_FAIL の COMException になります。
        /// </summary>
        void DetectInputCodepage(uint dwFlag, uint dwPrefWinCodePage, ref sbyte pSrcStr, ref int pcSrcSize, ref tagDetectEncodingInfo lpEncoding, ref int pnScores);
    }

    /// <summary>
    /// 文字コードの検出を UTF.Unknown に任せる IMultiLanguage2 の実装
    /// </summary>
    public class CMultiLanguageClass : IMultiLanguage2
    {
        private const int E_FAIL = unchecked((int)0x80004005);

        public void DetectInputCodepage(uint dwFlag, uint dwPrefWinCodePage, ref sbyte pSrcStr, ref int pcSrcSize, ref tagDetectEncodingInfo lpEncoding, ref int pnScores)
        {
            // pSrcStr is the first of pcSrcSize bytes in the caller's array; the rest are read
            // from the same reference.
            byte[] source = new byte[pcSrcSize];
            for (int i = 0; i < source.Length; i++)
            {
                source[i] = (byte)Unsafe.Add(ref pSrcStr, i);
            }
            var result = UtfUnknown.CharsetDetector.DetectFromBytes(source);
            uint[] codePages = result.Details
                .Where(detail => detail.Encoding != null)
                .Select(detail => (uint)detail.Encoding.CodePage)
                .Distinct()
                .Take(pnScores)
                .ToArray();
            if (codePages.Length == 0)
            {
                throw new COMException("文字コードを検出できませんでした。", E_FAIL);
            }
            // lpEncoding is the first of pnScores entries in the caller's array.
            for (int i = 0; i < codePages.Length; i++)
            {
                Unsafe.Add(ref lpEncoding, i).nCodePage = codePages[i];
            }
            pnScores = codePages.Length;
        }
    }
}
