using System.Reflection;
using Xunit;

namespace greenTechPlus.Tests
{
    /// <summary>
    /// The level select screen's tiers and level boxes, and the menu that Start opens over it.
    /// </summary>
    [Collection("Game")]
    public class LevelSelectTests
    {
        GameHost host;

        public LevelSelectTests(GameHost host)
        {
            this.host = host;
        }

        [Fact]
        public void TheDPadMovesBetweenTiersAndLevelsAndTrialModeKeepsTierTwoShut()
        {
            LevelSelectScreen screen = host.ToLevelSelect();
            Assert.True(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode);
            Assert.Equal("Only Tier 1 available\nin trial mode.", typeof(LevelSelectScreen).GetField("targetStr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen));

            // A enters tier 1; B goes back to the tiers, so down then moves to tier 2.
            host.PressEach(10, GameHost.Button.A, GameHost.Button.B, GameHost.Button.DPadDown, GameHost.Button.A, GameHost.Button.A);
            Assert.Null(host.Screen<GameScreen>());
            Assert.Same(screen, host.Screen<LevelSelectScreen>());

            // Up to tier 1, in, right twice and left once: A opens level 2.
            host.PressEach(10, GameHost.Button.B, GameHost.Button.DPadUp, GameHost.Button.A, GameHost.Button.DPadRight, GameHost.Button.DPadRight, GameHost.Button.DPadLeft);
            host.Press(GameHost.Button.A);
            host.WaitFor<GameScreen>(10);
            Assert.Equal(2, Global.CurrentLevel);
        }

        [Fact]
        public void StartOpensTheMenuWhoseBAndBackEntryReturnToLevelSelect()
        {
            host.ToLevelSelect();
            host.Press(GameHost.Button.Start);
            host.WaitFor<MenuScreen>(10);
            host.Press(GameHost.Button.B);
            Assert.Null(host.Screen<MenuScreen>());

            // Level select takes input again: Start reopens the menu, whose first entry is
            // "Back To Level Select".
            host.Frames(10);
            host.Press(GameHost.Button.Start);
            host.WaitFor<MenuScreen>(10);
            host.Press(GameHost.Button.A);
            Assert.Null(host.Screen<MenuScreen>());
            host.Frames(10);
            host.Press(GameHost.Button.Start);
            host.WaitFor<MenuScreen>(10);

            // "Exit Game" asks the game to exit; the test cancels it, as the other tests share
            // the game.
            bool exiting = false;
            System.EventHandler<Microsoft.Xna.Framework.ExitingEventArgs> cancel = (sender, e) => { exiting = true; e.Cancel = true; };
            host.Game.Exiting += cancel;
            try
            {
                host.PressEach(10, GameHost.Button.DPadRight);
                host.Press(GameHost.Button.A);
                Assert.True(exiting);
            }
            finally
            {
                host.Game.Exiting -= cancel;
            }
        }
    }
}
