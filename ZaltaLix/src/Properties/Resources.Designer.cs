namespace ZaltaLix.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZaltaLix.Properties.Resources", typeof(Resources).Assembly);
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
        ///   AudioCD のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AudioCD {
            get {
                return ResourceManager.GetString("AudioCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CancelFullScreen のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelFullScreen {
            get {
                return ResourceManager.GetString("CancelFullScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CannotFindDriveContainingAudioCdMessage のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotFindDriveContainingAudioCdMessage {
            get {
                return ResourceManager.GetString("CannotFindDriveContainingAudioCdMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CannotFindDriveContainingDvdMessage のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotFindDriveContainingDvdMessage {
            get {
                return ResourceManager.GetString("CannotFindDriveContainingDvdMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CddaMessage のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CddaMessage {
            get {
                return ResourceManager.GetString("CddaMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ChangeFontSize のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChangeFontSize {
            get {
                return ResourceManager.GetString("ChangeFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ChangeVideoSize のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChangeVideoSize {
            get {
                return ResourceManager.GetString("ChangeVideoSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ChangeVolume のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ChangeVolume {
            get {
                return ResourceManager.GetString("ChangeVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayChangedMessage のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisplayChangedMessage {
            get {
                return ResourceManager.GetString("DisplayChangedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   EnableSyncedAudio のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EnableSyncedAudio {
            get {
                return ResourceManager.GetString("EnableSyncedAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   EnableVideoAudio のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EnableVideoAudio {
            get {
                return ResourceManager.GetString("EnableVideoAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FullScreen のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MultipleDrivesDetectedMessageFormat のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MultipleDrivesDetectedMessageFormat {
            get {
                return ResourceManager.GetString("MultipleDrivesDetectedMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MuteSyncedAudio のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MuteSyncedAudio {
            get {
                return ResourceManager.GetString("MuteSyncedAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MuteVideoAudio のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MuteVideoAudio {
            get {
                return ResourceManager.GetString("MuteVideoAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pause のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Play のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PlayNextChapter のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PlayNextChapter {
            get {
                return ResourceManager.GetString("PlayNextChapter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PlayPreviousChapter のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PlayPreviousChapter {
            get {
                return ResourceManager.GetString("PlayPreviousChapter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stop のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SyncedAudioVolume のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncedAudioVolume {
            get {
                return ResourceManager.GetString("SyncedAudioVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VideoVolume のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VideoVolume {
            get {
                return ResourceManager.GetString("VideoVolume", resourceCulture);
            }
        }
    }
}
