/*
 * Draws a medal counter: a silver-edged black box holding a medal icon and a count of the form
 * "n/16". The rectangles and textures are built once in the constructor. Render draws the edge,
 * the fill, the count text and the icon, in that order. SetMedalAmount replaces the count and
 * right-aligns it.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace greenTechPlus
{
    class MedalsBox : Text
    {
        DrawableRectangle backRect;
        DrawableRectangle backRectEdge;

        private Texture2D medalTex;

        public MedalsBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            depth = 0.011f;
            text = "0/16";
            position = new Vector2(325f, 206f);
            color = Color.White;
            backRect = new DrawableRectangle(new Rectangle(110, 200, 218, 70), Color.Black, 0.011f);
            // The edge rectangle reaches 2 pixels beyond the fill on each side (x 108..330 against
            // 110..328) and has a slightly different depth.
            backRectEdge = new DrawableRectangle(new Rectangle(108, 198, 222, 74), Color.Silver, 0.0111f);

            medalTex = Shark.Content.Load<Texture2D>("hdimages/medal");
        }

        public override void Render()
        {
            backRectEdge.Render();
            backRect.Render();
            base.Render();
            Shark.SpriteBatch.Draw(medalTex, new Vector2(115f, 205f), null, Color.White, 0f, Vector2.Zero, 0.8f, SpriteEffects.None, depth);
        }

        public void SetMedalAmount(int medals)
        {
            // For example, 5 gives "5/16"; the text is then re-aligned so its new width is taken
            // into account.
            text = medals.ToString() + "/16";
            Align(TextAlign.Right);
        }
    }
}
