/*
 * Draws the pause overlay: a centred "GAME PAUSED" heading, the logo at half scale, and centred
 * instructions to press START to resume or BACK to return to level select. It starts hidden and
 * inactive. Render only draws; no input is read here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using PelmeVex;
using Microsoft.Xna.Framework.Media;

namespace greenTechPlus
{
    class PauseScreen : Text
    {
        private Texture2D logoTex;
        public PauseScreen()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            logoTex = Shark.Content.Load<Texture2D>("hdimages/greentechpluslogo");

            visible = false;
            active = false;
            text = "GAME PAUSED";
            depth = 0.11f;
            position = new Vector2(544f, 220f);
            Align(TextAlign.Center);
        }

        public override void Render()
        {
            base.Render();
            // Half-scale logo with its top-left at (300, 0), the same placement MenuScreen uses.
            Shark.SpriteBatch.Draw(logoTex, new Vector2(300f, 0f), null, Color.White, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, depth);
            string resume = "Press START to resume.";
            string levelSelect = "Press BACK to return";
            string levelSelect2 = "to the level select menu.";
            // Each line is centred on x 544 by using half its measured width as the origin; the
            // three lines sit at y 340, 440 and 500.
            Shark.SpriteBatch.DrawString(font, resume, new Vector2(544f, 340f), Color.White, 0f, new Vector2(font.MeasureString(resume).X / 2, 0f), 1f, SpriteEffects.None, depth);
            Shark.SpriteBatch.DrawString(font, levelSelect, new Vector2(544f, 440f), Color.White, 0f, new Vector2(font.MeasureString(levelSelect).X / 2, 0f), 1f, SpriteEffects.None, depth);
            Shark.SpriteBatch.DrawString(font, levelSelect2, new Vector2(544f, 500f), Color.White, 0f, new Vector2(font.MeasureString(levelSelect2).X / 2, 0f), 1f, SpriteEffects.None, depth);
        }
    }
}
