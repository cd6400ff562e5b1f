/*
 * Runs one level of the game. Init resets the shared static counters, queues the fixed entities,
 * lays out the level's factories, collectors and zones through BuildLevel, and arms a short alarm
 * before input is read. Each Update reads player one's pad: while paused, only Start and Back are
 * watched; otherwise the entities and alarms run, the header waits for A or B, and once started,
 * CheckLevelEnd compares PollutionLevel and PollutionCount. Every exit goes through ChangeScreen,
 * which stops the music, adds the next screen and removes this one. A button counts only on the
 * frame it goes down, by comparison with oldGamePadState.
 */
#region Using declarations
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using PelmeVex;
#endregion

namespace greenTechPlus
{
    /// <summary>
    /// One level: the header waits for A (start) or B (back), then the factories release their
    /// clouds. The level is lost when Global Warming reaches 100 % and won when every cloud is
    /// dealt with below that.
    /// </summary>
    class GameScreen : Screen
    {
        #region Fields
        /// <summary>
        /// Pixels a cloud moves per update; the spinner sets it from the A and B buttons.
        /// </summary>
        public static float MoveSpeed = 1.0f;
        /// <summary>
        /// While true, Update runs no entities or alarms and only watches Start and Back.
        /// </summary>
        public static bool GamePaused = false;
        /// <summary>
        /// The Global Warming %.
        /// </summary>
        public static int PollutionLevel = 0;
        /// <summary>
        /// Clouds not yet collected or burst.
        /// </summary>
        public static int PollutionCount = 0;

        /// <summary>
        /// The songs StartupScreen preloads; a level plays one of them.
        /// </summary>
        string[] songs = { "music/folk", "music/german", "music/horsesong", "music/italiansong",
                           "music/mazurka", "music/neopolitan", "music/newdoll", "music/waltz" };

        /// <summary>
        /// Kept in fields because StartLevel and CheckLevelEnd reach them after Init: the header is
        /// removed and the spinner enabled on start, and the spinner stops moving when the level is
        /// lost.
        /// </summary>
        Spinner spinner;
        PreGameHeader header;
        /// <summary>
        /// Never added as an entity, so it is not updated, and it is drawn only by Draw while
        /// paused.
        /// </summary>
        PauseScreen pauseScreen;
        /// <summary>
        /// Every factory placed by BuildLevel, so that StartLevel can switch them all on together.
        /// </summary>
        List<Factory> factories = new List<Factory>();

        /// <summary>
        /// Until this alarm fires, handleInput stays false and HandleInput is not called.
        /// </summary>
        Alarm handleInputAlarm;
        bool handleInput;
        /// <summary>
        /// The pad state from the previous Update, so a button counts as pressed only on the frame
        /// it goes from up to down.
        /// </summary>
        GamePadState oldGamePadState;
        /// <summary>
        /// started turns true once, on A. levelOver turns true once, on the first win or loss, so
        /// CheckLevelEnd stops running. won picks the screen EndLevel goes to.
        /// </summary>
        bool started;
        bool levelOver;
        bool won;
        #endregion

        public GameScreen()
        {
        }

        public override void Init()
        {
            base.Init();

            // These are static and keep their values from the previous level, so they must be
            // reset before BuildLevel. PollutionCount in particular has to start at zero, because
            // AddFactory adds five for each factory.
            MoveSpeed = 1.0f;
            GamePaused = false;
            PollutionLevel = 0;
            PollutionCount = 0;

            // AddEntity only queues. These join the entity list at the next Update, in this order,
            // which is also the order they are updated and drawn.
            AddEntity(new LevelBackground());
            AddEntity(new GameTopBar());
            AddEntity(new GlobalWarmingText());
            AddEntity(new PollutionText());
            header = new PreGameHeader();
            AddEntity(header);

            // The spinner is queued after everything BuildLevel places, so it comes later in
            // update and draw order.
            BuildLevel(Global.CurrentLevel);

            spinner = new Spinner();
            AddEntity(spinner);

            pauseScreen = new PauseScreen();

            // Input waits, so the A that chose the level does not also start it.
            handleInputAlarm = AddAlarm(30f, ALARMTYPE.NONLOOP, InputEnable);

            // Levels cycle through the eight songs: level 1 plays index 0, level 9 plays index 8 %
            // 8 = 0 again, and level 10 plays index 1.
            Shark.SoundManager.PlayMusic(songs[(Global.CurrentLevel - 1) % songs.Length], true);
        }

