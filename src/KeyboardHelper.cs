/*
 * Reads the live state of a few virtual keys through user32's GetAsyncKeyState and reports whether
 * one is held, so callers can poll keys without keyboard events.
 */
using System.Runtime.InteropServices;

namespace KmgRecorder
{
    public static class KeyboardHelper
    {
        public enum VirtualKeyStates : int
        {
            VK_CONTROL = 0x11,
            VK_PRIOR = 0x21,
            VK_NEXT = 0x22,
            VK_END = 0x23,
            VK_HOME = 0x24,
            VK_LEFT = 0x25,
            VK_UP = 0x26,
            VK_RIGHT = 0x27,
            VK_DOWN = 0x28
        }

        [DllImport("user32.dll")]
        static extern short GetAsyncKeyState(VirtualKeyStates nVirtKey);

        ////////////////////////////////////////////////////////////////////////////////////

        // True while the key is down now, whichever window has the focus.
        public static bool IsKeyPressed(VirtualKeyStates key)
        {
            // Only the high bit is tested; the low bit, which flags an earlier press, is masked
            // out.
            return (GetAsyncKeyState(key) & 0x8000) != 0;
        }
    }
}
