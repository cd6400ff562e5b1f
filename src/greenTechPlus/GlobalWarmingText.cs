/*
 * A fixed black "Global Warming" label in the pollFont font, placed at 128, 56 with depth 0.011.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    class GlobalWarmingText : Text
    {
        public GlobalWarmingText()
            : base()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/pollFont");
            depth = 0.011f;
            text = "Global Warming";
            position = new Vector2(128, 56);
            color = Color.Black;
        }
    }
}
