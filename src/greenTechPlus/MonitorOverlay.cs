/*
 * Draws a tinted overlay texture over the scene. The texture is one of seven, chosen by
 * Global.CurrentMonitor, and the tint comes from Global.CurrentMonitorColor. All seven textures
 * load in the constructor, so Reload can switch textures without loading anything.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class MonitorOverlay : Entity
    {
        Texture2D[] monitorTextures = new Texture2D[7];
        string[] monitorStrings = { "hdimages/monitoroverlay", "hdimages/dirtymonitor", "hdimages/monitorScanlines", "hdimages/monitorDistorted", "hdimages/SZcleanmonitor", "hdimages/monitorFrosted", "hdimages/monitorStar" };
        BlendState additiveState = new BlendState();
        public MonitorOverlay()
        {
            for (int i = 0; i < 7; i++)
            {
                monitorTextures[i] = Shark.Content.Load<Texture2D>(monitorStrings[i]);
            }
            SetSprite(monitorTextures[Global.CurrentMonitor]);
            color = Global.MonitorColors[Global.CurrentMonitorColor];
            depth = 0.010f;
            // The blend gives source times destination alpha plus destination times source color,
            // so the overlay scales the scene beneath it as well as adding to it.
            additiveState.ColorSourceBlend = Blend.DestinationAlpha;
            additiveState.ColorDestinationBlend = Blend.SourceColor;
        }
      
        public override void Render()
        {
            Shark.SpriteBatch.End();
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            // In Immediate mode Begin applies its state at once and each draw goes out
            // immediately. This device blend state therefore replaces the alpha blend for the draw
            // that follows.
            Shark.GraphicsDevice.BlendState = additiveState;
            
            
            Shark.SpriteBatch.Draw(sprite, position, null, color, rotation, origin, 1, flip, depth);
            Shark.SpriteBatch.End();
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
        }
        /// <summary>
        /// Only the texture is re-read. The tint keeps the value taken in the constructor.
        /// </summary>
        public void Reload()
        {
            SetSprite(monitorTextures[Global.CurrentMonitor]);
        }
        
    }
}
