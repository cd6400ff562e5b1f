/*
 * Shows a logo sprite centred on the screen and drawn at 80% opacity. All its values are set once
 * in the constructor, and it adds no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using PelmeVex;
using Microsoft.Xna.Framework.Media;

namespace greenTechPlus
{
    class SynevanLogo : Entity
    {
        public SynevanLogo()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/optumlogo"));

            position = new Vector2(Shark.GraphicsDevice.Viewport.Width / 2, Shark.GraphicsDevice.Viewport.Height / 2);
            // The origin is the sprite's middle, so the image's centre lands on the viewport
            // centre computed with integer division.
            origin = new Vector2(sprite.Width / 2, sprite.Height / 2);
            depth = 0.2f;
            color = Color.White * 0.8f;
        }
    }
}
