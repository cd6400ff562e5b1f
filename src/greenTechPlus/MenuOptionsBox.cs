/*
 * Selectable option button: a black box inside a silver border two pixels wider on each side, the
 * text OPTION and a Y-button icon. Update dims the box to 35% black while BoxSelected is true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class MenuOptionsBox : Text
    {
        bool activeBox = false;
        public bool BoxSelected { get { return activeBox; } set { activeBox = value; } }
        DrawableRectangle startRect;
        DrawableRectangle backRect;
        Texture2D buttonYTex;

        public MenuOptionsBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/tutorialFont");
            depth = 0.011f;
            text = "OPTION";
            color = Color.White;

            position = new Vector2(340, 80);

            // Both rectangles are built from the box corner (340, 80) before position moves by
            // (10, 6) to inset the text.
            startRect = new DrawableRectangle(new Rectangle((int)position.X, (int)position.Y, 200, 50), Color.Black, 0.011f);
            backRect = new DrawableRectangle(new Rectangle((int)position.X - 2, (int)position.Y - 2, 204, 54), Color.Silver, 0.011f);

            position = new Vector2(position.X + 10, position.Y + 6);

            Align(TextAlign.Left);

            buttonYTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonY");
        }

        public override void Update()
        {
            base.Update();

            if (activeBox)
            {
                startRect.Color = Color.Black * 0.35f;
            }
            else
            {
                startRect.Color = Color.Black;
            }
        }

        public override void Render()
        {
            backRect.Render();
            startRect.Render();

            base.Render();
            // The icon is placed from the text position, so with (350, 86) it covers x 522 to 566
            // and y 84 to 128.
            Shark.SpriteBatch.Draw(buttonYTex,
                    new Rectangle((int)position.X + 172, (int)position.Y - 2, 44, 44),
                    Color.White);
        }
    }
}
