/*
 * Entity that draws a string with a SpriteFont at position plus an alignment offset, which Align
 * sets from the text's measured width.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PelmeVex
{
    class Text:Entity
    {
        public string TextString
        {
            get {return text;}
            set { text = value; }
        }

        protected SpriteFont font;

        protected string text ="";

        protected Vector2 offset = Vector2.Zero;

        public Text() : base()
        {
        }


        public override void Update()
        {
            base.Update();
        }

        public override void Render()
        {
            Shark.SpriteBatch.DrawString(font, text, position + offset, color);
        }

        public enum TextAlign { Left = 0, Right = 1, Center = 2 };

        /// <summary>
        /// The offset is measured once, so call Align after font and text are final. Right and
        /// Center change only X: a 120-pixel string that is centred gets offset X -60.
        /// </summary>
        protected void Align(TextAlign align)
        {
            switch (align)
            {
                case TextAlign.Left:
                    offset = Vector2.Zero;
                    break;
                case TextAlign.Right:
                    offset.X = -(font.MeasureString(text).X);
                    break;
                case TextAlign.Center:
                    offset.X = -(font.MeasureString(text).X / 2);
                    break;
                default:
                    offset = Vector2.Zero;
                    break;
            }
        }

    }
}
