using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using greenTechPlus;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using PelmeVex;
using Xunit;

namespace greenTechPlus.Tests
{
    /// <summary>
    /// Runs the one Game1 of the test process on a thread of its own, as Program starts it, and
    /// drives it with an SDL virtual controller. Saves go to a temporary folder.
    /// </summary>
    public sealed class GameHost : IDisposable
    {
        public enum Button { A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14 }

        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor_id, product_id, padding;
            public uint button_mask, axis_mask;
            public IntPtr name, userdata, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect;
        }

        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtualEx(ref VirtualJoystickDesc desc);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte down);

        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly Thread thread;
        IntPtr pad;
        Action pumpEvents;

        public Game1 Game { get; private set; }
        public string SaveFolder { get; private set; }

        public GameHost()
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "greenTechPlus-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.Start();
            Run(() =>
            {
                Game = new Game1();
                Game.RunOneFrame();
                VirtualJoystickDesc desc = new VirtualJoystickDesc { version = 1, type = 1, naxes = 6, nbuttons = 15 };
                pad = SDL_JoystickOpen(SDL_JoystickAttachVirtualEx(ref desc));
            });
            Frames(2);
            Run(() =>
            {
                EasyStorage.SaveDevice device = new EasyStorage.SaveDevice(Game);
                device.PromptForDevice();
                device.Update(null);
                device.SaveAsync("greenTechPlus", "optiondata.sav", stream => new XmlSerializer(typeof(TitleScreen.OptionsData)).Serialize(stream, SavedOptions)).Wait();
                device.SaveAsync("greenTechPlus", "levelsave.sav", stream => new XmlSerializer(typeof(int[])).Serialize(stream, SavedScores)).Wait();
            });
            Boot();
        }

        /// <summary>
        /// What the save device holds before the title screen loads it.
        /// </summary>
        public static readonly TitleScreen.OptionsData SavedOptions = new TitleScreen.OptionsData
        {
            soundEffectsOn = false, musicOn = false, monitor = 2, monitorColor = 3, moveType = 1
        };
        public static readonly int[] SavedScores = { -1, -1, 40, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

        /// <summary>
        /// Runs an action on the game's thread and waits for it.
        /// </summary>
        public void Run(Action action)
        {
            if (Thread.CurrentThread == thread)
            {
                action();
                return;
            }
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
                done.Wait();
            }
            if (error != null)
                throw new Exception("on the game thread", error);
        }

        public T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// One turn of MonoGame's own run loop: its SDL events (the controller arriving among
        /// them), then a frame.
        /// </summary>
        void Frame()
        {
            if (pumpEvents == null)
            {
                object platform = typeof(Microsoft.Xna.Framework.Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
                MethodInfo runLoop = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
                pumpEvents = () => runLoop.Invoke(platform, null);
            }
            pumpEvents();
            Game.RunOneFrame();
        }

        public void Frames(int count)
        {
            Run(() => { for (int i = 0; i < count; i++) Frame(); });
        }

        /// <summary>
        /// Steps frames until the condition holds, at most the given number.
        /// </summary>
        public bool FramesUntil(Func<bool> condition, int most)
        {
            return Run(() =>
            {
                for (int i = 0; i < most && !condition(); i++) Frame();
                return condition();
            });
        }

        /// <summary>
        /// Reads a save file as the game wrote it; false while it is missing or half written.
        /// </summary>
        public bool TryReadSave<T>(string fileName, out T value)
        {
            value = default(T);
            try
            {
                using (FileStream stream = File.OpenRead(Path.Combine(SaveFolder, "greenTechPlus", fileName)))
                    value = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Hold(Button button, bool down)
        {
            Run(() => SDL_JoystickSetVirtualButton(pad, (int)button, (byte)(down ? 1 : 0)));
            Frames(2);
        }

        public void Press(Button button)
        {
            Hold(button, true);
            Hold(button, false);
        }

        /// <summary>
        /// Presses the buttons in turn, stepping that many frames after each, past the input
        /// delay that a move starts on most screens.
        /// </summary>
        public void PressEach(int frames, params Button[] buttons)
        {
            foreach (Button button in buttons)
            {
                Press(button);
                Frames(frames);
            }
        }

        public T Screen<T>() where T : PelmeVex.Screen
        {
            return Run(() => Shark.ScreenManager.GetScreens().OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Steps until a screen of that type is up, then past its short input lock.
        /// </summary>
        public T WaitFor<T>(int most) where T : PelmeVex.Screen
        {
            Assert.True(FramesUntil(() => Screen<T>() != null, most), typeof(T).Name + " did not open");
            Frames(8);
            return Screen<T>();
        }

        public bool TitleAfterStartup { get; private set; }
        public bool TitlePlaysTheMainTheme { get; private set; }
        public bool LevelSelectAfterStart { get; private set; }

        /// <summary>
        /// The options and scores in force once the title screen has gone.
        /// </summary>
        public TitleScreen.OptionsData Loaded { get; private set; }
        public int[] LoadedScores { get; private set; }

        /// <summary>
        /// Starts the game as a player does, before any test: the startup logos, then Start on
        /// the title screen.
        /// </summary>
        void Boot()
        {
            TitleAfterStartup = FramesUntil(() => Screen<TitleScreen>() != null, 900) && Screen<StartupScreen>() == null;
            Frames(8);
            TitlePlaysTheMainTheme = IsPlaying("music/mainTheme");
            Press(Button.Start);
            Frames(4);
            Run(() =>
            {
                Loaded = new TitleScreen.OptionsData
                {
                    soundEffectsOn = Shark.SoundManager.SoundEffectsOn, musicOn = Shark.SoundManager.MusicOn,
                    monitor = Global.CurrentMonitor, monitorColor = Global.CurrentMonitorColor, moveType = Global.MoveType
                };
                LoadedScores = (int[])Global.LevelScore.Clone();
            });
            LevelSelectAfterStart = Screen<LevelSelectScreen>() != null && Screen<TitleScreen>() == null;
        }

        /// <summary>
        /// A fresh level select screen over the menu background, any unlock dialog closed.
        /// </summary>
        internal LevelSelectScreen ToLevelSelect()
        {
            Run(() =>
            {
                foreach (PelmeVex.Screen screen in Shark.ScreenManager.GetScreens())
                {
                    if (!(screen is MonitorOverlayScreen) && !(screen is MenuBackgroundScreen))
                        Shark.ScreenManager.RemoveScreen(screen);
                }
                Shark.ScreenManager.AddScreen(new LevelSelectScreen());
            });
            Frames(8);
            while (Run(() => UnlockManager.DialogShown()))
                Press(Button.A);
            return Screen<LevelSelectScreen>();
        }

        /// <summary>
        /// Whether that song is the one MediaPlayer is playing.
        /// </summary>
        public bool IsPlaying(string song)
        {
            return Run(() => MediaPlayer.State == MediaState.Playing && MediaPlayer.Queue.ActiveSong == Shark.Content.Load<Song>(song));
        }

        /// <summary>
        /// Sets the level scores and forgets every unlock and ending seen, as a new player's
        /// progress; the returned action puts back the progress, unlocks and monitor there were.
        /// </summary>
        internal static Action NewProgress(params int[] scores)
        {
            FieldInfo[] fields = typeof(UnlockManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(field => field.FieldType == typeof(bool) || field.FieldType == typeof(int) || field.FieldType == typeof(bool[])).ToArray();
            object[] unlocks = fields.Select(field => field.GetValue(null) is bool[] flags ? flags.Clone() : field.GetValue(null)).ToArray();
            int[] levelScore = (int[])Global.LevelScore.Clone();
            int monitor = Global.CurrentMonitor, monitorColor = Global.CurrentMonitorColor;

            foreach (FieldInfo field in fields)
                field.SetValue(null, field.GetValue(null) is bool[] flags ? new bool[flags.Length] : Activator.CreateInstance(field.FieldType));
            scores.CopyTo(Global.LevelScore, 0);
            return () =>
            {
                for (int i = 0; i < fields.Length; i++)
                    fields[i].SetValue(null, unlocks[i]);
                levelScore.CopyTo(Global.LevelScore, 0);
                Global.CurrentMonitor = monitor;
                Global.CurrentMonitorColor = monitorColor;
            };
        }

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameHost>
    {
    }
}
