namespace BrariDex
{
    /// <summary>
    /// 開いているメディアの種類
    /// </summary>
    public enum EnumMediaKind
    {
        /// <summary>メディアなし</summary>
        None,
        /// <summary>映像/音声ファイル</summary>
        MediaFile,
        /// <summary>DVD</summary>
        Dvd,
    }
}
