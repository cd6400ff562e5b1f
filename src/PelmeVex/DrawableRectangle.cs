/*
 * Fills a rectangle with one color by stretching the blank texture over it. The rectangle, color
 * and depth are fixed when it is built.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PelmeVex
{
    class DrawableRectangle:Entity
    {
        Rectangle dimensions = Rectangle.Empty;
        public DrawableRectangle(Rectangle rectangle, Color color, float depth)
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/blank"));
            
            dimensions = rectangle;
            this.color = color;
            this.depth = depth;
        }
        public override void Render()
        {
            // The texture is stretched to the full dimensions rectangle and tinted by color.
            Shark.SpriteBatch.Draw(sprite, dimensions, null, color);
        }
    }
}
