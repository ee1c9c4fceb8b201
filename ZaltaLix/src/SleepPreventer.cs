/*
 * Keeps a Windows machine and its display from going idle through native calls. Prevent passes
 * SystemRequired and then DisplayRequired to SetThreadExecutionState, which resets the system and
 * display idle timers. It then uses SendInput to inject one relative mouse move of zero distance,
 * which the system counts as user input. Without the Continuous flag each call resets the timers
 * only once, so Prevent has to be called again before the idle timeout elapses to keep the machine
 * awake.
 */
using Ionic.Zip;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using SyveRex;
using SeldaVex;

namespace ZaltaLix
{
    public static class SleepPreventer
    {
        /// <summary>
        /// Values match the native ES_ flags that SetThreadExecutionState accepts.
        /// </summary>
        [Flags]
        enum ExecutionState : uint
        {
            None = 0,
            SystemRequired = 0x00000001,
            DisplayRequired = 0x00000002,
            UserPresent = 0x00000004,
            AwayModeRequired = 0x00000040,
            Continuous = 0x80000000
        }

        [DllImport("Kernel32.dll")]
        static extern ExecutionState SetThreadExecutionState([In] ExecutionState esFlags);

        /// <summary>
        /// Field order and types follow the native MOUSEINPUT record so the marshalled layout
        /// matches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct MouseInput
        {
            public int dx;
            public int dy;
            public uint mouseData;
            public MouseEventFlags dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// Bit values of the native MOUSEEVENTF_ flags; only Move is used here.
        /// </summary>
        [Flags]
        enum MouseEventFlags : uint
        {
            None = 0x0000,
            Move = 0x0001,
            LeftDown = 0x0002,
            LeftUp = 0x0004,
            RightDown = 0x0008,
            RightUp = 0x0010,
            MiddleDown = 0x0020,
            MiddleUp = 0x0040,
            XDown = 0x0080,
            XUp = 0x0100,
            Wheel = 0x0800,
            HWheel = 0x1000,
            MoveNoCoalesce = 0x2000,
            VirtualDesk = 0x4000,
            Absolute = 0x8000
        }

        [StructLayout(LayoutKind.Sequential)]
        struct KeyboardInput
        {
            public UInt16 wVk;
            public UInt16 wScan;
            public UInt32 dwFlags;
            public UInt32 time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct HardwareInput
        {
            public UInt32 uMsg;
            public UInt16 wParamL;
            public UInt16 wParamH;
        }

        /// <summary>
        /// Mirrors the native INPUT union: the type tag comes first and the mouse, keyboard and
        /// hardware records overlap after it. The union is placed after the tag with its natural
        /// alignment, so its offset suits both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Input
        {
            public InputType type;

            InputUnion u;

            public MouseInput mi { get { return u.mi; } set { u.mi = value; } }

            public KeyboardInput ki { get { return u.ki; } set { u.ki = value; } }

            public HardwareInput hi { get { return u.hi; } set { u.hi = value; } }
        }

        /// <summary>
        /// All three records start at offset 0 so they overlap, and the union is as large as the
        /// largest of them.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct InputUnion
        {
            [FieldOffset(0)]
            public MouseInput mi;

            [FieldOffset(0)]
            public KeyboardInput ki;

            [FieldOffset(0)]
            public HardwareInput hi;
        }

        /// <summary>
        /// Tag values of the native INPUT type field, telling which union member is filled.
        /// </summary>
        enum InputType : uint
        {
            Mouse = 0,
            Keyboard = 1,
            Hardware = 2
        }

        [DllImport("User32.dll")]
        static extern uint SendInput(
            [In] uint nInputs,
            [In][MarshalAs(UnmanagedType.LPArray)] Input[] pInputs,
            [In] int cbSize);

        public static void Prevent()
        {
            // Without Continuous, each call resets its idle timer once instead of holding the
            // state until it is cleared.
            SetThreadExecutionState(
                ExecutionState.SystemRequired);
            SetThreadExecutionState(
                ExecutionState.DisplayRequired);

            // A Move flag with dx and dy at zero gives a relative move that leaves the pointer in
            // place but still counts as input.
            Input[] input = new[]
            {
                new Input
                {
                    type = InputType.Mouse,
                    mi = new MouseInput
                    {
                        dx = 0,
                        dy = 0,
                        mouseData = 0,
                        dwFlags = MouseEventFlags.Move,
                        time = 0,
                        dwExtraInfo = IntPtr.Zero
                    }
                }
            };

            // SendInput fails unless cbSize equals the native INPUT size, so the marshalled size
            // of Input is passed.
            SendInput(
                1,
                input,
                Marshal.SizeOf(typeof(Input)));
        }
    }
}
