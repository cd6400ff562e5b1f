/*
 * Collidable zone of type "HPzone" whose sprite, and with it the collision box, comes from a size
 * code given to Init. Init must run before Render, because Render draws sprite.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    class HPZone : Entity
    {
        #region Methos
        public HPZone()
        {
            SetCollisionType("HPzone");

            depth = 0.51f;
        }

        public void Init(int size, Vector2 position)
        {
            this.position = position;
            // Codes 0 to 2 pick the three smaller sprites; any other value, negative included,
            // gets the largest.
            switch (size)
            {
                case 0: SetSprite(Shark.Content.Load<Texture2D>("hdimages/smallP"));
                    break;
                case 1: SetSprite(Shark.Content.Load<Texture2D>("hdimages/smallmediumP"));
                    break;
                case 2: SetSprite(Shark.Content.Load<Texture2D>("hdimages/mediumP"));
                    break;
                default: SetSprite(Shark.Content.Load<Texture2D>("hdimages/largeP"));
                    break;
            }

            origin = new Vector2(sprite.Width*0.5f, sprite.Height * 0.5f);
            SetCollisionRectangle(new Rectangle(0, 0, sprite.Width, sprite.Height));
        }
        #endregion
    }
}
