using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using ObneVel;

namespace Tests
{
    /// <summary>
    /// Class fixture of every test class that uses the editor part. Under Mono, DataManager does not
    /// load (WPF fields, README), and a class laid out after that failure fails as well when one of
    /// its fields (or of its lambdas' closures) is of such a type. So the classes the tests reach are
    /// laid out here first, and then DataManager fails here, at one fixed point: whatever test runs
    /// first, code that reaches into DataManager later fails alike (caught by the product's try/catch).
    /// </summary>
    public class ObneVelLayout
    {
        public ObneVelLayout()
        {
            foreach (Type type in new[] { typeof(EditorConfig), typeof(Editor), typeof(Grid), typeof(GridEditManager),
                typeof(SubGridEditManager), typeof(SubDataValidator), typeof(SpeedRatioForm), typeof(ToolControl) })
            {
                foreach (Type laidOut in type.GetNestedTypes(BindingFlags.NonPublic).Prepend(type))
                    RuntimeHelpers.RunClassConstructor(laidOut.TypeHandle);
            }
            try { RuntimeHelpers.RunClassConstructor(typeof(DataManager).TypeHandle); }
            catch (TypeLoadException) { }
        }
    }
}
