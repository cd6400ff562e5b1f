/*
 * Shows the menu background entity as a screen of its own.
 */
namespace greenTechPlus
{
    class MenuBackgroundScreen : PelmeVex.Screen
    {
        public override void Init()
        {
            base.Init();
            AddEntity(new MenuBackground());
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Tells the base update it is uncovered, whatever screens lie above it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }
    }
}
