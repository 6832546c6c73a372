// Stand-in for the phone's tilt sensor, Microsoft.Devices.Sensors.Accelerometer. After Start() it
// sends a reading about every 20 ms on its own thread, taken from the arrow keys: Left and Right
// give X -0.5 and +0.5, Up and Down give Y +0.5 and -0.5, and no key gives 0.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Stubs;

namespace Microsoft.Devices.Sensors
{
    public class AccelerometerReadingEventArgs : EventArgs
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Accelerometer
    {
        Timer timer_;

        public event EventHandler<AccelerometerReadingEventArgs> ReadingChanged;

        public void Start()
        {
            timer_ = new Timer(_ =>
            {
                IntPtr keys = Sdl.SDL_GetKeyboardState(IntPtr.Zero);
                double axis(int plus, int minus) => (Marshal.ReadByte(keys, plus) - Marshal.ReadByte(keys, minus)) * 0.5;
                ReadingChanged?.Invoke(this, new AccelerometerReadingEventArgs
                {
                    X = axis(Sdl.SCANCODE_RIGHT, Sdl.SCANCODE_LEFT),
                    Y = axis(Sdl.SCANCODE_UP, Sdl.SCANCODE_DOWN),
                });
            }, null, 0, 20);
        }
    }
}
