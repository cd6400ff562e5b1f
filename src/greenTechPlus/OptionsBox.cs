/*
 * Draws an option tile: a silver frame, a black box over it, the given texture at the box's
 * corner, and a button icon below. Update dims the box while activeBox is set. Render shows a B
 * icon when selected is set, otherwise an A icon when activeBox is set, otherwise no icon.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class OptionsBox : Entity
    {
        bool activeBox;
        bool selected;
        DrawableRectangle iconBoxRect, iconBoxBackRect;
        Texture2D buttonATex;
        Texture2D buttonBTex;
        /// <summary>
        /// BoxSelected reads and writes activeBox, while BoxActive reads and writes selected, so
        /// each property sets the field with the other name.
        /// </summary>
        public bool BoxSelected
        {
            get { return activeBox; }
            set { activeBox = value; }
        }
        public bool BoxActive
        {
            get { return selected; }
            set { selected = value; }
        }
        public OptionsBox(Vector2 position, Texture2D tex)
        {
            depth = 0.0110f;
            color = Color.White;
            this.position = position;
            this.sprite = tex;
            // The frame is 2 pixels larger per side than the 120x90 box, leaving a 2-pixel silver
            // border. Both rectangles are fixed at the constructor position, so moving the entity
            // later does not move them.
            iconBoxRect = new DrawableRectangle(new Rectangle((int)position.X, (int)position.Y, 120, 90), Color.Black, 0.0110f);
            iconBoxBackRect = new DrawableRectangle(new Rectangle((int)position.X - 2, (int)position.Y - 2, 120 + 4, 90 + 4), Color.Silver, 0.0110f);
            buttonATex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");
            buttonBTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonB");
        }
        public override void Update()
        {
            base.Update();
            if (activeBox)
            {
                // Multiplying scales alpha as well as color, so the box becomes partly see-through
                // while activeBox is set.
                iconBoxRect.Color = Color.Black *0.35f;
            }
            else
            {
                iconBoxRect.Color = Color.Black;
            }
        }
        public override void Render()
        {
            iconBoxBackRect.Render();
            iconBoxRect.Render();
            base.Render();
            // selected takes priority, so with both flags true only the B icon shows. The icon
            // sits 38 pixels in and 116 down, which is 26 pixels below the 90-pixel box.
            if (selected)
            {
                Shark.SpriteBatch.Draw(buttonBTex, new Rectangle((int)position.X + 38, (int)position.Y + 116, 44, 44), Color.White);
            }
            else if (activeBox)
            {
                Shark.SpriteBatch.Draw(buttonATex, new Rectangle((int)position.X + 38, (int)position.Y + 116, 44, 44), Color.White);
            }
        }
    }
}
