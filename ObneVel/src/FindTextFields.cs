using System;

namespace ObneVel
{
    /// <summary>
    /// 文字列検索の対象欄
    /// </summary>
    [Flags]
    public enum FindTextFields
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 字幕本文
        /// </summary>
        MainText = 1 << 0,
        /// <summary>
        /// ルビ
        /// </summary>
        RubyText = 1 << 1,
        /// <summary>
        /// 素字幕
        /// </summary>
        OriginalText = 1 << 2,
        /// <summary>
        /// メモ
        /// </summary>
        Comment = 1 << 3,
    }
}
