/*
 * Creates the game engine, runs its loop, and disposes it when Run returns.
 */
namespace TALBEFEN
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (GameEngine game = new GameEngine())
                game.Run();
        }
    }
}
