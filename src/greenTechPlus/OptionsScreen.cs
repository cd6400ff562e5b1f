/*
 * Runs the options menu: six option boxes in a row with one highlighted, a label strip naming it,
 * and a value text that appears when a box is opened. Each Update polls player one's gamepad and,
 * while input is enabled, HandleInput moves the highlight, opens or closes a box with A and B, or
 * steps the open box's value with left and right. UpdateOptions writes each change straight into
 * the sound manager, Global settings or the monitor overlay, and ShowOptions then reads those live
 * values back into the text. X saves the settings through SaveData and returns to the level select
 * screen. After each action, input pauses until an alarm calls InputEnable.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PelmeVex;
using Microsoft.Xna.Framework;
using EasyStorage;
using System.IO;
using System.Xml.Serialization;

namespace greenTechPlus
{
    public class OptionsScreen : Screen
    {
        /// <summary>
        /// Snapshot of the settings that SaveData serializes to XML. monitor, monitorColor and
        /// moveType hold the same integer codes as Global.CurrentMonitor,
        /// Global.CurrentMonitorColor and Global.MoveType.
        /// </summary>
        public struct OptionsData
        {
            //Sound Effects
            public bool soundEffectsOn;

            //Music
            public bool musicOn;

            //Monitors (InGame)
            public int monitor;
            public int monitorColor;
            public int moveType;
        }

        /// <summary>
        /// Credit pages shown one at a time while the credits box is open. currentCreditString
        /// indexes this array, and UpdateOptions wraps that index over its three entries.
        /// </summary>
        private string[] creditStrings = new string[]
        {
            "Xbox 360 version by:\nSam Porter",
            "Originally created by:\nAlex Rivera",
            "Music licenced from:\nPartners In Rhyme"
        };
 
        private OptionsBox[] optionsBox;
        OptionsText optionsText, selectedOptionText;
        MonitorOverlay monitorOverlay;
        /// <summary>
        /// True while the highlighted box is open. It decides whether left and right move between
        /// boxes or change that box's value.
        /// </summary>
        bool boxSelected = false;
        /// <summary>
        /// activeBox is the highlighted box, 0 to 5. It uses the same order as boxTex and the cases
        /// of UpdateSelectedOptionString and ShowOptions.
        /// </summary>
        int activeBox = 0,
            monitorsUnlocked,
            currentCreditString = 0;
        /// <summary>
        /// A silver band 60 high sits behind a black band 56 high that is offset by 2, leaving a
        /// silver edge of 2 above and below the label strip. They are not added as entities, so
        /// only Draw renders them.
        /// </summary>
        PelmeVex.DrawableRectangle boxRect, 
            boxBackRect;

        public OptionsScreen()
            : base()
        {

        }

        public override void Init()
        {
            base.Init();

            // Kept so that monitor and colour changes reach the overlay at once.
            monitorOverlay = Shark.GetMonitorOverlay();

            MenuLevelBox levelBox = new MenuLevelBox();
            levelBox.BoxSelected = false;
            AddEntity(levelBox);

            // Of the two menu boxes, only the options one is marked selected.
            MenuOptionsBox menuOptions = new MenuOptionsBox();
            menuOptions.BoxSelected = true;
            AddEntity(menuOptions);

            // The value text stays hidden until A opens a box.
            optionsText = new OptionsText();
            optionsText.Visible = false;
            AddEntity(optionsText);

            // Label naming the highlighted box. It starts as "Music" to match activeBox 0, and
            // UpdateBoxes keeps it in step afterwards.
            selectedOptionText = new OptionsText();
            selectedOptionText.position = new Vector2(544, 180);
            selectedOptionText.ChangeText("Music");
            AddEntity(selectedOptionText);

            // handleInput starts false, so nothing is read from the pad until this alarm calls
            // InputEnable.
            handleInputAlarm = AddAlarm(30, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);

            string[] boxTex = {
                                "hdimages/musicOptionsBox",
                                "hdimages/soundOptionsBox",
                                "hdimages/controlOptionsBox",
                                "hdimages/monitorOptionsBox",
                                "hdimages/colorOptionsBox",
                                "hdimages/creditsOptionBox",
                            };
            // Boxes are spaced 146 apart from x 125, all at y 270: box 0 sits at 125 and box 5 at
            // 855. Index n also picks boxTex[n].
            optionsBox = new OptionsBox[6];
            for (int n = 0; n < 6; n++)
            {
                optionsBox[n] = new OptionsBox(new Vector2(125 + n * 146, 270), 
                    Shark.Content.Load<Texture2D>(boxTex[n]));
                AddEntity(optionsBox[n]);
            }
            
            // Highlights box 0 and sets the label before the first Draw.
            UpdateBoxes();
    
            monitorsUnlocked = UnlockManager.GetMonitorsUnlocked();

            boxRect = new PelmeVex.DrawableRectangle(new Rectangle(0, 178, 
                1088, 56), Color.Black, 0.011f);
            boxBackRect = new PelmeVex.DrawableRectangle(new Rectangle(0, 176, 
                1088, 60), Color.Silver, 0.011f);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The pad state is read every frame and stored in oldGamePadState even while input is
            // off. As a result, X, A and B are compared with the previous frame, and a button held
            // through a pause does not count as a new press when input returns.
            GamePadState gamePadState = GamePad.GetState(Shark.PlayerOne);
            
            base.Update();

            if (handleInput)
            {
                HandleInput(gamePadState);
            }

            oldGamePadState = gamePadState;
        }

        public override void Draw(GameTime gameTime)
        {
            // Both bands are drawn before base.Draw renders the screen's entities.
            boxBackRect.Render();
            boxRect.Render();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Each branch is an independent check, so one call can act on several inputs. X, A and B
        /// act only on the frame they change from released to pressed. Left and right act whenever
        /// held, but each turns input off and arms a 180 alarm, so a held stick or D-pad repeats at
        /// that rate. The stick needs more than 0.2 of deflection.
        /// </summary>
        private void HandleInput(GamePadState gs)
        {
            if ((gs.Buttons.X == ButtonState.Pressed))
            {
                // Saves before leaving so the choices made here are written, then swaps this
                // screen for level select.
                if (oldGamePadState.Buttons.X != ButtonState.Pressed)
                {
                    //update options file
                    SaveData();

                    Shark.ScreenManager.AddScreen(new LevelSelectScreen());
                    ExitScreen();
                    SoundManager.PlaySound("menuBack");
                    // If music has been switched off, it is stopped as the screen is left.
                    if (!Shark.SoundManager.MusicOn)
                        Shark.SoundManager.StopMusic();
                }
            }

            if ((gs.Buttons.A == ButtonState.Pressed))
            {
                if (oldGamePadState.Buttons.A != ButtonState.Pressed)
                {
                    // A only opens a box; pressing it again while a box is open does nothing.
                    if (!boxSelected)
                    {
                        optionsBox[activeBox].BoxActive = true;
                        boxSelected = true;
                        handleInput = false;
                        handleInputAlarm = AddAlarm(180, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                        optionsText.Visible = true;
                        // Fills the value text for the box that was just opened.
                        ShowOptions();
                    }
                }
            }

            if ((gs.Buttons.B == ButtonState.Pressed))
            {
                if (oldGamePadState.Buttons.B != ButtonState.Pressed)
                {
                    // B only closes an open box. The setting keeps whatever value UpdateOptions
                    // last stored.
                    if (boxSelected)
                    {
                        optionsBox[activeBox].BoxActive = false;
                        boxSelected = false;
                        handleInput = false;
                        handleInputAlarm = AddAlarm(180, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                        optionsText.Visible = false;
                        SoundManager.PlaySound("pollColZone");
                    }
                }
            }

            if ((gs.ThumbSticks.Left.X > 0.2f)
                        || (gs.DPad.Right == ButtonState.Pressed))
            {
                if (!boxSelected)
                {
                    // The index stops at 5 instead of wrapping. UpdateBoxes still runs, so the
                    // highlight and label stay in step.
                    if (activeBox < 5)
                        activeBox++;
                    UpdateBoxes();
                }
                else
                {
                    // The change is applied first, so ShowOptions reports the new value.
                    UpdateOptions(1);
                    ShowOptions();
                }
                handleInput = false;
                handleInputAlarm = AddAlarm(180, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                SoundManager.PlaySound("menuselect");
            }

            if ((gs.ThumbSticks.Left.X < -0.2f)
                        || (gs.DPad.Left == ButtonState.Pressed))
            {
                if (!boxSelected)
                {
                    // The index stops at 0 on the left end.
                    if (activeBox > 0)
                        activeBox--;
                    UpdateBoxes();
                }
                else
                {
                    UpdateOptions(-1);
                    ShowOptions();
                }
                handleInput = false;
                handleInputAlarm = AddAlarm(180, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
                SoundManager.PlaySound("menuselect");
            }
        }

        private PelmeVex.Alarm handleInputAlarm;
        private bool handleInput;
        private GamePadState oldGamePadState;

        /// <summary>
        /// Alarm callback, and the only place handleInput becomes true again.
        /// </summary>
        private void InputEnable()
        {
            handleInput = true;
        }

        /// <summary>
        /// Marks exactly one box, the one at activeBox, as selected, then refreshes the label.
        /// </summary>
        private void UpdateBoxes()
        {
            for (int n = 0; n < 6; n++)
            {
                if (n == activeBox)
                    optionsBox[n].BoxSelected = true;
                else
                    optionsBox[n].BoxSelected = false;
            }

            UpdateSelectedOptionString();
        }

        private void UpdateSelectedOptionString()
        {
            switch (activeBox)
            {
                case 0:
                    selectedOptionText.ChangeText("Music");
                    break;
                case 1:
                    selectedOptionText.ChangeText("Sound Effects");
                    break;
                case 2:
                    selectedOptionText.ChangeText("Control Type");
                    break;
                case 3:
                    selectedOptionText.ChangeText("Monitor Screen");
                    break;
                case 4:
                    selectedOptionText.ChangeText("Monitor Color");
                    break;
                case 5:
                    selectedOptionText.ChangeText("Credits");
                    break;
            }
        }

        /// <summary>
        /// Reads the live settings rather than a saved copy, so the text matches what UpdateOptions
        /// last stored. MoveType 0 shows free movement and any other value shows fixed. A monitor
        /// code outside 0 to 6 leaves the text unchanged, while a colour code outside 0 to 6 shows
        /// "ERROR".
        /// </summary>
        private void ShowOptions()
        {
            if (activeBox == 0)
            {
                if (Shark.SoundManager.MusicOn)
                {
                    optionsText.ChangeText("Music On");
                }
                else
                {
                    optionsText.ChangeText("Music Off");
                }
            }

            if (activeBox == 1)
            {
                if (Shark.SoundManager.SoundEffectsOn)
                {
                    optionsText.ChangeText("Sound Effects On");
                }
                else
                {
                    optionsText.ChangeText("Sound Effects Off");
                }
            }

            if (activeBox == 2)
            {
                //0 - free
                //1 - locked
                if (Global.MoveType == 0)
                {
                    optionsText.ChangeText("Free Movement");
                }
                else
                {
                    optionsText.ChangeText("Fixed Movement");
                }
            }

            if (activeBox == 3)
            {
                switch (Global.CurrentMonitor)
                {
                    case 0:
                        optionsText.ChangeText("Govt. Standard Issue Monitor");
                        break;
                    case 1:
                        optionsText.ChangeText("Gumball-Gray '77");
                        break;
                    case 2:
                        optionsText.ChangeText("Scanlines");
                        break;
                    case 3:
                        optionsText.ChangeText("Distorted");
                        break;
                    case 4:
                        optionsText.ChangeText("Precision");
                        break;
                    case 5:
                        optionsText.ChangeText("Frosted Solutions");
                        break;
                    case 6:
                        optionsText.ChangeText("Patriot Star");
                        break;
                }
            }

            if (activeBox == 4)
            {
                switch (Global.CurrentMonitorColor)
                {
                    case 0:
                        optionsText.ChangeText("Green");
                        break;
                    case 1:
                        optionsText.ChangeText("Red");
                        break;
                    case 2:
                        optionsText.ChangeText("Blue");
                        break;
                    case 3:
                        optionsText.ChangeText("Purple");
                        break;
                    case 4:
                        optionsText.ChangeText("Bronze");
                        break;
                    case 5:
                        optionsText.ChangeText("Silver");
                        break;
                    case 6:
                        optionsText.ChangeText("Gold");
                        break;
                    default:
                        optionsText.ChangeText("ERROR");
                        break;
                }
            }

            if (activeBox == 5)
            {
                optionsText.ChangeText(creditStrings[currentCreditString]);
            }
        }

        /// <summary>
        /// inc is +1 for right and -1 for left. For music, sound effects and control type it is
        /// ignored, so either direction flips the setting.
        /// </summary>
        private void UpdateOptions(int inc)
        {
            if (activeBox == 0)
            {
                if (Shark.SoundManager.MusicOn)
                {
                    Shark.SoundManager.MusicOn = false;
                }
                else
                {
                    Shark.SoundManager.MusicOn = true;
                }
            }

            if (activeBox == 1)
            {
                if (Shark.SoundManager.SoundEffectsOn)
                {
                    Shark.SoundManager.SoundEffectsOn = false;
                }
                else
                {
                    Shark.SoundManager.SoundEffectsOn = true;
                }
            }

            if (activeBox == 2)
            {
                if (Global.MoveType == 1)
                {
                    Global.MoveType = 0;
                }
                else
                {
                    Global.MoveType = 1;
                }
            }

            if (activeBox == 3)
            {
                // temp holds the old monitor so that Reload runs only on a real change. For
                // example, with 3 monitors unlocked and monitor 3 chosen, right gives 4, which is
                // clamped back to 3, so no reload happens.
                int temp = Global.CurrentMonitor;
                Global.CurrentMonitor += inc;
                // The upper bound is inclusive: the unlocked count is itself accepted as a monitor
                // index.
                if (Global.CurrentMonitor < 0)
                    Global.CurrentMonitor = 0;
                else if(Global.CurrentMonitor > UnlockManager.GetMonitorsUnlocked())
                    Global.CurrentMonitor = UnlockManager.GetMonitorsUnlocked();
                if (temp != Global.CurrentMonitor)
                    monitorOverlay.Reload();
            }

            if (activeBox == 4)
            {
                // Clamped the same way, from 0 up to the unlocked colour count. The overlay colour
                // is then set from Global.MonitorColors at that index, even if the value did not
                // change.
                Global.CurrentMonitorColor += inc;
                if (Global.CurrentMonitorColor < 0)
                    Global.CurrentMonitorColor = 0;
                else if (Global.CurrentMonitorColor > UnlockManager.GetColorsUnlocked())
                    Global.CurrentMonitorColor = UnlockManager.GetColorsUnlocked();

                monitorOverlay.Color = Global.MonitorColors[Global.CurrentMonitorColor];
            }

            if (activeBox == 5)
            {
                // Credits wrap around: from 2, right gives 3, which becomes 0; from 0, left gives
                // -1, which becomes 2.
                currentCreditString += inc;
                if (currentCreditString > 2)
                    currentCreditString = 0;
                else if (currentCreditString < 0)
                    currentCreditString = 2;
            }
        }

        /// <summary>
        /// Writes nothing unless saving is allowed, a storage device is present and GameStorage is
        /// ready. If any check fails, the settings are silently not saved.
        /// </summary>
        public void SaveData()
        {
            if (Shark.CanSaveOrLoad())
            {
                if (Shark.GetStorageDevice != null)
                {
                    // The values are gathered into a local struct before SaveAsync is called. The
                    // delegate serializes that local to the stream it is given, as XML of its
                    // public fields, in the file optiondata.sav.
                    OptionsData data = new OptionsData();

                    data.monitor = Global.CurrentMonitor;
                    data.monitorColor = Global.CurrentMonitorColor;
                    data.musicOn = Shark.SoundManager.MusicOn;
                    data.soundEffectsOn = Shark.SoundManager.SoundEffectsOn;
                    data.moveType = Global.MoveType;

                    if (Shark.GameStorage.IsReady)
                    {
                        Shark.GameStorage.SaveAsync("greenTechPlus",
                            "optiondata.sav",
                            delegate(Stream stream)
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(OptionsData));
                                serializer.Serialize(stream, data);
                            });
                    }
                }
            }
        }
    }
}
