using SeldaVex;

namespace ObneVel
{
    /// <summary>
    /// タイトル番号と先頭時間を持つ行データです
    /// </summary>
    public interface ILineData
    {
        /// <summary>
        /// タイトル番号
        /// </summary>
        int Title { get; set; }

        /// <summary>
        /// 実際の先頭時間
        /// </summary>
        PlayTime StartTime { get; set; }
    }
}
