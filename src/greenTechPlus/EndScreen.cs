/*
 * Plays the ending dialogue after the game is won, showing one of two phrase lists one line per
 * fresh A press, then a closing line, a three second wait and a return to level select. The
 * realComplete flag chooses the longer list and the smile picture shown from its fourth phrase on.
 * Init swaps the global monitor to 6 and remembers the old one, and ChangeScreen restores it and
 * records in UnlockManager which ending was watched. Input stays ignored until a 30 ms alarm
 * enables it, and stops being read once FinaliseScreen sets screenFinishing.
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
	class EndScreen : Screen
	{
		private bool realComplete;
		private Texture2D smileTexture;
		private Texture2D logoTex;
		private Texture2D aTex;
		int prevMonitorNo;
		bool smileTime;
		bool screenFinishing;
		Alarm handleInputAlarm;
		bool handleInput;
		GamePadState oldGamePadState;
		CompletedGameText text;
		/// <summary>
		/// -1 means the start string is on screen, so the first accepted press shows phrase 0.
		/// </summary>
		int phraseIndex = -1;
		string startString = "Congratulations.\nYou have saved the world.";
		string[] completeString = {
			"The citizens of Earth are grateful\nfor your efforts, they \nfeel much safer now.",
			"They all think you are a star.",
			"But there is still some\nnasty pollution out there.",
			"And we won't be truly safe\nuntil it has all been cleared.",
			"Try getting perfect scores\non each level.",
			"Thanks for playing."
		};
		string[] realCompleteString = {
			"...for real this time.",
			"We can ask no more of you,\nyou haved ridded us of\nglobal warming forever.",
			"The people of Earth would like\nto collectively offer you this.",
			"A smile.\n This is how they all\nfeel at this moment.",
			"I'm sure you will agree it\nmakes this job worthwhile.",
			"Now go and enjoy future challenges.",
			"Thanks for playing."
		};
		public EndScreen(bool realComplete)
		{
			this.realComplete = realComplete;
		}

		public override void Init()
		{
			base.Init();

			if (realComplete)
			{
				// The smile texture is loaded only for the real ending, and Draw checks
				// realComplete before touching it.
				smileTexture = Shark.Content.Load<Texture2D>("hdimages/smile");
			}

			// The old monitor number must be saved before it is overwritten, since ChangeScreen
			// puts it back.
			prevMonitorNo = Global.CurrentMonitor;
			Global.CurrentMonitor = 6;
			Shark.GetMonitorOverlay().Reload();

			text = new CompletedGameText();
			text.ChangeText(startString);
			AddEntity(text);

			// Update stores oldGamePadState every frame even while input is off, so an A held down
			// when the screen opens is already recorded as pressed once this enables input and is
			// not read as a new press.
			handleInputAlarm = AddAlarm(30f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(InputEnable));

			logoTex = Shark.Content.Load<Texture2D>("hdimages/greentechpluslogo");
			aTex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update();

			// Once finishing, the pad is no longer read, so a further press cannot call
			// FinaliseScreen again and queue a second ChangeScreen alarm.
			if (!screenFinishing)
			{
				GamePadState gs = GamePad.GetState(Shark.PlayerOne);

				if (handleInput)
				{
					HandleInput(gs);
				}

				oldGamePadState = gs;
			}
		}

		public void HandleInput(GamePadState gs)
		{
			GamePadButtons gb = gs.Buttons;

			// Acts only on the frame A goes from released to pressed, so holding the button
			// advances one phrase.
			if (gb.A == ButtonState.Pressed &&
				oldGamePadState.Buttons.A != ButtonState.Pressed)
			{
				if (!realComplete)
				{
					// Example: completeString has 6 entries, so presses one to six show indices 0
					// to 5 and the seventh press finalises.
					if (phraseIndex < completeString.Length - 1)
					{
						phraseIndex++;
						text.ChangeText(completeString[phraseIndex]);
					}
					else
					{
						FinaliseScreen();
					}
				}
				else
				{
					if (phraseIndex < realCompleteString.Length - 1)
					{
						phraseIndex++;
						text.ChangeText(realCompleteString[phraseIndex]);

						// Index 3 is the "A smile." phrase, and smileTime stays true from then on,
						// so the picture remains for the later phrases.
						if (phraseIndex == 3)
						{
							smileTime = true;
						}
					}
					else
					{
						FinaliseScreen();
					}
				}

				// The select sound plays for every accepted press, the finalising one included.
				SoundManager.PlaySound("menuselect");
			}
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);

			if (realComplete && smileTime)
			{
				Shark.SpriteBatch.Draw(smileTexture, new Rectangle(383, 222, smileTexture.Width, smileTexture.Height), Color.White);
			}

			if (!screenFinishing)
			{
				Shark.SpriteBatch.Draw(aTex, new Vector2(544f, 608f), null, Color.White, 0f, new Vector2(22f, 22f), 1f, SpriteEffects.None, 0);
			}

			Shark.SpriteBatch.Draw(logoTex, new Vector2(300f, 0f), null, Color.White, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
		}

		private void InputEnable()
		{
			handleInput = true;
		}

		private void FinaliseScreen()
		{
			// Also hides the A-button hint in Draw.
			screenFinishing = true;

			SoundManager.PlaySound("youwon");
			text.ChangeText("2010 Example Studio / Sample Games");

			// After 3000 ms the non-looping alarm calls ChangeScreen once.
			AddAlarm(3000f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(ChangeScreen));
		}

		private void ChangeScreen()
		{
			Global.CurrentMonitor = prevMonitorNo;
			Shark.GetMonitorOverlay().Reload();

			if (realComplete)
			{
				UnlockManager.SetRealEndWatched();
			}
			else
			{
				UnlockManager.SetEndWatched();
			}

			Shark.ScreenManager.AddScreen(new LevelSelectScreen());
			ExitScreen();
		}
	}
}
