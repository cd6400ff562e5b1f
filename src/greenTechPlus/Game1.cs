using System;
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace greenTechPlus
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        SpriteFont font;
        SoundManager soundManager;
        SafeArea safeArea;
        Shark shark;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Back buffer is 1088x672; screen layouts use these coordinates.
            graphics.PreferredBackBufferWidth = 1088;
            graphics.PreferredBackBufferHeight = 672;

            Content.RootDirectory = "Content";
            
        }
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            soundManager = new SoundManager();
            // XACT engines need a per-frame Update, done in Update below.
            soundManager.Initialize("Content/audio/greenTechPlusSounds.xgs", "Content/audio/GTWB.xwb", "Content/audio/GTSB.xsb");

            shark = new Shark(this);
            // Set before any screen exists, since screens play sound through Shark.SoundManager.
            Shark.SoundManager = soundManager;

            
            if (Global.DEBUG_MODE)
            {
                // Debug builds run as the full game rather than a simulated trial.
                Guide.SimulateTrialMode = false;
            }
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            

            // These statics must be set before any screen or entity is built, because their
            // constructors load through Shark.Content.
            Shark.SpriteBatch = spriteBatch;
            Shark.Content = Content;
            Shark.GraphicsDevice = GraphicsDevice;
            

            Shark.Random = new Random();

            Shark.ScreenManager = new ScreenManager(this);

            Components.Add(Shark.ScreenManager);
           
            // The overlay screen is added first; the startup screen then adds the title screen
            // when it ends.
            Shark.ScreenManager.AddScreen(new MonitorOverlayScreen());
            Shark.ScreenManager.AddScreen(new MenuBackgroundScreen());
            Shark.ScreenManager.AddScreen(new StartupScreen());

            safeArea = new SafeArea();
            safeArea.LoadGraphicsContent(GraphicsDevice);

            font = Content.Load<SpriteFont>("fonts/debugText");

            GamerServicesComponent gamercomp = new GamerServicesComponent(this);
            // Initialized explicitly because it is created after base.Initialize has already run.
            gamercomp.Initialize();
            this.Components.Add(gamercomp);

        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Stored before base.Update so components read this frame's time.
            Shark.GameTime = gameTime;
            
            soundManager.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // The debug label is drawn after the screens so it lies on top.
            base.Draw(gameTime);


            spriteBatch.Begin();
            if (Global.DEBUG_MODE)
            {
                spriteBatch.DrawString(font, "DEBUG MODE", new Vector2(60, 60), Color.White);
            }
            spriteBatch.End();
        }
    }
}
