/*
 * Builds a screen that layers a monitor overlay with a refresh line and three scanlines on top.
 * The overlay instance is kept in a field, so GetMonitor returns the same object that Init added
 * as an entity.
 */
using PelmeVex;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    class MonitorOverlayScreen : Screen
    {
        MonitorOverlay monitorOverlay = new MonitorOverlay(); 

        public MonitorOverlayScreen()
            : base()
        {

        }

        public override void Init()
        {
            base.Init();
            AddEntity(monitorOverlay);
            AddEntity(new RefreshLine());
            AddEntity(new Scanline());
            AddEntity(new Scanline());
            AddEntity(new Scanline());
        }

        public override void  Update(Microsoft.Xna.Framework.GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Returns the overlay created with this screen, so changes made through it show up on this
        /// screen.
        /// </summary>
        public MonitorOverlay GetMonitor()
        {
            return monitorOverlay;
        }

    }
}
