/*
 * Fading copy of the hurricane sprite left at a given position and rotation. Each Update lowers
 * alpha by 0.05 and tints White by it. The ghost removes itself from the active screen once alpha
 * reaches zero or below, after about 20 Updates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class SpinnerGhost : Entity
    {
        float alpha = 1.0f;
        public SpinnerGhost(Vector2 position, float rotation)
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/hurricane"));
            origin = new Vector2(sprite.Width * 0.5f, sprite.Height * 0.5f);

            depth = 0.45f;
            this.position = position;
            this.rotation = rotation;
            color = Color.White * alpha;
        }

        public override void Update()
        {
            base.Update();

            if (alpha > 0)
            {
                alpha -= 0.05f;
            }
            else
            {
                Shark.ActiveScreen.RemoveEntity(this);
            }
            color = Color.White * alpha;
        }
    }
}
