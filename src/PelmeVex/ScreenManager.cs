namespace PelmeVex
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Microsoft.Xna.Framework.Storage;

    /// <summary>
    /// Class to manager the game scren
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        #region Fields

        // The game's sprite batch
        private SpriteBatch spriteBatch;

        private SpriteFont font;

        private Texture2D blankTexture;

        // Bool to indicate if this object has been initialized or not
        private bool isInitialized;

        // The game's screen (non-overlay) screens.
        private List<Screen> screens = new List<Screen>();

        // Screens to prepare to update this step. This list is used to prevent
        // modifying the list of screens while we iterate over it.
        private List<Screen> screensToUpdate = new List<Screen>();

        // Debug only; Whether or not to print a debug trace for the list of
        // screens ever time we update (and one screen has changed from the last
        // time)
        private bool traceEnabled = false;
        #endregion

        #region Accessor methods

        /// <summary>
        /// Sprite batch property accessor
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return this.spriteBatch; }
        }

        /// <summary>
        /// Property accessor for the font
        /// </summary>
        public SpriteFont Font
        {
            get { return this.font; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the list of screens is traced on every update.
        /// </summary>
        public bool TraceEnabled
        {
            get { return this.traceEnabled; }
            set { this.traceEnabled = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game"></param>
        public ScreenManager(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Calls once to perform the initial setup required
        /// </summary>
        public override void Initialize()
        {
            // Call the base class
            base.Initialize();

            // We have initialized
            this.isInitialized = true;
        }

        protected override void LoadContent()
        {
            ContentManager content = this.Game.Content;

            // Load the game's sprite batch
            this.spriteBatch = new SpriteBatch(this.GraphicsDevice);
           
            this.font = content.Load<SpriteFont>("menufont");
            this.blankTexture = content.Load<Texture2D>("hdimages/blank");

            // Tell each of the screens to load their content.
            foreach (Screen screen in this.screens)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Unload your graphics content
        /// </summary>
        protected override void UnloadContent()
        {
            // Tell each of the screens to unload their content.
            foreach (Screen screen in this.screens)
            {
                screen.UnloadContent();
            }
        }

        /// <summary>
        /// Allows the game component to update itself
        /// </summary>
        /// <param name="gameTime">GameTime for the game's stuff</param>
        public override void Update(GameTime gameTime)
        {
            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            this.screensToUpdate.Clear();

            foreach (Screen screen in this.screens)
            {
                // A snapshot is taken so screens added or removed during updates do not break the
                // loop.
                this.screensToUpdate.Add(screen);
            }

            // An inactive game window makes every screen see that another has focus.
            bool otherScreenHasFocus = !this.Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens waiting to be updated.
            while (this.screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                Screen screen = this.screensToUpdate[this.screensToUpdate.Count - 1];

                this.screensToUpdate.RemoveAt(this.screensToUpdate.Count - 1);

                // Update the screen.
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // If this is an active non-popup, inform any subsequent
                // screens that they are covered by it.
                if (screen.ScreenState == ScreenState.TransitionOn || 
                    screen.ScreenState == ScreenState.Active)
                {
                    // After the first active screen, every lower screen counts as lacking focus.
                    if (!otherScreenHasFocus)
                    {
                        otherScreenHasFocus = true;
                    }

                    // Popups leave lower screens uncovered, so they keep drawing as normal.
                    if (!screen.IsPopup)
                    {
                        coveredByOtherScreen = true;
                    }
                }
            }

            // Print debug trace?
            if (this.traceEnabled)
            {
                this.TraceScreens();
            }
        }

        /// <summary>
        /// Debug-only: Traces the list of screens to the Console Window 
        /// </summary>
        private void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (Screen s in this.screens)
            {
                screenNames.Add(s.GetType().Name);
            }

            Console.WriteLine(string.Join(", ", screenNames.ToArray()));
        }

        /// <summary>
        /// Call to initiate the drawing this component 
        /// </summary>
        /// <param name="gameTime">GameTime for the game's stuff</param>
        public override void Draw(GameTime gameTime)
        {
            // Set up the sprite batch: Immediate, so entities draw in the order they were added,
            // the state that the entities which reopen the batch assume
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            // Draw - back to front
            foreach (Screen screen in this.screens)
            {
                // Hidden screens are skipped, but they still update.
                if (screen.ScreenState == ScreenState.Hidden)
                {
                    continue;
                }

                screen.Draw(gameTime);
            }

            // End: Drawing
            Shark.SpriteBatch.End();
        }

        /// <summary>
        /// Adds a screen to the screen manager.
        /// </summary>
        /// <param name="screen">Screen to add</param>
        public void AddScreen(Screen screen)
        {
            // Store the screen manager with the screen, and mark it as not exiting
            // in case it is only now transitioning out.
            screen.ScreenManager = this;
            // Clears a leftover exit flag, so a screen being reused is not removed.
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (this.isInitialized)
            {
                screen.LoadContent();
            }
            if (Shark.ActiveScreen != null)
            {
                // PreviousScreen is only replaced when a screen was active, so the first screen
                // leaves it unchanged.
                Shark.PreviousScreen = Shark.ActiveScreen;
            }
            Shark.ActiveScreen = screen;
            // Init runs before the screen is in the list, so anything Init does through the list
            // will not find this screen.
            screen.Init();
           
            // The first screen is simply added. Any later screen is inserted just before
            // the top-most screen, so that the top-most screen (usually an overlay) keeps
            // being updated/drawn after it.
            if (this.screens.Count > 0)
            {
                // With one screen [A], adding B gives [B, A], so A stays last and draws on top.
                this.screens.Insert(this.screens.Count - 1, screen);
            }
            else
            {
                this.screens.Add(screen);
            }
        }

        /// <summary>
        /// Removes a screen from the screen manager. You should normally
        /// use Screen.ExitScreen instead of calling this directly, so 
        /// the screen can gradually transition off rather than just
        /// being instantly removed.
        /// 
        /// </summary>
        /// <param name="screen">Screen to remove</param>
        public void RemoveScreen(Screen screen)
        {
            // If we have a graphics device, tell the screen to unload content
            if (this.isInitialized)
            {
                screen.UnloadContent();
            }

            this.screens.Remove(screen);
            // Also removed from the update snapshot, so a screen that exits mid-frame is not
            // updated later in that frame.
            this.screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// Expose an array holding all the screens. This is
        /// necessary to service the calls from the screens, but
        /// this also prevents explicitly modifying the array
        /// directly. 
        /// </summary>
        /// <returns>The currently active screens</returns>
        public Screen[] GetScreens()
        {
            // Convert the list to an array so callers can't modify the list
            // of screens directly.
            return this.screens.ToArray();
        }

        /// <summary>
        /// Helper draws a translucent black fullscreen sprite, used for fading 
        /// screens in and out, and for darkening the background behind popups.
        /// </summary>
        /// <param name="alpha">Fade level</param>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = this.GraphicsDevice.Viewport;
            
            this.spriteBatch.Begin();

            this.spriteBatch.Draw(this.blankTexture, 
                                  new Rectangle(0, 0, viewport.Width, viewport.Height),
                                  Color.Black * ((float)alpha / 255));
            this.spriteBatch.End();
        }
        #endregion
    }
}
