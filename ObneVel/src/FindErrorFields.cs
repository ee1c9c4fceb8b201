using System;

namespace ObneVel
{
    /// <summary>
    /// エラー検索の対象
    /// </summary>
    [Flags]
    public enum FindErrorFields
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 開始時間が空
        /// </summary>
        StartIsEmpty = 1 << 0,
        /// <summary>
        /// 終了時間が空
        /// </summary>
        EndIsEmpty = 1 << 1,
        /// <summary>
        /// 開始時間がメディアの長さの範囲外
        /// </summary>
        StartIsOutOfMediaDuration = 1 << 2,
        /// <summary>
        /// 終了時間がメディアの長さの範囲外
        /// </summary>
        EndIsOutOfMediaDuration = 1 << 3,
        /// <summary>
        /// 表示時間が0以下
        /// </summary>
        DurationIsLessThanOrEqualToZero = 1 << 4,
        /// <summary>
        /// 表示時間が短すぎる
        /// </summary>
        DurationIsTooShort = 1 << 5,
        /// <summary>
        /// 表示時間が長すぎる
        /// </summary>
        DurationIsTooLong = 1 << 6,
        /// <summary>
        /// 他の字幕と重なっている
        /// </summary>
        CollisionWithOther = 1 << 7,
        /// <summary>
        /// 前の字幕との間隔が近すぎる
        /// </summary>
        PreviousIsTooNear = 1 << 8,
        /// <summary>
        /// 次の字幕との間隔が近すぎる
        /// </summary>
        NextIsTooNear = 1 << 9,
        /// <summary>
        /// 秒あたりの文字数が多すぎる
        /// </summary>
        LengthPerSecIsTooLong = 1 << 10,
        /// <summary>
        /// 1行の文字数が多すぎる
        /// </summary>
        LengthALineIsTooLong = 1 << 11,
        /// <summary>
        /// 1枚の行数が多すぎる
        /// </summary>
        LinesCountAPageIsTooLong = 1 << 12,
        /// <summary>
        /// 行末が空白
        /// </summary>
        LineEndWithWhiteSpace = 1 << 13,
        /// <summary>
        /// 先頭行が空
        /// </summary>
        FirstLineIsEmpty = 1 << 14,
        /// <summary>
        /// 最終行が空
        /// </summary>
        LastLineIsEmpty = 1 << 15,
        /// <summary>
        /// 未習の漢字を含む
        /// </summary>
        ContainsUnlearnedKanji = 1 << 16,
    }
}
