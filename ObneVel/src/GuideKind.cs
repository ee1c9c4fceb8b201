using System;

namespace ObneVel
{
    /// <summary>
    /// ガイドの種別
    /// </summary>
    [Serializable]
    public enum GuideKind
    {
        /// <summary>
        /// ガイド
        /// </summary>
        Guide,
        /// <summary>
        /// 音情報
        /// </summary>
        Info,
    }
}
