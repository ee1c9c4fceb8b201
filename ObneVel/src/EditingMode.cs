using System;

namespace ObneVel
{
    /// <summary>
    /// 編集モード
    /// (ToolControl のコンボボックスの並び順: 0 テロップ, 1 字幕, 2 シグ準備, 3 ガイドメディア)
    /// </summary>
    [Serializable]
    public enum EditingMode
    {
        /// <summary>
        /// テロップ(書き込み)
        /// </summary>
        Writing,
        /// <summary>
        /// 字幕
        /// </summary>
        Sub,
        /// <summary>
        /// シグ準備
        /// </summary>
        Sign,
        /// <summary>
        /// ガイドメディア
        /// </summary>
        GuideMedia,
    }
}
