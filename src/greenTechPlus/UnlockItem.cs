/*
 * Defines on-screen unlock notices. A base text item draws a 48x36 icon from a shared mini-icon
 * sheet to the left of its text, and three subclasses cover colour, monitor and tier unlocks. Each
 * subclass builds its message from the text it is given and picks its icon by setting the source
 * rectangle to one of three side-by-side cells.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class UnlockItem : Text
    {
        private String uniqueText = String.Empty;

        protected Texture2D icon;

        protected Rectangle sourceRectangle = Rectangle.Empty;

        public UnlockItem(String uniqueText, Vector2 position)
            : base()
        {
            this.uniqueText = uniqueText;
            font = Shark.Content.Load<SpriteFont>("fonts/tutorialFont");
            depth = 0.6f;
            color = Color.White;
            icon = Shark.Content.Load<Texture2D>("hdimages/miniIcons");
            this.position = position;
        }

        public override void Render()
        {
            // The icon sits 70 pixels left of and 4 pixels below the text position, so text at
            // (200, 100) puts the icon at (130, 104); it is tinted with the text colour.
            Shark.SpriteBatch.Draw(icon, new Vector2(position.X - 70, position.Y + 4), sourceRectangle, color);
            base.Render();
        }
    }

    class ColorUnlockItem : UnlockItem
    {
        public ColorUnlockItem(String uniqueText, Vector2 position)
            : base(uniqueText, position)
        {
            text = String.Format("{0}Tech color scheme unlocked.", uniqueText);
            // The sheet cells are 48 wide: colour at x 0, monitor at x 48, tier at x 96.
            sourceRectangle = new Rectangle(0, 0, 48, 36);
        }
    }

    class MonitorUnlockItem : UnlockItem
    {
        public MonitorUnlockItem(String uniqueText, Vector2 position)
            : base(uniqueText, position)
        {
            text = String.Format("{0} monitor unlocked.", uniqueText);
            sourceRectangle = new Rectangle(48, 0, 48, 36);
        }
    }

    class TierUnlockItem : UnlockItem
    {
        public TierUnlockItem(String uniqueText, Vector2 position)
            : base(uniqueText, position)
        {
            text = String.Format("Tier {0} unlocked.", uniqueText);
            sourceRectangle = new Rectangle(96, 0, 48, 36);
        }
    }
}
