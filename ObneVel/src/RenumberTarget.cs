namespace ObneVel
{
    /// <summary>
    /// 番号を振り直す対象の行
    /// </summary>
    public enum RenumberTarget
    {
        /// <summary>
        /// ロックされた行とされていない行の両方
        /// </summary>
        BothLockedAndUnlocked,
        /// <summary>
        /// ロックされていない行のみ
        /// </summary>
        OnlyUnlocked,
        /// <summary>
        /// ロックされた行のみ
        /// </summary>
        OnlyLocked,
    }
}
