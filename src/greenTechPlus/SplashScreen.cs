/*
 * Splash screen offering a purchase: it draws the splash image on black and reads gamepad one once
 * the input alarm fires. A fresh A press opens the marketplace when the player is signed in to
 * Live and saving is possible. A fresh B press replaces this screen with the level select screen.
 * canLive is read in Init and refreshed on each sign-in event. The sign-in prompt shows whenever
 * Live or saving is unavailable.
 */
using System;

using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
namespace greenTechPlus
{
    class SplashScreen : Screen
    {
        Texture2D splashTex;
        Texture2D blankTex;
        Alarm handleInputAlarm;
        bool handleInput = false;
        GamePadState oldGamePadState;
        bool canLive = false;
        SplashOverlayText overlayText = new SplashOverlayText();

        public SplashScreen()
        {
        }
        public override void Init()
        {
            base.Init();
            splashTex = Shark.Content.Load<Texture2D>("hdimages/splash");
            blankTex = Shark.Content.Load<Texture2D>("hdimages/blank");
            // Input stays off until this one-shot alarm calls InputEnable, so presses made before
            // it fires are ignored.
            handleInputAlarm = AddAlarm(30, ALARMTYPE.NONLOOP, InputEnable);

            // The indexer can still give null for Shark.PlayerOne when only some other controller
            // is signed in, hence the second check.
            if (Gamer.SignedInGamers.Count > 0)
            {
                SignedInGamer gamer = Gamer.SignedInGamers[Shark.PlayerOne];
                if (gamer != null)
                {
                    canLive = gamer.IsSignedInToLive;
                }
            }
            // This keeps canLive current when a player signs in after Init.
            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);
        }
        void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[Shark.PlayerOne];
            if (gamer != null)
            {
                canLive = gamer.IsSignedInToLive;
            }
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The pad is read before base.Update and stored after HandleInput, so each button acts
            // only on the frame it goes from released to pressed. The state is stored even while
            // input is off.
            GamePadState gamePadState = GamePad.GetState(Shark.PlayerOne);
            base.Update();

            if (handleInput)
            {
                HandleInput(gamePadState);
            }
            oldGamePadState = gamePadState;
        }
        void HandleInput(GamePadState gs)
        {
            if (gs.Buttons.A == ButtonState.Pressed)
            {
                // A held A, or a false canLive, falls through to the B check. A fresh A press with
                // Live returns early even when CanSaveOrLoad is false, in which case nothing
                // opens.
                if (oldGamePadState.Buttons.A != ButtonState.Pressed && canLive)
                {
                    if (Shark.CanSaveOrLoad())
                    {
                        Guide.ShowMarketplace(Shark.PlayerOne);
                    }
                    return;
                }
            }


            if (gs.Buttons.B == ButtonState.Pressed)
            {
                if (oldGamePadState.Buttons.B != ButtonState.Pressed)
                {
                    ScreenManager.AddScreen(new LevelSelectScreen());
                    ExitScreen();
                }
            }
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // The black fill covers the 1088-wide screen, then the 600-wide splash is centered:
            // (1088 - 600) / 2 = 244.
            Shark.SpriteBatch.Draw(blankTex, new Rectangle(0, 0, 1088, 684),Color.Black);
            Shark.SpriteBatch.Draw(splashTex, new Rectangle(244, 0, 600, 684), Color.White);
            // The prompt appears when either condition that A needs for the marketplace fails.
            if (!canLive || Shark.CanSaveOrLoad() == false)
            {
                overlayText.Render();
            }
        }
        void InputEnable()
        {
            handleInput = true;
        }
       
    
        
    }
}
