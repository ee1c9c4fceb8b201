using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace おこ助Community
{
    /// <summary>
    /// Asks the user to register on the web page at start-up. It is shown until the user confirms
    /// with OK once; it gates nothing.
    /// </summary>
    public partial class RegisterBrowseForm : Form
    {
        #region 宣言

        /// <summary>
        /// The marker lives in the settings folder beside the settings file.
        /// </summary>
        private static readonly string REGISTERED_FILE = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "community.registered");
        private const string REGISTER_URL = "https://www.product.example/product/community/";

        #endregion

        #region コンストラクタ

        public RegisterBrowseForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// True until WriteRegisteredFile has written the marker.
        /// </summary>
        public static bool ShouldShow
        {
            get
            {
                try
                {
                    return !File.Exists(REGISTERED_FILE);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return true;
                }
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Writes the marker so that the dialog is not shown again.
        /// </summary>
        public static void WriteRegisteredFile()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(REGISTERED_FILE));
                File.WriteAllText(REGISTERED_FILE, DateTime.Now.ToString("o"));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(REGISTER_URL);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion
    }
}
