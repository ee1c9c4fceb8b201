/*
 * Holds the credit record of a subtitled or audio-guided DVD and shows it in a message box. Dates
 * and the distribution kind are kept as typed fields. Their typed properties carry [XmlIgnore], so
 * XML serialization goes through the string properties Release, Generated and Kind, which convert
 * in both directions. Show reads the fields directly, skips empty or unset ones and builds one
 * multiline text. Every accessor and method catches any exception and reports it through
 * SyveRex.ErrMsg.Show; getters then return a fallback value instead of rethrowing.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ZaltaLix
{
    #region クレジットデータ
    [Serializable]
    public class CreditInfo
    {
        #region クレジット定義
        /// <summary>
        /// Exact, case-sensitive tokens that Kind writes and reads; a stored value that differs in
        /// any character is not recognised when loading.
        /// </summary>
        protected const string SELL = "sell";
        protected const string RENTAL = "rental";
        protected const string OTHER = "other";
        /// <summary>
        /// Headings prefixed to the lines that Show builds; each line ends with
        /// Environment.NewLine.
        /// </summary>
        protected const string TITLE_HEAD = "DVDタイトル：";
        protected const string RELEASE_DATE_HEAD = "DVDの発売年月日：";
        protected const string DVD_KIND_HEAD = "DVDの流通形態：";
        protected const string SELL_DVD = "セルDVD";
        protected const string RENTAL_DVD = "レンタルDVD";
        protected const string OTHER_DVD = "その他のDVD";
        protected const string REMARK_HEAD = "備考：";
        protected const string SUB_MAKER_HEAD = "字幕制作者：";
        protected const string GUIDE_MAKER_HEAD = "音声ガイド制作者：";
        protected const string WEB_SITE_HEAD = "Web：";
        protected const string MAIL_ADDRESS_HEAD = "Mail：";
        protected const string GUIDE_COPYRIGHT_HEAD = "音声ガイド著作権：";
        protected const string GENERATED_DATE_HEAD = "制作年月日：";
        /// <summary>
        /// Used by Show only when no other line was added to the message.
        /// </summary>
        protected const string MSG_NO_CREDIT_INFO = "クレジット情報はありません。";
        #endregion

        #region メンバ変数
        protected string title;						// DVDのタイトル
        /// <summary>
        /// Default is DateTime.MinValue, which Show and the Release setter treat as no date.
        /// </summary>
        protected DateTime releaseDate;					// DVDの発売日
        /// <summary>
        /// Starts as the enum's zero value, because the constructor does not set it.
        /// </summary>
        protected ZaltaLix.EnumDvdKind dvdKind;			// DVDの流通区分
        protected string remark;						// 備考
        protected string subMaker;						// 字幕制作者
        protected string subMakerWebSite;				// 字幕制作者WebSite
        protected string subMakerMailAddress;			// 字幕制作者Mailアドレス
        protected string guideMaker;					// ガイド文制作者
        protected string guideMakerWebSite;				// ガイド文制作者WebSite
        protected string guideMakerMailAddress;			// ガイド文制作者Mailアドレス
        protected string guideCopyright;				// ガイド文の著作権者
        protected DateTime generatedDate;				// 字幕・ガイド等の作成日
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Sets only title to an empty string. Every other string field stays null, both dates stay
        /// DateTime.MinValue, and dvdKind keeps the enum's zero value.
        /// </summary>
        public CreditInfo()
        {
            try
            {
                // データの初期化
                this.title = string.Empty;
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region プロパティ
        public string Title
        {
            get
            {
                try
                {
                    // An empty title is reported as "無題", while a null title fails this comparison
                    // and is returned as null. Because Title is serialized, an empty title is
                    // written out as "無題" and comes back as that text when loaded. Show reads the
                    // field instead, so it still omits an empty title.
                    if (title == string.Empty)
                    {
                        return "無題";
                    }
                    else
                    {
                        return title;
                    }
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // データの設定
                    this.title = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Excluded from XML; the date is persisted through Release as a long date string.
        /// </summary>
        [XmlIgnore]
        public DateTime ReleaseDate
        {
            get
            {
                try
                {
                    return releaseDate;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return DateTime.MinValue;
                }
            }
            set
            {
                try
                {
                    releaseDate = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string Release
        {
            get
            {
                try
                {
                    // Uses the current culture's long date pattern, so the stored text depends on
                    // the machine's culture and any time of day is dropped. An unset date yields
                    // the long form of DateTime.MinValue.
                    return this.releaseDate.ToLongDateString();
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // "DateTime"への変換の試行
                    DateTime dt;
                    // Parses with the current culture, so text produced by the getter under the
                    // same culture reads back to the same date. Null or unparseable text resets
                    // the date to DateTime.MinValue, which Show then omits.
                    if (DateTime.TryParse(value, out dt))
                    {
                        this.releaseDate = dt;
                    }
                    else
                    {
                        this.releaseDate = DateTime.MinValue;
                    }
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Excluded from XML; the kind is persisted through Kind as one of the three tokens.
        /// </summary>
        [XmlIgnore]
        public ZaltaLix.EnumDvdKind DvdKind
        {
            get
            {
                try
                {
                    return dvdKind;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return ZaltaLix.EnumDvdKind.OTHER;
                }
            }
            set
            {
                try
                {
                    dvdKind = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string Kind
        {
            get
            {
                try
                {
                    // Any enum value other than SELL or RENTAL, including an undefined numeric
                    // value, is written as "other".
                    switch (dvdKind)
                    {
                        case ZaltaLix.EnumDvdKind.SELL:
                            return SELL;
                        case ZaltaLix.EnumDvdKind.RENTAL:
                            return RENTAL;
                        case ZaltaLix.EnumDvdKind.OTHER:
                            return OTHER;
                        default:
                            return OTHER;
                    }
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return OTHER;
                }
            }
            set
            {
                try
                {
                    // Compares against the three tokens case-sensitively; any other string,
                    // including null or "Sell", leaves dvdKind unchanged rather than resetting it.
                    if (value == SELL)
                    {
                        dvdKind = ZaltaLix.EnumDvdKind.SELL;
                    }
                    else if (value == RENTAL)
                    {
                        dvdKind = ZaltaLix.EnumDvdKind.RENTAL;
                    }
                    else if (value == OTHER)
                    {
                        dvdKind = ZaltaLix.EnumDvdKind.OTHER;
                    }
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string Remark
        {
            get
            {
                try
                {
                    return remark;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    remark = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// SubMaker and its web and mail properties are plain pass-throughs. Show prints the web
        /// and mail entries only beneath a non-empty SubMaker.
        /// </summary>
        public string SubMaker
        {
            get
            {
                try
                {
                    return subMaker;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    subMaker = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string SubMakerWebSite
        {
            get
            {
                try
                {
                    return subMakerWebSite;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    subMakerWebSite = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string SubMakerMailAddress
        {
            get
            {
                try
                {
                    return subMakerMailAddress;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    subMakerMailAddress = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// The three guide properties mirror the subtitle ones. Show nests the guide web and mail
        /// lines beneath a non-empty GuideMaker in the same way.
        /// </summary>
        public string GuideMaker
        {
            get
            {
                try
                {
                    return guideMaker;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    guideMaker = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string GuideMakerWebSite
        {
            get
            {
                try
                {
                    return guideMakerWebSite;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    guideMakerWebSite = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string GuideMakerMailAddress
        {
            get
            {
                try
                {
                    return guideMakerMailAddress;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    guideMakerMailAddress = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Printed by Show on a line of its own when it is neither null nor empty.
        /// </summary>
        public string GuideCopyright
        {
            get
            {
                try
                {
                    return guideCopyright;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    guideCopyright = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Excluded from XML; persisted through Generated, which converts the same way as Release.
        /// </summary>
        [XmlIgnore]
        public DateTime GeneratedDate
        {
            get
            {
                try
                {
                    return generatedDate;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return DateTime.MinValue;
                }
            }
            set
            {
                try
                {
                    generatedDate = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public string Generated
        {
            get
            {
                try
                {
                    // Same culture-dependent long date formatting as Release, with the time of day
                    // dropped.
                    return this.generatedDate.ToLongDateString();
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // "System.DateTime"への変換の試行
                    DateTime dt;
                    // A failed or null parse resets generatedDate to DateTime.MinValue, the value
                    // Show treats as no date.
                    if (DateTime.TryParse(value, out dt))
                    {
                        this.generatedDate = dt;
                    }
                    else
                    {
                        this.generatedDate = DateTime.MinValue;
                    }
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        #endregion

        #region メソッド
        public void Show()
        {
            try
            {
                string message = string.Empty;

                // Only string.Empty is excluded here, so a title set to null passes and prints the
                // heading with nothing after it.
                if (this.title != string.Empty)
                {
                    message = message + TITLE_HEAD + this.title + Environment.NewLine;
                }
                // The date line is formatted through Release, so it follows the current culture.
                if (this.releaseDate != DateTime.MinValue)
                {
                    message = message + RELEASE_DATE_HEAD + this.Release + Environment.NewLine;
                }

                // Each of the three defined kinds adds a line, and a value outside them adds none
                // without failing. For example, if every field is left as constructed and dvdKind
                // is set to RENTAL, the message is just the rental kind line.
                switch (this.dvdKind)
                {
                    case EnumDvdKind.SELL:
                        message = message + "DVDの流通形態：セルDVD" + Environment.NewLine;
                        break;
                    case EnumDvdKind.RENTAL:
                        message = message + "DVDの流通形態：レンタルDVD" + Environment.NewLine;
                        break;
                    case EnumDvdKind.OTHER:
                        message = message + "DVDの流通形態：その他のDVD" + Environment.NewLine;
                        break;
                }

                // The web and mail lines are tab-indented beneath the maker line. They are dropped
                // entirely when the maker is null or empty, even if they hold text.
                if (!string.IsNullOrEmpty(this.subMaker))
                {
                    message = message + SUB_MAKER_HEAD + this.subMaker + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.subMakerWebSite))
                    {
                        message = message + "\tWeb：" + this.subMakerWebSite + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.subMakerMailAddress))
                    {
                        message = message + "\tMail：" + this.subMakerMailAddress + Environment.NewLine;
                    }
                }

                // Same nesting rule as for the subtitle maker.
                if (!string.IsNullOrEmpty(this.guideMaker))
                {
                    message = message + GUIDE_MAKER_HEAD + this.guideMaker + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.guideMakerWebSite))
                    {
                        message = message + "\tWeb：" + this.guideMakerWebSite + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.guideMakerMailAddress))
                    {
                        message = message + "\tMail：" + this.guideMakerMailAddress + Environment.NewLine;
                    }
                }

                if (!string.IsNullOrEmpty(this.guideCopyright))
                {
                    message = message + GUIDE_COPYRIGHT_HEAD + this.guideCopyright + Environment.NewLine;
                }

                if (this.generatedDate != DateTime.MinValue)
                {
                    message = message + GENERATED_DATE_HEAD + this.Generated + Environment.NewLine;
                }

                // Any of the three defined kinds always adds a line. So this fallback appears only
                // when dvdKind holds some other value and every other field is empty or unset.
                if (message == string.Empty)
                {
                    message += MSG_NO_CREDIT_INFO;
                }

                // Opens a modal box with no caption and blocks the calling thread until the user
                // closes it.
                MessageBox.Show(message);
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
    #endregion
}
