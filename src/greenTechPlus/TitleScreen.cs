/*
 * Runs the title screen. It adds the logo and start text, plays the main theme, and waits for any
 * of four gamepads to press Start or A. The pad that presses becomes player one. With no signed-in
 * gamer the sign-in guide opens; with one, a storage device is requested, and the DeviceSelected
 * handler then loads options and level scores and moves on to level select. When saving or loading
 * is not possible it goes straight to level select. Update does nothing while the guide is
 * visible, and input is ignored until a startup alarm fires or once data has loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using PelmeVex;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using System.IO;
using EasyStorage;

namespace greenTechPlus
{
    public class TitleScreen : Screen
    {
        /// <summary>
        /// Read back through XmlSerializer, whose element names come from these member names;
        /// renaming a field leaves that value at its default when an existing save is loaded.
        /// </summary>
        public struct OptionsData
        {
            public Boolean soundEffectsOn;
            public Boolean musicOn;
            public int monitor;
            public int monitorColor;
            public int moveType;
        }
        private Alarm handleInputAlarm;
        private Boolean handleInput;
        /// <summary>
        /// Set at the end of LoadData whether loading worked or not; it then blocks further input
        /// and any second load.
        /// </summary>
        private Boolean dataLoaded;

        public TitleScreen()
        {
        }

        public override void Init()
        {
            base.Init();
            AddEntity(new GameLogo());
            AddEntity(new StartText());

            // Input is ignored until this 30-unit alarm fires after Init.
            handleInputAlarm = AddAlarm(30f, ALARMTYPE.NONLOOP, InputEnable);

            Shark.SoundManager.PlayMusic("music/mainTheme", true);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!Guide.IsVisible)
            {
                base.Update();
                if (!dataLoaded && handleInput)
                {
                    HandleInput();
                }
            }
        }

        private void HandleInput()
        {

            // Checks pads One to Four in order; the first pad found pressing wins, and the method
            // returns right after handling it.
            for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
            {
                if (GamePad.GetState(index).Buttons.Start == ButtonState.Pressed || GamePad.GetState(index).Buttons.A == ButtonState.Pressed)
                {
                    Shark.PlayerOne = index;
                    // A pad with no signed-in gamer opens sign-in; Update skips everything while
                    // the guide is visible, and a later press tries again.
                    if (Gamer.SignedInGamers[index] == null)
                    {
                        Guide.ShowSignIn(1, true);
                    }
                    else if (Shark.GetStorageDevice == null)
                    {
                        // When storage can't be used, level select opens without loading any saved
                        // data.
                        if (!Shark.CanSaveOrLoad())
                        {
                            Shark.ScreenManager.AddScreen(new LevelSelectScreen());
                            ExitScreen();
                            return;
                        }
                        Shark.StorageDevice(Shark.PlayerOne);
                        // The handler removes itself on its first call, so a single subscription
                        // is used per request.
                        Shark.GameStorage.DeviceSelected += new EventHandler<EventArgs>(GameStorage_DeviceSelected);
                    }
                    // When a storage device is already set, a press does nothing beyond setting
                    // player one.
                    return;
                }
            }
        }

        void GameStorage_DeviceSelected(object sender, EventArgs e)
        {
            // Each call drops one handler, so the storage keeps no hold on this screen once it exits.
            Shark.GameStorage.DeviceSelected -= GameStorage_DeviceSelected;
            // Prevents a second load and a duplicate level select screen if the event is raised
            // again.
            if (!dataLoaded)
            {
                LoadData();
                Shark.ScreenManager.AddScreen(new LevelSelectScreen());
                ExitScreen();
            }
        }

        private void InputEnable()
        {
            this.handleInput = true;
        }

        private void LoadData()
        {
            try
            {
                // Loads only when a device is set and ready; otherwise the current settings and
                // scores stay as they are.
                if (null != Shark.GetStorageDevice && Shark.GameStorage.IsReady)
                {
                    // Check to see whether the save exists
                    if (Shark.GameStorage.FileExists("greenTechPlus", "optiondata.sav"))
                    {
                    // Copies the saved sound, music, monitor, monitor colour and move settings
                    // into the shared sound manager and globals.
                    Shark.GameStorage.Load("greenTechPlus", "optiondata.sav", delegate(Stream stream)
                        {
                            // Make a nice XML Serializer to read our data
                            XmlSerializer serializer = new XmlSerializer(typeof(OptionsData));

                            OptionsData cd = (OptionsData)serializer.Deserialize(stream);

                            Shark.SoundManager.SoundEffectsOn = cd.soundEffectsOn;
                            Shark.SoundManager.MusicOn = cd.musicOn;
                            Global.CurrentMonitorColor = cd.monitorColor;
                            Global.CurrentMonitor = cd.monitor;
                            Global.MoveType = cd.moveType;
                        });
                    }

                    // Check to see whether the save exists
                    if (Shark.GameStorage.FileExists("greenTechPlus", "levelsave.sav"))
                    {
                    Shark.GameStorage.Load("greenTechPlus", "levelsave.sav", delegate(Stream stream)
                        {
                            // Make a nice XML Serializer to read our data
                            XmlSerializer serializer = new XmlSerializer(typeof(int[]));

                            int[] cd = (int[])serializer.Deserialize(stream);

                            for (int i = 0; i < 16; i++)
                            {
                                Global.LevelScore[i] = cd[i];
                            }
                        });
                    }
                }
            }
            catch
            {
            }
            // Reached even after a failure, because the empty catch swallows it; since dataLoaded
            // is now true, loading is never tried again.
            dataLoaded = true;
        }
    }
}
