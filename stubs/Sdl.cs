// The few SDL2 calls that the device stand-ins need, from the same libSDL2 that MonoGame loaded.
using System;
using System.Runtime.InteropServices;

namespace Stubs
{
    static class Sdl
    {
        const string LIB = "libSDL2-2.0.so.0";

        public const int SCANCODE_RIGHT = 79, SCANCODE_LEFT = 80, SCANCODE_DOWN = 81, SCANCODE_UP = 82;

        [DllImport(LIB)]
        public static extern IntPtr SDL_GetKeyboardState(IntPtr numkeys);

        [DllImport(LIB)]
        public static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);

        [DllImport(LIB)]
        public static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(LIB)]
        public static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
    }
}
