/*
 * HUD readout of the current pollution level as "%" plus the number, optionally followed by the
 * best score stored for the current level. Update rebuilds the string every frame, and Render
 * draws it over a white shadow.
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
	class PollutionText : Text
	{
		bool showBest = true;

		public bool ShowBest
		{
			get { return showBest; }
			set { showBest = value; }
		}

		public PollutionText()
		{
			this.font = Shark.Content.Load<SpriteFont>("fonts/hudText");
			this.text = "%" + GameScreen.PollutionLevel.ToString();
			this.position = new Vector2(128f, 80f);
			this.color = Color.Black;
			this.depth = 0.011f;
		}

		public override void Update()
		{
			base.Update();

			if (showBest)
			{
				string bestString = " (-)";

				// Global.LevelScore is indexed from 0 while levels start at 1, and -1 means no
				// score is stored, which leaves " (-)".
				if (Global.LevelScore[Global.CurrentLevel - 1] != -1)
				{
					bestString = " (" + Global.LevelScore[Global.CurrentLevel - 1].ToString() + "%)";
				}

				// Example: pollution level 17 with a stored best of 42 gives "%17 (42%)", and with
				// no best gives "%17 (-)".
				this.text = "%" + GameScreen.PollutionLevel.ToString() + bestString;
			}
			else
			{
				this.text = "%" + GameScreen.PollutionLevel.ToString();
			}
		}

		public override void Render()
		{
			// The shadow is 2 px right and 4 px down and is drawn first, so the black text covers
			// it.
			Vector2 shadowPos = new Vector2(position.X + 2, position.Y + 4);

			Shark.SpriteBatch.DrawString(font, text, shadowPos, Color.White);
			Shark.SpriteBatch.DrawString(font, text, position, color);
		}
	}
}
