// Stand-in for the phone's touch screen: while the left mouse button is down, it is the one touch
// point at the mouse position, fed to TouchPanel as Pressed, then Moved, then Released. MonoGame
// DesktopGL feeds no touches on Linux, so this goes in through TouchPanel's internal AddEvent.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Stubs
{
    public class TouchScreen : GameComponent
    {
        static readonly MethodInfo addEvent_ = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            null, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);

        bool down_;

        /// <summary>Create it after the game, because the touch panel needs the game's window.</summary>
        public TouchScreen(Game game) : base(game)
        {
            TouchPanel.EnableMouseTouchPoint = true;
        }

        public override void Update(GameTime gameTime)
        {
            MouseState m = Mouse.GetState();
            bool down = m.LeftButton == ButtonState.Pressed;
            if (down || down_)
            {
                var state = !down ? TouchLocationState.Released : down_ ? TouchLocationState.Moved : TouchLocationState.Pressed;
                addEvent_.Invoke(null, new object[] { 0, state, new Vector2(m.X, m.Y), true });
            }
            down_ = down;
        }
    }
}
