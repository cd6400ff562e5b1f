using System.Linq;
using PelmeVex;
using Xunit;

namespace greenTechPlus.Tests
{
    /// <summary>
    /// The tutorial tier of the level select screen.
    /// </summary>
    [Collection("Game")]
    public class TutorialTests
    {
        GameHost host;

        public TutorialTests(GameHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Up to the tutorial tier, A on it, right to the box, then A opens it.
        /// </summary>
        void OpenTutorial(int box)
        {
            host.ToLevelSelect();
            host.PressEach(10, GameHost.Button.DPadUp);
            host.Press(GameHost.Button.A);
            host.PressEach(10, Enumerable.Repeat(GameHost.Button.DPadRight, box).ToArray());
            host.Press(GameHost.Button.A);
        }

        void TurnPages(int count)
        {
            host.PressEach(4, Enumerable.Repeat(GameHost.Button.A, count).ToArray());
        }

        [Fact]
        public void TutorialsLeadFromT1ThroughT2IntoT3AndLevelOne()
        {
            OpenTutorial(0);
            host.WaitFor<TutorialScreen1>(10);
            TurnPages(4);

            // T2's storm leads its clouds into the unit, which takes all five and goes.
            TutorialScreen2 t2 = host.WaitFor<TutorialScreen2>(10);
            int warming = GameScreen.PollutionLevel;
            Assert.True(host.Run(() => t2.Entities().OfType<Pollution>().Count()) == 5);
            Assert.True(host.FramesUntil(() => !t2.Entities().OfType<PollutionCollector>().Any(), 600));
            Assert.False(host.Run(() => t2.Entities().OfType<Pollution>().Any()));
            Assert.Equal(warming, GameScreen.PollutionLevel);

            TurnPages(4);
            host.WaitFor<TutorialScreen3>(10);
            TurnPages(3);
            host.WaitFor<GameScreen>(10);
            Assert.Equal(1, Global.CurrentLevel);
        }

        [Fact]
        public void BLeavesATutorialForLevelSelect()
        {
            OpenTutorial(1);
            host.WaitFor<TutorialScreen2>(10);
            host.Press(GameHost.Button.B);
            host.WaitFor<LevelSelectScreen>(10);
            Assert.Null(host.Screen<TutorialScreen2>());
        }
    }
}
