/*
 * Shows the grid background texture at depth 1.0, the largest depth any entity here sets.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class LevelBackground : Entity
    {
        public LevelBackground()
        {
            SetSprite(Shark.Content.Load<Texture2D> ("hdimages/backgroundgrid"));
            depth = 1.000f;
        }
    }
}
