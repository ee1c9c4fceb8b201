namespace ObneVel.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObneVel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup
        ///   操作の現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   縦中横にする に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ApplyHorizontalInVertical {
            get {
                return ResourceManager.GetString("ApplyHorizontalInVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   縦中横にする (&amp;H) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ApplyHorizontalInVerticalToolStrip {
            get {
                return ResourceManager.GetString("ApplyHorizontalInVerticalToolStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜体にする に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ApplyItalics {
            get {
                return ResourceManager.GetString("ApplyItalics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜体にする (&amp;I) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ApplyItalicsToolStrip {
            get {
                return ResourceManager.GetString("ApplyItalicsToolStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルビの自動付与 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutomaticRuby {
            get {
                return ResourceManager.GetString("AutomaticRuby", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すべての字幕にルビを自動で付けます。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutomaticRubyAllMessage {
            get {
                return ResourceManager.GetString("AutomaticRubyAllMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した字幕にルビを自動で付けます。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutomaticRubySelectedMessage {
            get {
                return ResourceManager.GetString("AutomaticRubySelectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バックアップ ファイルが見つかりません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupFileNotFoundMessage {
            get {
                return ResourceManager.GetString("BackupFileNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   縦中横を解除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelHorizontalInVertical {
            get {
                return ResourceManager.GetString("CancelHorizontalInVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   縦中横を解除 (&amp;H) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelHorizontalInVerticalToolStrip {
            get {
                return ResourceManager.GetString("CancelHorizontalInVerticalToolStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜体を解除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelItalics {
            get {
                return ResourceManager.GetString("CancelItalics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜体を解除 (&amp;I) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelItalicsToolStrip {
            get {
                return ResourceManager.GetString("CancelItalicsToolStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在のタイムコードでは書き出せません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotExportWithThisTimecodeMessage {
            get {
                return ResourceManager.GetString("CannotExportWithThisTimecodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在のタイムコードでは読み込めません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotImportWithThisTimecodeMessage {
            get {
                return ResourceManager.GetString("CannotImportWithThisTimecodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイムコード、フレーム単位、開始時間のずれがファイルごとに異なるため、複数のファイルを同時に開けません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotOpenMultiFilesMessage {
            get {
                return ResourceManager.GetString("CannotOpenMultiFilesMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生速度の変更 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChangeSpeed {
            get {
                return ResourceManager.GetString("ChangeSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定ファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Config {
            get {
                return ResourceManager.GetString("Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MS UI Gothic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultFontFamily {
            get {
                return ResourceManager.GetString("DefaultFontFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間の直接入力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DirectTimeInput {
            get {
                return ResourceManager.GetString("DirectTimeInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集中のデータは保存されていません。保存しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DiscardMessage {
            get {
                return ResourceManager.GetString("DiscardMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   列番号 {0} が重複しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DuplicatedItemsMessageFormat {
            get {
                return ResourceManager.GetString("DuplicatedItemsMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列メモリの編集 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EditStringMemory {
            get {
                return ResourceManager.GetString("EditStringMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}行を超える字幕ページがあります。このまま続けますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcessLinesMessageFormat {
            get {
                return ResourceManager.GetString("ExcessLinesMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書き出し先が指定されていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportDestinationIsNotSpecifiedMessage {
            get {
                return ResourceManager.GetString("ExportDestinationIsNotSpecifiedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書き出しが完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportIsCompletedMessage {
            get {
                return ResourceManager.GetString("ExportIsCompletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ODS 形式で書き出し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportToOds {
            get {
                return ResourceManager.GetString("ExportToOds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SAMI 形式で書き出し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportToSami {
            get {
                return ResourceManager.GetString("ExportToSami", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SubViewer 形式で書き出し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportToSbv {
            get {
                return ResourceManager.GetString("ExportToSbv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SRT 形式で書き出し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportToSrt {
            get {
                return ResourceManager.GetString("ExportToSrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Excel (XLSX) 形式で書き出し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportToXlsx {
            get {
                return ResourceManager.GetString("ExportToXlsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音声データを抽出しています... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExtractingAudioData {
            get {
                return ResourceManager.GetString("ExtractingAudioData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} (*.{1})|*.{1} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileFilterFormat {
            get {
                return ResourceManager.GetString("FileFilterFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマ送り に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FrameAdvance {
            get {
                return ResourceManager.GetString("FrameAdvance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマ戻し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FrameRewind {
            get {
                return ResourceManager.GetString("FrameRewind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フレーム に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Frames {
            get {
                return ResourceManager.GetString("Frames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフィックイコライザー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GraphicEqualizer {
            get {
                return ResourceManager.GetString("GraphicEqualizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ガイドメディアの内容は上書きされます。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GuideMediaWillBeOverwrittenMessage {
            get {
                return ResourceManager.GetString("GuideMediaWillBeOverwrittenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ODS 形式から読み込み に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportFromOds {
            get {
                return ResourceManager.GetString("ImportFromOds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Excel (XLSX) 形式から読み込み に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportFromXlsx {
            get {
                return ResourceManager.GetString("ImportFromXlsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み元ファイル1が存在しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportOrigination1DoesNotExistMessage {
            get {
                return ResourceManager.GetString("ImportOrigination1DoesNotExistMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み元ファイル2が存在しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportOrigination2DoesNotExistMessage {
            get {
                return ResourceManager.GetString("ImportOrigination2DoesNotExistMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み元ファイルが存在しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportOriginationDoesNotExistMessage {
            get {
                return ResourceManager.GetString("ImportOriginationDoesNotExistMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピーした行を挿入 (&amp;M) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InsertCopiedRow {
            get {
                return ResourceManager.GetString("InsertCopiedRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切り取った行を挿入 (&amp;M) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InsertCutRow {
            get {
                return ResourceManager.GetString("InsertCutRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WebVTT 形式のファイルではありません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IsNotWebVttFormatMessage {
            get {
                return ResourceManager.GetString("IsNotWebVttFormatMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   下中央 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LowerCenter {
            get {
                return ResourceManager.GetString("LowerCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   左下 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LowerLeft {
            get {
                return ResourceManager.GetString("LowerLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   右下 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LowerRight {
            get {
                return ResourceManager.GetString("LowerRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メディア ファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルのタイムコードが現在のタイムコードと異なります。現在のタイムコードで読み込みますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MismatchTimecodeOnImportMessage {
            get {
                return ResourceManager.GetString("MismatchTimecodeOnImportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   字幕エディタ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Okosuke {
            get {
                return ResourceManager.GetString("Okosuke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   字幕エディタ コミュニティ版 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OkosukeCommunity {
            get {
                return ResourceManager.GetString("OkosukeCommunity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   字幕エディタ Pro に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OkosukePro3 {
            get {
                return ResourceManager.GetString("OkosukePro3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   関連付けられたメディアを開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OpenAssociatedMedia {
            get {
                return ResourceManager.GetString("OpenAssociatedMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   関連付けられたメディア「{0}」を開きますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OpenAssociatedMediaMessageFormat {
            get {
                return ResourceManager.GetString("OpenAssociatedMediaMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseSave {
            get {
                return ResourceManager.GetString("PleaseSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} 件置換しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReplaceAllCompletedMessageFormat {
            get {
                return ResourceManager.GetString("ReplaceAllCompletedMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}秒巻き戻す (&amp;B) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RewindFormat {
            get {
                return ResourceManager.GetString("RewindFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シグ準備の内容は上書きされます。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SignWillBeOverwrittenMessage {
            get {
                return ResourceManager.GetString("SignWillBeOverwrittenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}秒スキップ (&amp;F) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SkipFormat {
            get {
                return ResourceManager.GetString("SkipFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   話者名を空欄にはできません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerNameCannotBeBlankMessage {
            get {
                return ResourceManager.GetString("SpeakerNameCannotBeBlankMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   話者名が重複しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpeakerNameIsDuplicatedMessage {
            get {
                return ResourceManager.GetString("SpeakerNameIsDuplicatedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された文字列は見つかりませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifiedTextWasNotFoundMessage {
            get {
                return ResourceManager.GetString("SpecifiedTextWasNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト ファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストが選択されていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextIsNotSelectedMessage {
            get {
                return ResourceManager.GetString("TextIsNotSelectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3つの字幕が重なっているため分割できません: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ThreeSubtitlesOverlappingMessageFormat {
            get {
                return ResourceManager.GetString("ThreeSubtitlesOverlappingMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間で検索 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TimeSearch {
            get {
                return ResourceManager.GetString("TimeSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テロップの内容は上書きされます。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TranscriptionWillBeOverwrittenMessage {
            get {
                return ResourceManager.GetString("TranscriptionWillBeOverwrittenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   字幕が重なっています: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TwoSubtitlesOverlappingMessageFormat {
            get {
                return ResourceManager.GetString("TwoSubtitlesOverlappingMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (未登録) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unregistered {
            get {
                return ResourceManager.GetString("Unregistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   左上 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UpperLeft {
            get {
                return ResourceManager.GetString("UpperLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   右上 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UpperRight {
            get {
                return ResourceManager.GetString("UpperRight", resourceCulture);
            }
        }
    }
}
