/*
 * Draws the top bar sprite with additive blending, so its colors add to whatever lies beneath it.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
namespace greenTechPlus
{
    class GameTopBar : Entity
    {
        public GameTopBar()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/topBar"));
            depth = 0.012f;
        }
        public override void Render()
        {
            // The open batch is ended and restarted in Immediate additive mode for this one draw.
            // It is then reopened in Immediate alpha-blend mode, whatever mode the caller had
            // begun with.
            Shark.SpriteBatch.End();
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive);
            Shark.SpriteBatch.Draw(sprite, position, null, color, rotation, origin, 1, flip, depth);
            Shark.SpriteBatch.End();
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
        }
    }
}
