/*
 * Non-colliding ring that turns 0.1 radians each time its looping 150 alarm fires. Integer
 * division truncates the centre, so a 65-pixel width gives 32.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using PelmeVex;

namespace greenTechPlus
{
    class SelectionRing : Entity
    {
        public SelectionRing()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/selectionRing"));

            depth = 0.49f;

            collidable = false;

            origin = new Vector2(sprite.Width / 2, sprite.Height / 2);

            AddAlarm(150, ALARMTYPE.LOOP, RotateMe);
        }

        void RotateMe()
        {
            rotation += 0.1f;
        }
    }
}
