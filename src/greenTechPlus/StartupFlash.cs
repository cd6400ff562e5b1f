using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    /// <summary>
    /// The white flash of the screen switching on; it fades out and removes itself in under a
    /// second.
    /// </summary>
    class StartupFlash : Entity
    {
        float alpha = 1.0f;

        public StartupFlash()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/blank"));
            depth = 0.0f;
            collidable = false;
        }

        public override void Update()
        {
            base.Update();

            // Drops 0.02 per update, about 50 updates in all.
            if (alpha > 0)
            {
                alpha -= 0.02f;
            }
            else
            {
                Shark.ActiveScreen.RemoveEntity(this);
            }
            color = Color.White * alpha;
        }

        public override void Render()
        {
            Shark.SpriteBatch.Draw(sprite, Shark.GraphicsDevice.Viewport.Bounds, null, color, 0f,
                Vector2.Zero, SpriteEffects.None, depth);
        }
    }
}
