/*
 * Draws the "LEVELS" menu entry: a silver frame, a black box that dims while the entry is
 * selected, the label, and an X-button icon to the left. BoxSelected is set from outside and read
 * on each Update to pick the box colour, so a change shows from the next update on. Both
 * rectangles are derived from the label's first position before the label is moved inside the box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using PelmeVex;

namespace greenTechPlus
{
    class MenuLevelBox : Text
    {
        DrawableRectangle startRect;
        DrawableRectangle backRect;

        private Texture2D buttonXTex;

        private bool activeBox = true;
        public bool BoxSelected
        {
            get { return activeBox; }
            set { activeBox = value; }
        }

        public MenuLevelBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/tutorialFont");
            depth = 0.011f;
            text = "LEVELS";
            color = Color.White;
            position = new Vector2(125f, 80f);
            // Built from the label's starting point (125, 80); the frame behind is 2 pixels larger
            // on every side.
            startRect = new DrawableRectangle(new Rectangle((int)position.X, (int)position.Y, 200, 50), Color.Black, 0.011f);
            backRect = new DrawableRectangle(new Rectangle((int)position.X - 2, (int)position.Y - 2, 204, 54), Color.Silver, 0.011f);
            // Moves the label to 6 pixels inside the box's right edge (125 + 194 = 319) and 6
            // pixels down, then right-aligns it on that point.
            position = new Vector2(position.X + 194f, position.Y + 6f);
            Align(TextAlign.Right);

            buttonXTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonX");
        }

        public override void Update()
        {
            base.Update();
            if (activeBox)
            {
                // A selected box is drawn at 35% opacity; an unselected one is fully opaque black.
                startRect.Color = Color.Black * 0.35f;
            }
            else
            {
                startRect.Color = Color.Black * 1f;
            }
        }

        public override void Render()
        {
            backRect.Render();
            startRect.Render();
            base.Render();

            // Uses the moved label position, so the icon's X is 319 - 220 = 99, placing the 44x44
            // icon to the left of the box, which starts at 125.
            Shark.SpriteBatch.Draw(buttonXTex, new Rectangle((int)position.X - 220, (int)position.Y - 2, 44, 44), Color.White);
        }
    }
}
