using SeldaVex;

namespace ObneVel
{
    /// <summary>
    /// 先頭時間と末尾時間を持つ行データです
    /// </summary>
    public interface ILineDataStartEnd : ILineData
    {
        /// <summary>
        /// 実際の末尾時間
        /// </summary>
        PlayTime EndTime { get; set; }
    }
}
