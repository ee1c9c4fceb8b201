namespace ObneVel
{
    /// <summary>
    /// 添字、対象、相手の組です
    /// </summary>
    public class Pair<T1, T2, T3>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Pair(T1 index, T2 self, T3 opponents)
        {
            Index = index;
            Self = self;
            Opponents = opponents;
        }

        /// <summary>
        /// 添字
        /// </summary>
        public T1 Index { get; }

        /// <summary>
        /// 対象
        /// </summary>
        public T2 Self { get; }

        /// <summary>
        /// 相手
        /// </summary>
        public T3 Opponents { get; }
    }
}
