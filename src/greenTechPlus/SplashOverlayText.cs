/*
 * Shows a one-line sign-in prompt on a dark gray box, with the box drawn first.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class SplashOverlayText : Text
    {
        DrawableRectangle backRect;
        public SplashOverlayText()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/pollFont");
            text = "SIGN IN TO XBOX LIVE TO PURCHASE";
            position = new Vector2(282, 582);
            depth = 0.011f;
            color = Color.White;
            Align(TextAlign.Left);
            // The box starts 2 pixels up and left of the text, at (280,580), and is 404 by 34. Its
            // size is fixed rather than measured from the text.
            backRect = new DrawableRectangle(new Rectangle((int)position.X - 2, (int)position.Y - 2, 404, 30 + 4), new Color(30, 30, 30) * 1.0f, 0.011f);
        }
        public override void Render()
        {
            backRect.Render();
            base.Render();
        }

    }
}
