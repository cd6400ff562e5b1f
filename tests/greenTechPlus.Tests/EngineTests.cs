/*
 * These tests share the one GameHost, which has already booted Game1 on its own thread, written
 * the saves, and pressed Start before any test runs. The first two tests only check what that boot
 * recorded. The rest pass their code to host.Run so that Alarm, Screen and entity code run on the
 * game thread. They set Shark.GameTime and the static GameScreen values by hand, so each time step
 * and speed is known.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using PelmeVex;
using Xunit;

namespace greenTechPlus.Tests
{
    /// <summary>
    /// The start, the save data it loads, and the engine rules the game rests on.
    /// </summary>
    [Collection("Game")]
    public class EngineTests
    {
        /// <summary>
        /// Injected by xUnit through the "Game" collection, so other test classes in that
        /// collection get this same game and its static state.
        /// </summary>
        GameHost host;

        public EngineTests(GameHost host)
        {
            this.host = host;
        }

        [Fact]
        public void StartupShowsTheTitleAndStartOpensLevelSelect()
        {
            // GameHost.Boot sets these three flags: the title is up within 900 frames with the
            // startup screen gone, the main theme is playing 8 frames later, and the level select
            // has replaced the title after Start.
            Assert.True(host.TitleAfterStartup);
            Assert.True(host.TitlePlaysTheMainTheme);
            Assert.True(host.LevelSelectAfterStart);
        }

        [Fact]
        public void TitleScreenLoadsTheSavedOptionsAndScores()
        {
            // SavedOptions and SavedScores were written to the save folder before Boot, and Loaded
            // and LoadedScores were read back from SoundManager and Global after the title screen
            // left.
            Assert.Equal(GameHost.SavedOptions, host.Loaded);
            Assert.Equal(GameHost.SavedScores, host.LoadedScores);
        }

        [Fact]
        public void LoopAlarmsFireRepeatedlyAndNonLoopAlarmsOnce()
        {
            // Run rethrows any exception from the game thread wrapped in a new one, so a failed
            // assertion inside still fails the test.
            host.Run(() =>
            {
                int loops = 0, once = 0;
                Alarm loop = new Alarm(30, ALARMTYPE.LOOP, () => loops++);
                Alarm nonLoop = new Alarm(30, ALARMTYPE.NONLOOP, () => once++);
                // Each Alarm.Update counts one 10 ms step, so ten updates cover 100 ms.
                Shark.GameTime = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(10));
                for (int i = 0; i < 10; i++)
                {
                    loop.Update();
                    nonLoop.Update();
                }
                // 30 ms counts up over three updates and fires on the fourth.
                Assert.Equal(2, loops);
                // The looping alarm is expected to fire on updates 4 and 8, and the non-looping
                // one only on update 4.
                Assert.Equal(1, once);
            });
        }

        /// <summary>
        /// Adds a child and removes itself during its own update, then checks that neither change
        /// is visible until the screen's pass has ended.
        /// </summary>
        class Spawner : Entity
        {
            public Screen Screen;
            public Entity Child = new Entity();
            public int Updates;

            public override void Update()
            {
                Updates++;
                Screen.AddEntity(Child);
                Screen.RemoveEntity(this);
                Assert.Contains(this, Screen.Entities());
                Assert.DoesNotContain(Child, Screen.Entities());
            }
        }

        [Fact]
        public void ScreenAppliesAddsAndRemovalsAfterThePass()
        {
            host.Run(() =>
            {
                Screen screen = new Screen();
                Spawner spawner = new Spawner { Screen = screen };
                Entity idle = new Entity { Active = false };
                screen.AddEntity(spawner);
                screen.AddEntity(idle);

                screen.Update();

                Assert.Equal(1, spawner.Updates);
                // The survivors keep their order, and the child is appended at the end.
                Assert.Equal(new Entity[] { idle, spawner.Child }, screen.Entities());
            });
        }

        /// <summary>
        /// Runs entity updates in a bare screen standing in as the active one.
        /// </summary>
        void InScreen(Action<Screen> test)
        {
            host.Run(() =>
            {
                // Restoring the previous screen in finally keeps the bare screen from leaking into
                // later tests, even when an assertion throws.
                Screen previous = Shark.ActiveScreen;
                Shark.ActiveScreen = new Screen();
                Shark.GameTime = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
                try
                {
                    test(Shark.ActiveScreen);
                }
                finally
                {
                    Shark.ActiveScreen = previous;
                }
            });
        }

        [Fact]
        public void CloudMovesTowardTheSpinner()
        {
            InScreen(screen =>
            {
                Pollution cloud = new Pollution();
                cloud.position = new Vector2(100, 100);
                Spinner.Pos = new Vector2(400, 500);
                GameScreen.MoveSpeed = 2;
                for (int i = 0; i < 10; i++)
                    cloud.Update();
                // 20 pixels along (300, 400) / 500.
                Assert.Equal(112f, cloud.position.X, 2);
                Assert.Equal(116f, cloud.position.Y, 2);
            });
        }

        [Fact]
        public void CollisionsNeedOverlappingPixels()
        {
            InScreen(screen =>
            {
                // Speed 0 keeps the clouds where they were placed. Level 0 gives a known base for
                // the 20 asserted later.
                GameScreen.MoveSpeed = 0;
                GameScreen.PollutionLevel = 0;
                PollutionCollector collector = new PollutionCollector();
                collector.Init(3, new Vector2(200, 200));
                // Its box overlaps the unit's corner, but the round cloud's pixels do not.
                Pollution corner = new Pollution { position = new Vector2(233, 233) };
                Pollution inside = new Pollution { position = new Vector2(215, 200) };
                screen.AddEntity(collector);
                screen.AddEntity(corner);
                // Two passes: the first only brings the newly added entities into the list after
                // it ends, and the second tests them for collisions.
                screen.Update();
                screen.Update();
                Assert.Contains(corner, screen.Entities());

                screen.AddEntity(inside);
                screen.Update();
                screen.Update();
                Assert.DoesNotContain(inside, screen.Entities());
                Assert.Contains(corner, screen.Entities());

                // The storm turns, so clouds meet it through the rotated pixel test.
                Spinner spinner = new Spinner { position = new Vector2(600, 400) };
                for (int i = 0; i < 25; i++)
                    spinner.Update();
                GameScreen.MoveSpeed = 0;
                // Up and left of it the boxes overlap while the round pixels stay apart.
                Pollution near = new Pollution { position = new Vector2(560, 352) };
                Pollution touching = new Pollution { position = new Vector2(600, 420) };
                screen.AddEntity(spinner);
                screen.AddEntity(near);
                screen.AddEntity(touching);
                screen.Update();
                screen.Update();
                Assert.Contains(near, screen.Entities());
                Assert.DoesNotContain(touching, screen.Entities());
                // Only the touching cloud hit the storm, which raises the level from 0 to 20.
                Assert.Equal(20, GameScreen.PollutionLevel);

                // A probe away from the cloud is tested there, pixels included, whether plain
                // (the zone) or rotated (the storm).
                HPZone zone = new HPZone();
                zone.Init(0, new Vector2(300, 500));
                Pollution far = new Pollution { position = new Vector2(300, 300) };
                screen.AddEntity(zone);
                screen.AddEntity(far);
                screen.Update();
                // Probes at the given point, not at the cloud's own (300, 300). Assert.Same
                // expects the exact zone and storm objects, not equal ones.
                Assert.Same(zone, far.Collide("HPzone", 284, 484));
                Assert.Same(spinner, far.Collide("spinner", 584, 404));
            });
        }
    }
}
