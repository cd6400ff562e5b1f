/*
 * Shows a message given at construction in the game-over font, in silver, centred around a fixed
 * point on the screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class GameOverText : Text
    {
        public GameOverText(string text)
        {
            font = Shark.Content.Load<SpriteFont>("fonts/GameOverFont");
            this.text = text;
            position = new Vector2(544f, 264f);
            depth = .011f;
            color = Color.Silver;
            // Alignment is applied only after the font and text are set.
            Align(TextAlign.Center);
        }
    }
}
