/*
 * Plays the first tutorial page: a factory, five pollution clouds and a collector sit above a text
 * panel that steps through four messages. Each fresh A press advances subScreen and the text and
 * moves a selection ring onto the factory, then the middle cloud, then the collector. The fourth
 * press replaces this screen with TutorialScreen2, while B returns to level select. After Init and
 * after each A press, input stays off until the alarm calls InputEnable.
 */
using Microsoft.Xna.Framework;
using PelmeVex;
using Microsoft.Xna.Framework.Input;

namespace greenTechPlus
{
    class TutorialScreen1 : Screen
    {

        private int subScreen = 0;
        /// <summary>
        /// One entry per stage. The fourth A press leaves the screen, so these four entries cover
        /// subScreen 0 to 3.
        /// </summary>
        private string[] info = {
                                    "Welcome to greenTech! The objective\nof the game is simple; clear the air\nof all pollution and save the world!",
                                    "This is a factory. It produces five\nclouds of pollution before shutting\ndown permanently.",
                                    "These are clouds of pollution,\nproduced by the factory.",
                                    "And this is a cleansing air unit,\ncapable of safely cleaning five clouds\nof pollution before shutting down."
                                };

        public TutorialScreen1()
            : base()
        {

        }

        public override void Init()
        {
            base.Init();
            AddEntity(new LevelBackground());
            GameTopBar gtb = new GameTopBar();
            AddEntity(gtb);
            AddEntity(new SkipBox());
            LevelIDText textLVL = new LevelIDText(false);
            textLVL.ChangeText("Tutorial T1");
            AddEntity(textLVL);
            Factory factory = new Factory();
            // The factory and all clouds are created with Active set to false.
            factory.Init(1000, new Vector2(834, 274), 1);
            factory.Active = false;
            AddEntity(factory);
            PollutionCollector myCollector = new PollutionCollector();
            myCollector.Init(3, new Vector2(254, 274));
            AddEntity(myCollector);
            CreatePollution();
            // A silver panel 1088 by 204 sits behind a black one 1088 by 200 shifted down 2,
            // leaving a silver edge of 2 above and below the text area.
            AddEntity(new DrawableRectangle(new Rectangle(0, 408,
                1088, 204), Color.Silver, 0.12f));
            AddEntity(new DrawableRectangle(new Rectangle(0, 410, 
                1088, 200), Color.Black, 0.11f));
            infoText = new TutorialText(info);
            AddEntity(infoText);

            // handleInput starts false, so input is read only after this alarm calls InputEnable.
            handleInputAlarm = AddAlarm(60, PelmeVex.ALARMTYPE.NONLOOP, InputEnable);
            // The ring is hidden until the first A press shows it over the factory.
            select.Visible = false;
            AddEntity(select);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The pad state is stored every frame, even while input is off, so a button held
            // through a pause is not taken as a new press.
            GamePadState gamePadState = GamePad.GetState(Shark.PlayerOne);
            
            base.Update();

            if (handleInput)
            {
                HandleInput(gamePadState);
            }

            oldGamePadState = gamePadState;
        }

        private void HandleInput(GamePadState gs)
        {
            // Acts only when A changes from released to pressed since the previous frame.
            if ((gs.Buttons.A == ButtonState.Pressed) && oldGamePadState.Buttons.A != ButtonState.Pressed)
            {
                subScreen++;
                infoText.ChangeString();
                // The alarm created in Init is reused through Time(60), and input is turned off.
                // handleInput stays false until InputEnable runs again.
                handleInputAlarm.Time(60);
                handleInput = false;
                if (subScreen == 1)
                {
                    select.Visible = true;
                    // 834, 274 is the factory's position, 574, 274 is the middle cloud
                    // pollArray[2], and 254, 274 is the collector.
                    select.position = new Vector2(834, 274);
                }
                else if (subScreen == 2)
                {
                    select.position = new Vector2(574, 274);
                }
                else if (subScreen == 3)
                {
                    select.position = new Vector2(254, 274);
                }
                else if (subScreen == 4)
                {
                    Shark.ScreenManager.AddScreen(new TutorialScreen2());
                    ExitScreen();
                }
                // Returning here keeps the B check from also running in the same call.
                return;
            }

            if ((gs.Buttons.B == ButtonState.Pressed))
            {
                if (oldGamePadState.Buttons.B != ButtonState.Pressed)
                {
                    Shark.ScreenManager.AddScreen(new LevelSelectScreen());
                    ExitScreen();
                }
            }
        }

        private TutorialText infoText;
        private PelmeVex.Alarm handleInputAlarm;
        private bool handleInput;
        private GamePadState oldGamePadState;

        SelectionRing select = new SelectionRing();

        private void CreatePollution()
        {
            Pollution[] pollArray = new Pollution[5];

            for (int i = 0; i < pollArray.Length; i++)
            {
                pollArray[i] = new Pollution(); 
            }

            // The clouds cluster around 574, 274, the spot the ring marks on the second press.
            pollArray[0].position = new Vector2(524, 274);
            pollArray[1].position = new Vector2(554, 304);
            pollArray[2].position = new Vector2(574, 274);
            pollArray[3].position = new Vector2(604, 244);
            pollArray[4].position = new Vector2(624, 274);

            for (int n = 0; n < pollArray.Length; n++)
            {
                pollArray[n].Active = false;
                // Depths run from 0.50 to 0.54 by index. n / 100f is float division, so n = 3
                // gives 0.53 instead of the 0 that integer division would give.
                pollArray[n].depth = 0.5f + n / 100f;
                AddEntity(pollArray[n]);
            }
        }

        private void InputEnable()
        {
            handleInput = true;
        }
    }
}
