using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;

namespace greenTechPlus
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Unhandled exceptions from the game are shown by ExceptionGame unless a debugger is
            // attached.
            Run<Game1>();
        }

        public static void Run<T>() where T : Game, new()
        {
            // With a debugger attached, exceptions are left uncaught so the debugger breaks at
            // their source.
            if (Debugger.IsAttached)
            {
                using (T game = new T())
                    game.Run();
            }
            else
            {
                try
                {
                    using (T game = new T())
                        game.Run();
                }
                catch (Exception e)
                {
                    // The failed game has already been disposed by the using block before this
                    // game runs.
                    // MonoGame queues the failed game's GL context for deletion on the next
                    // game's run loop, after its display has closed, so that queue is forgotten.
                    (typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as IList)?.Clear();
                    using (var exceptionGame = new ExceptionGame(e))
                        exceptionGame.Run();
                }
            }
        }
    }
}
