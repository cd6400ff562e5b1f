/*
 * Right-aligned HUD label with a white drop shadow. It starts as "Get Ready", and when built with
 * update true a 3000 ms alarm switches it to the current level number. The string overload lets
 * screens set any text.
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
	class LevelIDText : Text
	{
		public LevelIDText(bool update)
		{
			this.font = Shark.Content.Load<SpriteFont>("fonts/hudText");
			this.text = "Get Ready";
			this.position = new Vector2(960f, 66f);
			this.depth = 0.011f;
			this.color = new Color(30, 30, 30);

			if (update)
			{
				AddAlarm(3000f, ALARMTYPE.NONLOOP, new Alarm.AlarmFunction(ChangeText));
			}

			this.Align(TextAlign.Right);
		}

		public override void Render()
		{
			Vector2 shadowPos = new Vector2(position.X + 2, position.Y + 4);

			// The shadow is drawn first, 2 px right and 4 px down, so the coloured text lands on
			// top of it.
			Shark.SpriteBatch.DrawString(font, text, shadowPos + offset, Color.White);
			Shark.SpriteBatch.DrawString(font, text, position + offset, color);
		}

		public void ChangeText()
		{
			this.text = "Level " + Global.CurrentLevel.ToString();

			// Pads single digits: level 7 gives "Level 07", while level 12 keeps "Level 12" from
			// the line above.
			if (Global.CurrentLevel < 10)
			{
				this.text = "Level 0" + Global.CurrentLevel.ToString();
			}

			Align(TextAlign.Right);
		}

		public void ChangeText(string text)
		{
			this.text = text;
			Align(TextAlign.Right);
		}
	}
}
