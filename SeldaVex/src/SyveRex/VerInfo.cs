namespace SyveRex
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public class VerInfo
    {
        private const string VER_HEAD = " ver. ";

        public static void Show(Assembly assembly, string appendix = null)
        {
            try
            {
                //
                // バージョン情報を取得
                //
                string asmName = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
                string version = assembly.GetName().Version.ToString();
                string copyright = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;

                //
                // メッセージボックスを表示
                //
                MessageBox.Show(asmName + VER_HEAD + version + Environment.NewLine + copyright + (appendix == null ? String.Empty : Environment.NewLine + appendix));
            }
            catch (Exception ex)
            {
                // Reports against the assembly running this code, not the one passed in; for
                // example, a missing title attribute fails here.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
    }
}
