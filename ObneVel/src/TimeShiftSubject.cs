namespace ObneVel
{
    /// <summary>
    /// 時間をずらす対象の行
    /// </summary>
    public enum TimeShiftSubject
    {
        /// <summary>
        /// なし
        /// </summary>
        None,
        /// <summary>
        /// 選択行
        /// </summary>
        SelectedRows,
        /// <summary>
        /// 選択行以降
        /// </summary>
        SelectedRowAndLater,
        /// <summary>
        /// 全行
        /// </summary>
        AllRows,
    }
}
