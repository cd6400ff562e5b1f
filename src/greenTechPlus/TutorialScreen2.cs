#region Using declarations
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PelmeVex;
#endregion

namespace greenTechPlus
{
	/// <summary>
	/// Second tutorial page: the storm leads five clouds past a pollution zone into a cleansing
	/// unit.
	/// </summary>
	class TutorialScreen2 : Screen
	{
		private string[] info =
		{
			"This storm is you. Move it with the\nleft stick or the D-pad. Hold A to speed\nthe game up, or B to slow it down.",
			"Clouds of pollution are drawn towards\nthe storm. A cloud that touches the\nstorm raises Global Warming by 20%.",
			"This is a pollution zone. A cloud that\ntouches it raises Global Warming by\n10%, so lead the clouds around it.",
			"Lead the clouds into a cleansing unit\nto clear them safely, as the storm\nabove has done."
		};

		int subScreen = 0;
		Alarm handleInputAlarm;
		bool handleInput;
		GamePadState oldGamePadState;
		TutorialText infoText;
		Spinner spinner = new Spinner();
		Alarm moveAlarm;

		public TutorialScreen2()
		{

		}

		public override void Init()
		{
			base.Init();
			AddEntity(new LevelBackground());
			AddEntity(new GameTopBar());
			AddEntity(new SkipBox());

			LevelIDText idText = new LevelIDText(false);
			idText.ChangeText("Tutorial T2");
			AddEntity(idText);

			HPZone hpZone = new HPZone();
			hpZone.Init(1, new Vector2(574, 154));
			AddEntity(hpZone);

			PollutionCollector collector = new PollutionCollector();
			collector.Init(3, new Vector2(574, 274));
			AddEntity(collector);

			AddEntity(new DrawableRectangle(new Rectangle(0, 408, 1088, 204), Color.Silver, 0.12f));
			AddEntity(new DrawableRectangle(new Rectangle(0, 410, 1088, 200), Color.Black, 0.11f));
			infoText = new TutorialText(info);
			AddEntity(infoText);

			handleInputAlarm = AddAlarm(60f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(InputEnable));

			spinner.Enable();
			spinner.position = new Vector2(334, 274);
			spinner.SetMoveFalse();
			AddEntity(spinner);

			// Five clouds to the left of the storm, which sets off once they come near.
			for (int n = 0; n < 5; n++)
			{
				Pollution p = new Pollution();
				p.position = new Vector2(94, 234 + n * 20);
				p.depth = 0.5f + n / 100f;
				AddEntity(p);
			}
			moveAlarm = AddAlarm(1000f, ALARMTYPE.LOOP, new Alarm.AlarmFunction(MoveSpinner));
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			GamePadState gs = GamePad.GetState(Shark.PlayerOne);
			// The storm is moved by the alarm, so the speed is set here.
			GameScreen.MoveSpeed = 2f;

			base.Update();

			if (handleInput)
			{
				HandleInput(gs);
			}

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
				handleInputAlarm.Time(60f);
				handleInput = false;

				// After the last page comes the third tutorial.
				if (subScreen == info.Length)
				{
					Shark.ScreenManager.AddScreen(new TutorialScreen3());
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

		/// <summary>
		/// 32px every 150 ms, faster than the clouds, through the unit until x 834.
		/// </summary>
		private void MoveSpinner()
		{
			if (spinner.position.X < 834)
			{
				spinner.position.X += 32;
				moveAlarm.Time(150f);
			}
		}
	}
}
