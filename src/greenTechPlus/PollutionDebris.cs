/*
 * Non-colliding debris that drifts each Update by 0.75 times a direction from
 * Shark.GetRandomVector2(-1, 1, -1, 1), set in Init. It removes itself from the active screen when
 * its non-looping 500 alarm fires.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using PelmeVex;

namespace greenTechPlus
{
    class PollutionDebris : Entity
    {
        public PollutionDebris()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/pollutedebris"));

            origin = new Vector2(sprite.Width * 0.5f, sprite.Height * 0.5f);

            depth = 0.5f;

            collidable = false;

            AddAlarm(500, ALARMTYPE.NONLOOP, KillMyself);
        }

        Vector2 direction = Vector2.Zero;
        public override void Update()
        {
            base.Update();

            position += direction * 0.75f;
        }


        public void Init(Vector2 position)
        {
            this.position = position;
            // Until Init runs, direction is zero and the debris stays where it is.
            direction = Shark.GetRandomVector2(-1, 1, -1, 1);
        }

        void KillMyself()
        {
            Shark.ActiveScreen.RemoveEntity(this);
        }

    }
}
