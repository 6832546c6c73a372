// Stand-in for the phone's hardware Back button: the Escape key. Each press makes
// GamePad.GetState(PlayerIndex.One).Buttons.Back read Pressed in exactly one Update, through an
// SDL virtual game controller, since MonoGame reads GamePad only from SDL game controllers.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Stubs
{
    public class BackButton : GameComponent
    {
        const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1, SDL_CONTROLLER_BUTTON_BACK = 4;

        /// <summary>One device per process, opened after the first game has started SDL.</summary>
        static IntPtr joystick_;

        bool escapeDown_;

        public BackButton(Game game) : base(game)
        {
            if (joystick_ == IntPtr.Zero)
            {
                joystick_ = Sdl.SDL_JoystickOpen(Sdl.SDL_JoystickAttachVirtual(SDL_JOYSTICK_TYPE_GAMECONTROLLER, 6, 15, 0));
            }
        }

        /// <summary>The button state is read in the next Update, after SDL has pumped its events.</summary>
        public void setPressed(bool pressed)
        {
            Sdl.SDL_JoystickSetVirtualButton(joystick_, SDL_CONTROLLER_BUTTON_BACK, (byte)(pressed ? 1 : 0));
        }

        public override void Update(GameTime gameTime)
        {
            bool down = Keyboard.GetState().IsKeyDown(Keys.Escape);
            setPressed(down && !escapeDown_);
            escapeDown_ = down;
        }
    }
}
