namespace BrariDex
{
    /// <summary>
    /// DVDのメニュー
    /// </summary>
    public enum EnumDvdMenu
    {
        /// <summary>ルートメニュー</summary>
        Root,
        /// <summary>タイトルメニュー</summary>
        Title,
        /// <summary>字幕メニュー</summary>
        Subpicture,
        /// <summary>音声メニュー</summary>
        Audio,
        /// <summary>チャプターメニュー</summary>
        Chapter,
        /// <summary>アングルメニュー</summary>
        Angle,
    }
}
