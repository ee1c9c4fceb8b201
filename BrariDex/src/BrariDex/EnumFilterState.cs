namespace BrariDex
{
    /// <summary>
    /// フィルタグラフの状態
    /// </summary>
    public enum EnumFilterState
    {
        /// <summary>停止</summary>
        Stopped,
        /// <summary>一時停止</summary>
        Paused,
        /// <summary>再生中</summary>
        Running,
    }
}
