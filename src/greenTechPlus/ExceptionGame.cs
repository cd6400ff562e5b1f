/*
 * Shows a caught exception in a window of its own. The constructor keeps the exception and sets up
 * the graphics, and LoadContent makes the sprite batch and font. Each frame, Draw writes the
 * message and stack trace, and Update waits for the exit input.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace greenTechPlus
{
    /// <summary>
    /// Started by Program when the game throws: shows the error's message and stack trace until
    /// the player presses Back (or Escape).
    /// </summary>
    class ExceptionGame : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Exception exception;

        public ExceptionGame(Exception exception)
        {
            this.exception = exception;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1088;
            graphics.PreferredBackBufferHeight = 672;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("fonts/debugText");
        }

        protected override void Update(GameTime gameTime)
        {
            // The check is made every frame without comparing against the last frame, so a Back or
            // Escape already held when this game starts closes it on the first update.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed ||
                Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Exit();
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "An error occurred: " + exception.Message, new Vector2(60, 60), Color.White);
            // StackTrace can be null, so an empty string is drawn in its place.
            spriteBatch.DrawString(font, exception.StackTrace ?? string.Empty, new Vector2(60, 100), Color.White);
            spriteBatch.DrawString(font, "Press BACK to exit.", new Vector2(60, 600), Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
