/*
 * Sets the starting state of an Assistant: empty event lists, a new menu caption and credit
 * record, font defaults, and a null displayingSubIndex so the first DrawSub always draws.
 * XmlSerializer runs this constructor before it reads a file.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using SyveRex;
using BrariDex;
using SeldaVex;

namespace ZaltaLix
{
    /// <summary>
    /// Assistant の概要の説明です。
    /// </summary>
    [Serializable]
    public partial class Assistant
    {
        public Assistant()
        {
            try
            {
                this.subEvents = new List<SubEvent>();
                this.guideEvents = new List<GuideEvent>();
                this.signEvents = new List<SignEvent>();
                this.menuSubEvent = new SubEvent();
                this.credit = new CreditInfo();

                // These defaults stay in place for any value the loaded XML does not supply.
                this.useConfigFont = true;
                this.fontFamilyName = "ＭＳ ゴシック";
                this.fontSizeRatio = 0.07f;

                this.displayingSubIndex = null;
                this.directoryName = string.Empty;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
    }
}
