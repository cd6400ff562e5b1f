using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    /// <summary>
    /// The title screen's full-size logo, centred above the PRESS START prompt at y 440.
    /// </summary>
    class GameLogo : Entity
    {
        public GameLogo()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/greentechpluslogo"));
            origin = new Vector2(sprite.Width / 2, sprite.Height / 2);
            position = new Vector2(544, 220);
            depth = 0.5f;
            collidable = false;
        }
    }
}
