using System;

namespace ObneVel
{
    /// <summary>
    /// 一括消去の対象欄
    /// </summary>
    [Flags]
    public enum CleanupFields
    {
        /// <summary>
        /// 字幕
        /// </summary>
        Subtitle = 1 << 0,
        /// <summary>
        /// ルビ
        /// </summary>
        Ruby = 1 << 1,
        /// <summary>
        /// 素字幕
        /// </summary>
        Original = 1 << 2,
        /// <summary>
        /// メモ
        /// </summary>
        Comment = 1 << 3,
    }
}
