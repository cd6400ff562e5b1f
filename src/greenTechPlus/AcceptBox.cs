/*
 * Draws an "ACCEPT" button. The parts are drawn in this order: a silver frame, a black box inside
 * it, the centered text, then an A-button icon near the box's right end. It starts inactive and
 * invisible, so it shows only after those flags are set.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
namespace greenTechPlus
{
    class AcceptBox : Text
    {
        DrawableRectangle startRect, backRect;
        Texture2D buttonATex;
        public AcceptBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            depth = 0.0108f;
            text = "ACCEPT";
            color = Color.White;
            position = new Vector2(514f, 390f);
            
            buttonATex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");

            Align(TextAlign.Center);

            active = false;
            visible = false;
            // The frame is 2 pixels larger on every side than startRect: 388,388 at 304x54 against
            // 390,390 at 300x50. Only a 2-pixel silver border shows around the black box.
            backRect = new DrawableRectangle(new Rectangle(390 - 2, 390 - 2, 300 + 4, 50 + 4), Color.Silver, 0.11f);

            startRect = new DrawableRectangle(new Rectangle(390, 390, 300, 50), Color.Black, 0.11f);
        }
        public override void Render()
        {
            backRect.Render();
            startRect.Render();
            base.Render();
            Shark.SpriteBatch.Draw(buttonATex, new Rectangle(642, 390 + 3, 44, 44), Color.White);
        }
        
    }
}
