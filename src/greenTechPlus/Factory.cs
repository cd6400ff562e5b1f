/*
 * Drives one factory that gives a flashing warning and then releases five pollution entities, one
 * every two seconds. Init must be called after construction: it places the factory, starts the
 * countdown alarm, adds the number label and builds the five Pollution objects in advance. After
 * startTime, StartCountdown runs four times, 660 ms apart: three calls flash the sprite bright,
 * dim, bright with a warning sound, and the fourth starts a looping spawn alarm. When all five
 * have spawned, Update dims and deactivates the factory once.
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
	class Factory : Entity
	{
		int spawnAmount = 5;
		bool finished = false;
		Alarm countdownAlarm;
		Alarm spawnAlarm;
		FactoryText text;
		int warningAmount = 0;
		Pollution[] pollution;
		int currPoll;

        public Factory()
        {
			this.SetSprite(Shark.Content.Load<Texture2D>("hdimages/factory"));
			this.origin = new Vector2(sprite.Width * 0.5f, sprite.Height * 0.5f);
			this.position = new Vector2(300f, 240f);
			this.depth = 0.45f;
			this.active = false;
			this.color = Color.White * 0.39f;
        }

		public override void  Update()
		{
 			base.Update();

			if (spawnAmount == 0 && finished == false)
			{
				finished = true;
				color = Color.White * 0.39f;
				active = false;
			}

			// The label copies the factory colour each frame, so it flashes and dims along with
			// the sprite.
			text.Color = color;
		}

		private void CreatePollution()
		{
			if (spawnAmount > 0)
			{
				// Adds the next prebuilt Pollution, and currPoll walks the array 0 to 4 in step
				// with spawnAmount falling 5 to 0.
				Shark.ActiveScreen.AddEntity(pollution[currPoll]);
				currPoll++;
				spawnAmount--;

				// The spawn alarm starts at 0 ms, so the first pollution appears on its first
				// update, and re-arming it to 2000 ms spaces the remaining four.
				spawnAlarm.Time(2000f);
			}
			else
			{
				alarmDelete = true;
			}
		}

		private void StartCountdown()
		{
			if (warningAmount == 3)
			{
				if (spawnAmount == 5)
				{
					SoundManager.PlaySound("factoryStart");
				}
				spawnAlarm = AddAlarm(0f, ALARMTYPE.LOOP, new Alarm.AlarmFunction(CreatePollution));
			}
			else
			{
				// warningAmount 0 and 2 light the sprite and 1 dims it, giving a bright, dim,
				// bright flash before spawning.
				if (warningAmount == 0 || warningAmount == 2)
				{
					color = Color.White;
				}
				else
				{
					color = Color.White * 0.39f;
				}
				warningAmount++;
				SoundManager.PlaySound("factoryWarn");
				// Re-arms the non-looping countdown so StartCountdown runs again 660 ms later.
				countdownAlarm.Time(660f);
			}
		}

		public void Init(float startTime, Vector2 position, int factoryNo)
		{
			this.position = position;

			countdownAlarm = AddAlarm(startTime, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(StartCountdown));

			text = new FactoryText();
			text.Init(factoryNo, position);
			Shark.ActiveScreen.AddEntity(text);

			pollution = new Pollution[5];

			for (int i = 0; i < 5; i++)
			{
				pollution[i] = new Pollution();
				pollution[i].position = position;
				// Example: with PollutionCount 3, element 2 gets depth 0.5 + 5/1000 = 0.505, so
				// the five pieces differ by 0.001 in depth.
				pollution[i].depth = 0.5f + (((GameScreen.PollutionCount) + i) / 1000f);
			}
		}
	}
}
