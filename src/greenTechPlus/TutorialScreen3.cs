/*
 * Third tutorial page. A looping row of pollution pairs shows clouds failing to reach two HP
 * zones, and three info pages advance on A, while B at any time goes back to level select. The
 * first A press moves the spinner to the left, clears the pollution, lets one last pair spawn
 * after 2 s, and starts pushing the spinner 32 px right every 150 ms after an initial 2850 ms. The
 * third press sets level 1 and opens the game screen. Input turns off for 60 ms after each
 * accepted A press.
 */
#region Using declarations
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PelmeVex;
#endregion

namespace greenTechPlus
{
	class TutorialScreen3 : Screen
	{
		private string[] info =
		{
			"Sometimes you'll need to cluster\nclouds together to fit them into\ntight spaces. As you can see, the\nmethod above does not work.",
			"Try moving closer to the clouds to\ncluster them, then move away and\nlead them into the tight space!\nChanging speed can help.",
			"Good luck! Let's try level one." 
		};

		int subScreen = 0;
		Alarm handleInputAlarm;
		bool handleInput;
		GamePadState oldGamePadState;
		TutorialText infoText;
		Spinner spinner = new Spinner();
		Alarm pollutionAlarm;
		Alarm moveAlarm;
		bool spinnerHasMoved;

		public TutorialScreen3()
		{

		}

		public override void Init()
		{
			base.Init();
			AddEntity(new LevelBackground());
			AddEntity(new GameTopBar());
			AddEntity(new SkipBox());

			LevelIDText idText = new LevelIDText(false);
			idText.ChangeText("Tutorial T3");
			AddEntity(idText);

			HPZone hpZone1 = new HPZone();
			hpZone1.Init(1, new Vector2(574, 154));
			AddEntity(hpZone1);

			HPZone hpZone2 = new HPZone();
			hpZone2.Init(1, new Vector2(574, 384));
			AddEntity(hpZone2);

			AddEntity(new DrawableRectangle(new Rectangle(0, 408, 1088, 204), Color.Silver, 0.12f));
			AddEntity(new DrawableRectangle(new Rectangle(0, 410, 1088, 200), Color.Black, 0.11f));
			infoText = new TutorialText(info);
			AddEntity(infoText);

			handleInputAlarm = AddAlarm(60f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(InputEnable));

			spinner.Enable();
			spinner.position = new Vector2(964, 274);
			spinner.SetMoveFalse();
			AddEntity(spinner);

			pollutionAlarm = AddAlarm(50f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(AddPollution));
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			GamePadState gs = GamePad.GetState(Shark.PlayerOne);
			// The move speed is forced to 2 on every frame before the entities update.
			GameScreen.MoveSpeed = 2f;
			
			base.Update();

			if (handleInput)
			{
				HandleInput(gs);
			}

			// Stored even while input is off, so a button held during the 60 ms pause is not read
			// again as a new press.
			oldGamePadState = gs;
		}

		private void HandleInput(GamePadState gs)
		{
			GamePadButtons gb = gs.Buttons;

			if (gb.A == ButtonState.Pressed &&
				oldGamePadState.Buttons.A != ButtonState.Pressed)
			{
				subScreen++;
				infoText.ChangeString();
				// Restarts the non-looping enable alarm, and handleInput going false debounces the
				// next press for 60 ms.
				handleInputAlarm.Time(60f);
				handleInput = false;

				// subScreen 2 only changes the text, and subScreen 3 leaves the tutorial.
				if (subScreen == 1)
				{
					spinner.position = new Vector2(254, 274);
					spinnerHasMoved = true;

					foreach (Entity e in entities)
					{
						if (e is Pollution)
						{
							this.RemoveEntity(e);
						}
					}

					// spinnerHasMoved is already true, so AddPollution runs once more in 2 s and
					// does not re-arm itself.
					pollutionAlarm.Time(2000f);
					// MoveSpinner resets this looping alarm to 150 ms, so the first step comes at
					// 2850 ms and each later one every 150 ms, 32 px each time.
					moveAlarm = AddAlarm(2850f, ALARMTYPE.LOOP, new Alarm.AlarmFunction(MoveSpinner));
				}
				else if (subScreen == 3)
				{
					Global.CurrentLevel = 1;

					Shark.ScreenManager.AddScreen(new GameScreen());
					ExitScreen();
				}
			}
			else if (gb.B == ButtonState.Pressed &&
				oldGamePadState.Buttons.B != ButtonState.Pressed)
			{
				Shark.ScreenManager.AddScreen(new LevelSelectScreen());
				ExitScreen();
			}
		}

		private void InputEnable()
		{
			handleInput = true;
		}

		private void AddPollution()
		{
			Pollution p = new Pollution();
			p.position = new Vector2(94, 134);
			// Example: with PollutionCount 4, the depth is 0.5 + 4/1000 = 0.504.
			p.depth = 0.5f + (GameScreen.PollutionCount) / 1000f;
			AddEntity(p);

			Pollution p2 = new Pollution();
			p2.position = new Vector2(94, 174);
			p2.depth = 0.5f + (GameScreen.PollutionCount) / 1000f;
			AddEntity(p2);

			// Keeps a pair spawning every 2000 ms only until the first A press moves the spinner.
			if (spinnerHasMoved == false)
			{
				pollutionAlarm.Time(2000f);
			}
		}

		private void MoveSpinner()
		{
			spinner.position.X += 32;
			moveAlarm.Time(150f);
		}
	}
}
