namespace SyveRex
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using MiriVik.Properties;

    public class ErrMsg
    {
        public static void Show(Exception ex, Assembly assembly, MethodBase method)
        {
#if !DEBUG
            string asmName = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            string version = assembly.GetName().Version.ToString();
            string className = method.ReflectedType.FullName;
            string memberName = method.Name;
            
            string msg;
            msg = String.Format("{0}\r\n{1}: {2}\r\n{3}: {4}\r\n{5}: {6}\r\n{7}: {8}\r\n{9}: {10}", Resources.ErrorOccurredMessage, Resources.AssemblyName, asmName, Resources.Version, version, Resources.ClassName, className, Resources.MemberName, memberName, Resources.Details, ex.Message);
            MessageBox.Show(msg);
#endif
        }

        public static void Show(Exception ex, Assembly assembly, string funcName)
        {
#if !DEBUG
            string asmName = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            string version = assembly.GetName().Version.ToString();

            string msg;
            msg = String.Format("{0}\r\n{1}: {2}\r\n{3}: {4}\r\n{5}: {6}\r\n{7}: 0x{8:X}",
                Resources.ErrorOccurredMessage,
                Resources.AssemblyName, asmName,
                Resources.Version, version,
                Resources.MemberName, funcName,
                Resources.Code, ex.HResult);
            MessageBox.Show(msg);
#endif
        }
    }
}
