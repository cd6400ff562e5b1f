/*
 * Menu back panel drawn over a silver frame two pixels larger on each side. Outside tier mode it
 * shows the B-button icon and the inherited BACK text. In tier mode it shows the A-button icon and
 * a vertical tier picker around the value from SetCurrentTier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class MenuBackBox : Text
    {
        bool tierMode = false;
        int currentTier = 1;

        DrawableRectangle tierRect;
        DrawableRectangle tierRectBack;

        Texture2D buttonATex;
        Texture2D buttonBTex;

        public MenuBackBox()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/pollFont");
            depth = 0.011f;
            text = "BACK";
            position = new Vector2(180, 372);
            color = Color.White;

            tierRect = new DrawableRectangle(new Rectangle(110, 260, 218, 250), Color.Black * 0.43f, 0.011f);
            tierRectBack = new DrawableRectangle(new Rectangle(108, 258, 222, 254), Color.Silver, 0.0111f);

            buttonATex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");
            buttonBTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonB");

        }

        public override void Render()
        {
            tierRectBack.Render();
            tierRect.Render();

            // Tier 0 or below reads TUTORIAL in the middle, and the entries 30 pixels above and
            // below are dimmed to 0.69. For tier 3 the column reads TIER 2, TIER 3, TIER 4. Tier 1
            // shows TUTORIAL above, tier 0 shows nothing above, and nothing is drawn below from
            // tier 4 up.
            if (tierMode)
            {
                Shark.SpriteBatch.Draw(buttonATex, new Rectangle(120, 360, 44, 44), Color.White);
                if(currentTier > 0)
                    Shark.SpriteBatch.DrawString(font, "TIER " + currentTier.ToString(), position, Color.White);
                else
                    Shark.SpriteBatch.DrawString(font, "TUTORIAL", position, Color.White);

                if (currentTier == 1)
                {
                    Shark.SpriteBatch.DrawString(font, "TUTORIAL", new Vector2(position.X, position.Y - 30), Color.White * 0.69f);
                } 
                else if (currentTier > 0)
                    Shark.SpriteBatch.DrawString(font, "TIER " + (currentTier - 1).ToString(), new Vector2(position.X, position.Y - 30), Color.White * 0.69f);
                if (currentTier < 4)
                    Shark.SpriteBatch.DrawString(font, "TIER " + (currentTier + 1).ToString(), new Vector2(position.X, position.Y + 30), Color.White * 0.69f);
            }
            else
            {
                Shark.SpriteBatch.Draw(buttonBTex, new Rectangle(120, 360, 44, 44), Color.White);
                base.Render();
            }

            
        }

        /// <summary>
        /// Chooses between the two layouts in Render.
        /// </summary>
        public bool IsTierMode { get { return tierMode; } set { tierMode = value; } }

        public void SetCurrentTier(int value)
        {
            currentTier = value;
        }
    }
}