        /// <summary>
        /// Unlike Screen's version, this ignores coveredByOtherScreen and otherScreenHasFocus and
        /// runs whenever it is called.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            GamePadState gs = GamePad.GetState(Shark.PlayerOne);

            if (GamePaused)
            {
                // Nothing moves while paused.
                if (gs.Buttons.Start == ButtonState.Pressed && oldGamePadState.Buttons.Start != ButtonState.Pressed)
                {
                    // Start unpauses. base.Update is not called on this frame, so the level
                    // resumes on the next one.
                    GamePaused = false;
                }
                else if (gs.Buttons.Back == ButtonState.Pressed && oldGamePadState.Buttons.Back != ButtonState.Pressed)
                {
                    // Back while paused leaves the level without touching LevelScore.
                    ChangeScreen(new LevelSelectScreen());
                }
            }
            else
            {
                // This ticks the alarms and the active entities, so the input delay, the factories
                // and the EndLevel countdown advance only while unpaused.
                base.Update();

                // Before the start, only HandleInput runs; after it, only CheckLevelEnd runs. Once
                // levelOver is set, neither runs while the EndLevel alarm counts down.
                if (!started)
                {
                    if (handleInput)
                    {
                        HandleInput(gs);
                    }
                }
                else if (!levelOver)
                {
                    CheckLevelEnd();
                }
            }

            // Saved even while paused, so a Start that unpauses is not seen as a new press on the
            // next frame.
            oldGamePadState = gs;
        }

