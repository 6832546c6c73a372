using Stubs;

namespace JTApp
{
    /// <summary>
    /// Starts the game as the phone's XNA host did, with the desktop stand-ins for the touch
    /// screen (the left mouse button) and the Back button (the Escape key).
    /// </summary>
    public static class Program
    {
        static void Main()
        {
            var game = new MyAppCore();
            game.Components.Add(new TouchScreen(game));
            game.Components.Add(new BackButton(game));
            game.Run();
        }
    }
}
