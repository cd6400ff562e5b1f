/*
 * A faint full-screen sweep line that moves down 20 px per update and wraps back above the screen,
 * drawn with additive blending.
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
	class RefreshLine : Entity
	{
		public RefreshLine()
        {
			this.SetSprite(Shark.Content.Load<Texture2D>("hdimages/screenrefresher"));
            this.depth = 0f;
			this.collidable = false;
			this.color = Color.White * 0.2f;

			position = new Vector2(0, -1 * 400);
        }

        public override void Update()
        {
            base.Update();

			// Example: the line climbs to 700, then 720, and once above 704 it jumps to -720 and
			// starts again.
			if (position.Y > 704f)
			{
				position.Y = -720f;
			}
			else
			{
				position.Y += 20;
			}
        }

		public override void Render()
		{
			// Ends the shared batch and restarts it with additive blending just for this sprite,
			// then restarts it with BackToFront alpha blending, so drawing after this call goes
			// into an open batch.
			Shark.SpriteBatch.End();
			Shark.SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.Additive);

			Shark.SpriteBatch.Draw(sprite, position, null, color, rotation, origin, 1.0f, this.flip, depth);

			Shark.SpriteBatch.End();
			Shark.SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
		}
	}
}
