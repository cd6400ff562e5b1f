using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PelmeVex
{
    /// <summary>
    /// Holds the title-safe area of the display, the part of a TV screen that is always visible.
    /// </summary>
    public class SafeArea
    {
        private Rectangle area;

        public void LoadGraphicsContent(GraphicsDevice graphicsDevice)
        {
            area = graphicsDevice.Viewport.TitleSafeArea;
        }
    }
}
