namespace BrariDex
{
    /// <summary>
    /// DVDの再生中の領域（ドメイン）
    /// </summary>
    public enum EnumDvdDomain
    {
        /// <summary>不明（ファーストプレイ中、DVD以外）</summary>
        Unknown,
        /// <summary>ビデオマネージャのメニュー（タイトルメニュー）</summary>
        Root,
        /// <summary>タイトルセットのメニュー（ルート・字幕・音声などのメニュー）</summary>
        Subpicture,
        /// <summary>タイトル再生中</summary>
        Title,
        /// <summary>停止</summary>
        Stop,
    }
}
