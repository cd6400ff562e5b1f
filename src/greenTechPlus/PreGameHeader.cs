/*
 * Draws a header reading START and BACK over two translucent black boxes. An A icon sits inside
 * the START box and a B icon inside the BACK box.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class PreGameHeader : Text
    {
        DrawableRectangle startRect, backRect;
        Texture2D buttonATex;
        Texture2D buttonBTex;
        public PreGameHeader()
        {
            font = Shark.Content.Load<SpriteFont> ("fonts/hudText");
            depth = 0.011f;
            text = "START  BACK";
            position = new Vector2(490, 66);
            color = Color.White;
            // Multiplying by 0.61 scales alpha as well, so the boxes are about 61 percent opaque.
            startRect = new DrawableRectangle(new Rectangle(480, 65, 262, 50), Color.Black * 0.61f, 0.010f);
            backRect = new DrawableRectangle(new Rectangle(750, 65, 228, 50), Color.Black * 0.61f, 0.010f);
            buttonATex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");
            buttonBTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonB");
        }
        public override void Render()
        {
            startRect.Render();
            backRect.Render();
            base.Render();
            // The icons sit at the right end of their boxes, 3 pixels below the top. A spans 690
            // to 734 inside START's 480 to 742, and B spans 924 to 968 inside BACK's 750 to 978.
            Shark.SpriteBatch.Draw(buttonATex, new Rectangle(690, 65 + 3, 44, 44), Color.White);
            Shark.SpriteBatch.Draw(buttonBTex, new Rectangle(924, 65 + 3, 44, 44), Color.White);
        }
        
    }
}
