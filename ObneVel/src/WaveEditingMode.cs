namespace ObneVel
{
    /// <summary>
    /// 波形上の字幕枠の編集モード
    /// </summary>
    public enum WaveEditingMode
    {
        /// <summary>
        /// 選択
        /// </summary>
        Selectable,
        /// <summary>
        /// 上書き
        /// </summary>
        Overridable,
        /// <summary>
        /// 新規作成
        /// </summary>
        Creatable,
    }
}
