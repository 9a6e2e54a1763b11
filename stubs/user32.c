/* Stand-in for Windows' user32.dll, built as libuser32.so off Windows: not the Windows library.
   GetAsyncKeyState answers for the virtual keys the recorder reads, from the X server's keyboard
   state (XQueryKeymap); the high bit is set while the key is down, whichever window has the focus. */
#include <X11/Xlib.h>
#include <X11/keysym.h>

short GetAsyncKeyState(int vKey)
{
    static Display *display;
    KeySym syms[2] = { NoSymbol, NoSymbol };
    char keys[32];
    int i;

    switch (vKey)
    {
        case 0x11: syms[0] = XK_Control_L; syms[1] = XK_Control_R; break;
        case 0x21: syms[0] = XK_Prior; break;
        case 0x22: syms[0] = XK_Next; break;
        case 0x23: syms[0] = XK_End; break;
        case 0x24: syms[0] = XK_Home; break;
        case 0x25: syms[0] = XK_Left; break;
        case 0x26: syms[0] = XK_Up; break;
        case 0x27: syms[0] = XK_Right; break;
        case 0x28: syms[0] = XK_Down; break;
        default: return 0;
    }

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;

    XQueryKeymap(display, keys);
    for (i = 0; i < 2; i++)
    {
        KeyCode code = XKeysymToKeycode(display, syms[i]);
        if (code != 0 && (keys[code / 8] & (1 << (code % 8))))
            return (short)0x8000;
    }
    return 0;
}
