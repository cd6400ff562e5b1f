/*
 * Runs a menu overlay tied to the level select screen that shows one option at a time: buy the
 * full game, go back to level select, or exit. The screen starts hidden and inactive. Update reads
 * player one's gamepad and runs HandleInput only while an alarm-driven flag allows it. The
 * previous gamepad state is kept so that A and B act only on a fresh press. Moving left or right
 * turns input off until an alarm turns it back on, which throttles repeats while a stick is held.
 * Going back hands input to the LevelSelectScreen passed in and clears its saved flag.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace greenTechPlus
{
    class MenuScreen : Screen
    {
        private string[] strings =
        {
            "Purchase Full Game",
            "Back To Level Select",
            "Exit Game",
        };

        private SpriteFont font;
        private Texture2D logoTex;
        private Texture2D blank;

        private Texture2D aTex;
        /// <summary>
        /// Starts at 1, so the purchase option at index 0 is not the first one shown.
        /// </summary>
        private int selectedItem = 1;
        private Alarm handleInputAlarm;
        private bool handleInput;

        private GamePadState oldGamePadState;

        private LevelSelectScreen lvlScreen;

        /// <summary>
        /// Decides, together with trial mode, whether the purchase option can be reached; it is
        /// forced false when saving or loading is not possible.
        /// </summary>
        private bool canLive;

        public MenuScreen(LevelSelectScreen screen, bool live)
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            logoTex = Shark.Content.Load<Texture2D>("hdimages/greentechpluslogo");
            blank = Shark.Content.Load<Texture2D>("hdimages/blank");

            visible = false;
            active = false;

            aTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");

            // Input stays off until this 30-unit alarm fires.
            handleInputAlarm = AddAlarm(30f, ALARMTYPE.NONLOOP, InputEnable);

            lvlScreen = screen;
            canLive = live;

            if (!Shark.CanSaveOrLoad())
            {
                canLive = false;
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {

            GamePadState gamePadState = GamePad.GetState(Shark.PlayerOne);
            base.Update();

            if(handleInput){
                HandleInput(gamePadState);
            }

            // Stored after handling so the next frame can tell a new A or B press from a held one.
            oldGamePadState = gamePadState;
        }

        private void HandleInput(GamePadState gs)
        {
            if (gs.ThumbSticks.Left.X > 0.2f || gs.DPad.Right == ButtonState.Pressed)
            {
                // Stops at the last index, 2; pushing right beyond it still plays the sound and
                // restarts the delay.
                if (selectedItem < (strings.Length - 1))
                {
                    selectedItem++;
                }

                // Both directions turn input off and set a 100-unit alarm, so a held stick moves
                // one step per alarm instead of one step per frame.
                handleInput = false;
                handleInputAlarm = AddAlarm(100f, ALARMTYPE.NONLOOP, InputEnable);
                SoundManager.PlaySound("menuselect");
            }
            if (gs.ThumbSticks.Left.X < -0.2f || gs.DPad.Left == ButtonState.Pressed)
            {
                // The lower bound is 0 only in trial mode with canLive; otherwise it is 1, so
                // pressing left on item 1 in the full game stays on 1.
                if (Guide.IsTrialMode && canLive)
                {
                    if (selectedItem > 0)
                    {
                        selectedItem--;
                    }
                }
                else
                {
                    if (selectedItem > 1)
                    {
                        selectedItem--;
                    }
                }
                handleInput = false;
                handleInputAlarm = AddAlarm(100f, ALARMTYPE.NONLOOP, InputEnable);
                SoundManager.PlaySound("menuselect");
            }
            // A counts only if it was up in the previous state, so holding A triggers once.
            if (gs.Buttons.A == ButtonState.Pressed && oldGamePadState.Buttons.A != ButtonState.Pressed)
            {
                if (selectedItem == 0)
                {
                    Guide.ShowMarketplace(Shark.PlayerOne);
                    selectedItem = 1;
                }
                else if (selectedItem == 1)
                {
                    ExitScreen();
                    lvlScreen.CanInput = true;
                    // The same hand-back as B: the level select screen gets input again and
                    // HasSaved is cleared.
                    lvlScreen.HasSaved = false;
                }
                else
                {
                    Shark.ScreenManager.Game.Exit();
                }
            }
            if (gs.Buttons.B == ButtonState.Pressed)
            {
                if (oldGamePadState.Buttons.B != ButtonState.Pressed)
                {
                    ExitScreen();
                    lvlScreen.CanInput = true;
                    lvlScreen.HasSaved = false;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Covers a 1088x684 area in black before the base screen draws.
            Shark.SpriteBatch.Draw(blank, new Rectangle(0, 0, 1088, 684), Color.Black);
            base.Draw(gameTime);
            // Centres the current option on x 544 by setting its origin to half its measured
            // width.
            Shark.SpriteBatch.DrawString(font, strings[selectedItem], new Vector2(544f, 340f), Color.White, 0f, new Vector2(font.MeasureString(strings[selectedItem]).X / 2, 0f), 1f, SpriteEffects.None, 0f);
            Shark.SpriteBatch.Draw(aTex, new Vector2(544f, 430f), null, Color.White, 0f, new Vector2(22f, 22f), 1f, SpriteEffects.None, 0f);
            Shark.SpriteBatch.Draw(logoTex, new Vector2(300f, 0f), null, Color.White, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Enables input handling.
        /// </summary>
        private void InputEnable()
        {
            handleInput = true;
        }
    }
}
