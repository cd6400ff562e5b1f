/*
 * SKIP prompt drawn as a translucent black panel, the text at (148, 66) and a B-button icon inside
 * the panel's right side. All positions are fixed screen coordinates, and Render draws the panel,
 * then the text, then the icon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class SkipBox : Text
    {
        DrawableRectangle backRect;
        Texture2D buttonBTex;

        public SkipBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            depth = 0.011f;
            text = "SKIP";
            position = new Vector2(148, 66);
            color = Color.White;

            // Sits at depth 0.012, just behind the 0.011 text.
            backRect = new DrawableRectangle(new Rectangle(128, 65, 228, 50), Color.Black * 0.61f, 0.012f);

            buttonBTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonB");
        }

        public override void Render()
        {
            backRect.Render();
            base.Render();
            Shark.SpriteBatch.Draw(buttonBTex, new Rectangle(294, 68, 44, 44), Color.White);
        }
    }
}
