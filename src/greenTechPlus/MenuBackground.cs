/*
 * Shows the menu background texture at depth 1.0, the same depth the level background uses.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class MenuBackground : Entity
    {
        public MenuBackground()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/backgroundnogridsafezone"));
            depth = 1.000f;
        }
    }
}
