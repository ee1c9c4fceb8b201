namespace ObneVel
{
    /// <summary>
    /// 番号を振り直す範囲
    /// </summary>
    public enum RenumberRange
    {
        /// <summary>
        /// 先頭行から
        /// </summary>
        FromFirstRow,
        /// <summary>
        /// 選択行から
        /// </summary>
        FromSelectedRow,
    }
}