        /// <summary>
        /// The pause text is drawn over the whole level.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (GamePaused)
            {
                pauseScreen.Render();
            }
        }

        private void HandleInput(GamePadState gs)
        {
            // A starts the level and B backs out. If both go down on the same frame, A is taken
            // because it is tested first.
            if (gs.Buttons.A == ButtonState.Pressed && oldGamePadState.Buttons.A != ButtonState.Pressed)
            {
                StartLevel();
            }
            else if (gs.Buttons.B == ButtonState.Pressed && oldGamePadState.Buttons.B != ButtonState.Pressed)
            {
                ChangeScreen(new LevelSelectScreen());
            }
        }

        private void StartLevel()
        {
            started = true;
            // The removal is queued and takes effect at the next Update's ApplyChanges, since this
            // runs after base.Update has already applied its changes.
            RemoveEntity(header);
            AddEntity(new LevelIDText(true));
            spinner.Enable();
            // Screen.Update updates only active entities, so this is what lets the factories be
            // updated.
            foreach (Factory factory in factories)
            {
                factory.Active = true;
            }
        }

        private void CheckLevelEnd()
        {
            // Loss is tested first, so if the last cloud goes on the same frame that
            // PollutionLevel reaches 100, the level is still lost.
            if (PollutionLevel >= 100)
            {
                levelOver = true;
                AddEntity(new GameOverText("GAME OVER"));
                spinner.SetMoveFalse();
                // EndLevel runs once, when this non-looping alarm fires. levelOver stops
                // CheckLevelEnd from arming a second one.
                AddAlarm(3000f, ALARMTYPE.NONLOOP, EndLevel);
            }
            else if (PollutionCount <= 0)
            {
                levelOver = true;
                won = true;
                SoundManager.PlaySound("youwon");
                AddEntity(new GameOverText("COMPLETE " + PollutionLevel.ToString() + "%"));

                // Keeps the lowest % reached; -1 means never completed.
                int best = Global.LevelScore[Global.CurrentLevel - 1];
                // Example: with a stored best of 40, a finish at 25 % stores 25, while a finish at
                // 55 % keeps 40. LevelScore is indexed from zero, so level 1 uses slot 0.
                if (best == -1 || PollutionLevel < best)
                {
                    Global.LevelScore[Global.CurrentLevel - 1] = PollutionLevel;
                }
                AddAlarm(3000f, ALARMTYPE.NONLOOP, EndLevel);
            }
        }

        private void EndLevel()
        {
            // A won trial level shows the purchase prompt, whose B leads to level select.
            if (won && Guide.IsTrialMode)
            {
                ChangeScreen(new SplashScreen());
            }
            else
            {
                ChangeScreen(new LevelSelectScreen());
            }
        }

        private void ChangeScreen(Screen screen)
        {
            // Level select restarts the main theme once the level's song has stopped.
            Shark.SoundManager.StopMusic();
            // The next screen is added before ExitScreen marks this one as exiting and removes it.
            Shark.ScreenManager.AddScreen(screen);
            ExitScreen();
        }

        private void InputEnable()
        {
            handleInput = true;
        }

        #region Levels
        /// <summary>
        /// Places each level's factories (start time in ms, position), cleansing units (amount,
        /// position) and pollution zones (size 0 to 3, position) in the play field, x 80 to 1012
        /// and y 160 to 584. The units of every level take at least the five clouds of each
        /// factory.
        /// </summary>
        private void BuildLevel(int level)
        {
            // Any level number not matched by a case, for example 16, falls to the default layout,
            // which places five factories, more than any numbered case.
            switch (level)
            {
                // Tier 1: open space.
                case 1:
                    AddFactory(1000, 136, 252);
                    AddCollector(3, 328, 252);
                    break;
                case 2:
                    AddFactory(1000, 952, 492);
                    AddCollector(3, 760, 252);
                    break;
                case 3:
                    AddFactory(1000, 136, 540);
                    AddFactory(7000, 952, 540);
                    AddCollector(3, 328, 348);
                    AddCollector(3, 760, 348);
                    break;
                case 4:
                    AddFactory(1000, 136, 204);
                    AddFactory(4000, 952, 204);
                    AddCollector(3, 328, 492);
                    AddCollector(3, 760, 492);
                    break;
                // Tier 2: pollution zones and staggered starts.
                case 5:
                    AddZone(1, 520, 444);
                    AddFactory(1000, 136, 252);
                    AddFactory(5000, 952, 540);
                    AddCollector(3, 328, 492);
                    AddCollector(3, 856, 252);
                    break;
                // Three factories here, so PollutionCount starts at 15. Their start times of 1000,
                // 3000 and 9000 ms stagger when each begins.
                case 6:
                    AddZone(2, 328, 348);
                    AddZone(2, 760, 348);
                    AddFactory(1000, 136, 540);
                    AddFactory(3000, 952, 540);
                    AddFactory(9000, 520, 540);
                    AddCollector(3, 136, 204);
                    AddCollector(3, 952, 204);
                    AddCollector(3, 520, 396);
                    break;
                case 7:
                    AddZone(1, 328, 372);
                    AddZone(0, 760, 204);
                    AddFactory(1000, 136, 204);
                    AddFactory(2000, 136, 540);
                    AddFactory(6000, 952, 396);
                    AddCollector(3, 520, 540);
                    AddCollector(3, 760, 492);
                    AddCollector(3, 952, 204);
                    break;
                case 8:
                    AddZone(2, 712, 372);
                    AddZone(1, 328, 204);
                    AddFactory(1000, 952, 204);
                    AddFactory(3000, 952, 540);
                    AddFactory(5000, 136, 372);
                    AddCollector(3, 328, 540);
                    AddCollector(3, 520, 444);
                    AddCollector(3, 760, 204);
                    break;
                // Tier 3: zones that leave narrow gaps.
                case 9:
                    AddZone(2, 616, 200);
                    AddZone(2, 616, 500);
                    AddFactory(1000, 904, 204);
                    AddFactory(6000, 904, 540);
                    AddCollector(3, 232, 300);
                    AddCollector(3, 232, 444);
                    break;
                case 10:
                    AddZone(3, 328, 396);
                    AddZone(3, 712, 396);
                    AddFactory(1000, 184, 540);
                    AddFactory(4000, 856, 540);
                    AddFactory(9000, 520, 540);
                    AddCollector(3, 184, 204);
                    AddCollector(3, 856, 204);
                    AddCollector(3, 952, 396);
                    break;
                case 11:
                    AddZone(1, 664, 204);
                    AddZone(1, 664, 396);
                    AddZone(1, 664, 584);
                    AddFactory(1000, 952, 252);
                    AddFactory(3000, 952, 540);
                    AddFactory(7000, 952, 396);
                    AddCollector(3, 280, 204);
                    AddCollector(3, 280, 396);
                    AddCollector(3, 280, 540);
                    break;
                case 12:
                    AddZone(1, 328, 252);
                    AddZone(1, 520, 444);
                    AddZone(1, 712, 252);
                    AddFactory(1000, 136, 540);
                    AddFactory(2500, 952, 540);
                    AddFactory(6000, 136, 204);
                    AddCollector(3, 952, 204);
                    AddCollector(3, 328, 540);
                    AddCollector(3, 712, 540);
                    break;
                // Tier 4: more factories, smaller units and tighter gaps.
                case 13:
                    AddZone(2, 328, 372);
                    AddZone(2, 712, 372);
                    AddZone(0, 520, 540);
                    AddFactory(1000, 136, 204);
                    AddFactory(2000, 136, 540);
                    AddFactory(5000, 952, 204);
                    AddFactory(8000, 952, 540);
                    AddCollector(3, 328, 540);
                    AddCollector(3, 712, 540);
                    AddCollector(3, 520, 396);
                    AddCollector(3, 760, 204);
                    break;
                case 14:
                    AddZone(3, 520, 444);
                    AddZone(1, 232, 300);
                    AddZone(1, 808, 300);
                    AddFactory(1000, 136, 540);
                    AddFactory(3000, 952, 540);
                    AddFactory(6000, 136, 204);
                    AddFactory(9000, 952, 204);
                    AddCollector(3, 376, 204);
                    AddCollector(3, 664, 204);
                    AddCollector(2, 136, 396);
                    AddCollector(2, 952, 396);
                    AddCollector(1, 280, 540);
                    AddCollector(1, 760, 540);
                    break;
                case 15:
                    AddZone(1, 424, 204);
                    AddZone(1, 424, 396);
                    AddZone(1, 424, 584);
                    AddZone(1, 712, 300);
                    AddZone(1, 712, 492);
                    AddFactory(1000, 952, 204);
                    AddFactory(2500, 952, 396);
                    AddFactory(5000, 952, 540);
                    AddFactory(8000, 136, 396);
                    AddCollector(3, 184, 204);
                    AddCollector(3, 184, 540);
                    AddCollector(3, 568, 540);
                    AddCollector(3, 568, 396);
                    break;
                default:
                    AddZone(3, 328, 396);
                    AddZone(3, 712, 396);
                    AddFactory(1000, 136, 204);
                    AddFactory(2000, 952, 204);
                    AddFactory(4000, 136, 560);
                    AddFactory(6000, 952, 560);
                    AddFactory(9000, 520, 584);
                    AddCollector(3, 328, 204);
                    AddCollector(3, 712, 204);
                    AddCollector(3, 136, 396);
                    AddCollector(3, 952, 396);
                    AddCollector(3, 520, 396);
                    break;
            }
        }

        /// <summary>
        /// Factories are numbered in the order they are placed, and each adds its five clouds to
        /// PollutionCount.
        /// </summary>
        private void AddFactory(float startTime, float x, float y)
        {
            Factory factory = new Factory();
            // Numbering uses the count before the add, so the first factory is 1. In level 3, the
            // factory at (136, 540) is 1 and the one at (952, 540) is 2.
            factory.Init(startTime, new Vector2(x, y), factories.Count + 1);
            PollutionCount += 5;
            factories.Add(factory);
            // The factory goes both into factories, for StartLevel, and into the entity queue, for
            // updating and drawing.
            AddEntity(factory);
        }

        private void AddCollector(int amount, float x, float y)
        {
            PollutionCollector collector = new PollutionCollector();
            collector.Init(amount, new Vector2(x, y));
            AddEntity(collector);
        }

        /// <summary>
        /// In every case, zones are placed before factories and collectors, so they come earlier in
        /// update and draw order.
        /// </summary>
        private void AddZone(int size, float x, float y)
        {
            HPZone zone = new HPZone();
            zone.Init(size, new Vector2(x, y));
            AddEntity(zone);
        }
        #endregion
    }
}
