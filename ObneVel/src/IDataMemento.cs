namespace ObneVel
{
    /// <summary>
    /// 編集データの記憶です
    /// </summary>
    public interface IDataMemento
    {
        /// <summary>
        /// データ
        /// </summary>
        ZentalioData Data { get; set; }

        /// <summary>
        /// 字幕テーブルの記憶に変換します
        /// </summary>
        SubGridMemento ToSubGridMemento();

        /// <summary>
        /// ガイドテーブルの記憶に変換します
        /// </summary>
        GuideGridMemento ToGuideGridMemento();

        /// <summary>
        /// シグ準備テーブルの記憶に変換します
        /// </summary>
        SignGridMemento ToSignGridMemento();

        /// <summary>
        /// ガイドメディアテーブルの記憶に変換します
        /// </summary>
        GuideMediaGridMemento ToGuideMediaGridMemento();
    }
}
