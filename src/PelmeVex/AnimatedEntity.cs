/*
 * Draws one frame of a horizontal sprite strip: frame n's source rectangle starts at x = n *
 * spriteWidth on the top row, so with 32-pixel frames animationIndex 3 reads x 96 to 127.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PelmeVex
{
    class AnimatedEntity : Entity
    {
        protected int animationIndex;
        protected int spriteWidth;
        protected int spriteHeight;

        public AnimatedEntity() : base() { }

        public override void Render()
        {
            int spriteX = animationIndex * spriteWidth;
            Shark.SpriteBatch.Draw(sprite, position, 
                new Rectangle(spriteX, 0, spriteWidth, spriteHeight),
                color, rotation, origin, 1.0f, flip, depth);
        }
    }
}
