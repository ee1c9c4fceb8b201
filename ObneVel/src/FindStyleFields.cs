using System;

namespace ObneVel
{
    /// <summary>
    /// スタイル検索の対象
    /// </summary>
    [Flags]
    public enum FindStyleFields
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// ダッシュ
        /// </summary>
        Dash = 1 << 0,
        /// <summary>
        /// 斜体
        /// </summary>
        Italic = 1 << 1,
        /// <summary>
        /// 色
        /// </summary>
        Color = 1 << 2,
        /// <summary>
        /// ルビ
        /// </summary>
        Ruby = 1 << 3,
        /// <summary>
        /// 縦中横
        /// </summary>
        HorizontalBox = 1 << 4,
        /// <summary>
        /// 位置
        /// </summary>
        Alignment = 1 << 5,
    }
}
