/*
 * Draws one level-select box: a text label over a black panel with a 2 px silver border, plus
 * optional icons. The constructor builds both rectangles from the given top-left corner, then
 * moves the text anchor to the box's horizontal centre, 10 px down, and centre-aligns it. Update
 * lightens the panel while the box is selected, and Render draws the border, panel, text, the
 * A-button icon when selected, and at most one status icon. The Got* methods set which status icon
 * shows, and at most one of their flags is ever true.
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
	class LevelBox : Text
	{
		PelmeVex.DrawableRectangle startRect;
		PelmeVex.DrawableRectangle backRect;
		bool activeBox;
		Texture2D buttonATex;
		Texture2D medalTex;
		Texture2D tickTex;
		Texture2D lockTex;
		bool gotMedal;
		bool gotTick;
		bool gotLock;

		public bool BoxSelected
		{
			get { return activeBox; }
			set { activeBox = value; }
		}

		public LevelBox(Vector2 position, string text)
		{
			this.font = Shark.Content.Load<SpriteFont>("fonts/hudText");
			this.depth = 0.011f;
			this.text = text;
			this.color = Color.White;
			this.position = position;

			// The panel is 160 by 250 at the given corner, and the border rect sits 2 px up and
			// left and is 4 px larger, leaving a 2 px silver edge on each side.
			startRect = new PelmeVex.DrawableRectangle(new Rectangle((int)(position.X), (int)(position.Y), 160, 250), Color.Black, 0.011f);
			backRect = new PelmeVex.DrawableRectangle(new Rectangle((int)(position.X - 2), (int)(position.Y - 2), 164, 254), Color.Silver, 0.011f);

			// Example: a box at (100, 50) gets its text anchor at (180, 60), and all icon
			// positions below are measured from this anchor.
			this.position = new Vector2(position.X + 80, position.Y + 10);
			Align(TextAlign.Center);

			buttonATex = Shark.Content.Load<Texture2D>("hdimages/xboxButtonA");
			medalTex = Shark.Content.Load<Texture2D>("hdimages/medal");
			tickTex = Shark.Content.Load<Texture2D>("hdimages/checkmark");
			lockTex = Shark.Content.Load<Texture2D>("hdimages/lock");
		}

		public override void Update()
		{
			base.Update();

			if (activeBox)
			{
				// Black at 35 % lets the background show through, which is what marks the selected
				// box.
				startRect.Color = Color.Black * 0.35f;
			}
			else
			{
				startRect.Color = Color.Black * 1f;
			}
		}

		public override void Render()
		{
			// The border is drawn before the panel and the text after both, so each layer sits
			// over the last.
			backRect.Render();
			startRect.Render();
			base.Render();

			if (activeBox)
			{
				// The A icon is forced to 44 by 44 px, 160 px below the text anchor, and status
				// icons keep their own size 80 px below it.
				Shark.SpriteBatch.Draw(buttonATex, new Rectangle((int)position.X - 20, (int)position.Y + 160, 44, 44), Color.White);
			}

			// Medal wins over tick and tick over lock, though the setters below already keep only
			// one flag on.
			if (gotMedal)
			{
				Shark.SpriteBatch.Draw(medalTex, new Rectangle((int)position.X - 20, (int)position.Y + 80, medalTex.Width, medalTex.Height), Color.White);
			}
			else if (gotTick)
			{
				Shark.SpriteBatch.Draw(tickTex, new Rectangle((int)position.X - 20, (int)position.Y + 80, tickTex.Width, tickTex.Height), Color.White);
			}
			else if (gotLock)
			{
				Shark.SpriteBatch.Draw(lockTex, new Rectangle((int)position.X - 20, (int)position.Y + 80, lockTex.Width, lockTex.Height), Color.White);
			}
		}

		public void TextStringAlign(string text, TextAlign align)
		{
			this.text = text;
			Align(align);
		}

		#region Medal Testing
		public void GotNone()
		{
			gotMedal = false;
			gotTick = false;
			gotLock = false;
		}

		public void GotMedal()
		{
			gotMedal = true;
			gotTick = false;
			gotLock = false;
		}

		public void GotTick()
		{
			gotMedal = false;
			gotTick = true;
			gotLock = false;
		}

		public void GotLock()
		{
			gotMedal = false;
			gotTick = false;
			gotLock = true;
		}
		#endregion
	}
}
