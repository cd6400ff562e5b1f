using System;
using PelmeVex;
using Microsoft.Xna.Framework;

namespace greenTechPlus
{
    /// <summary>
    /// Each frame it moves toward the spinner; reaching the zone or the spinner removes it, adds
    /// pollution and spawns four debris entities.
    /// </summary>
    class Pollution : Entity
    {
        public Pollution()
        {
            SetSprite(Shark.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("hdimages/pollutionsprite"));
            origin = new Vector2(sprite.Width * .5f, sprite.Height * .5f);

            SetCollisionType("pollution");
            SetCollisionRectangle(new Rectangle(0, 0, sprite.Width, sprite.Height));
            mask = true;
        }

        // Move towards the spinner
        public override void Update()
        {
            base.Update();

            // The X term is negated while Y is not, so the angle convention of PointDirection is
            // assumed here; changing either sign breaks homing.
            float moveDir = MathHelper.ToRadians(Shark.PointDirection(position.X, position.Y, Spinner.Pos.X, Spinner.Pos.Y));
            position.X += GameScreen.MoveSpeed * -(float)(Math.Cos(moveDir));
            position.Y += GameScreen.MoveSpeed * (float)(Math.Sin(moveDir));

            // Check to see if the pollution hit the zone
            // (the origin is subtracted because the collision box is measured from its top-left)
            if (Collide("HPzone", (int)position.X - (int)origin.X, (int)position.Y - (int)origin.Y) != null)
            {
                // Raise the pollution level, remove this, and spawn debris 
                for (int i = 0; i < 4; ++i)
                {
                    PollutionDebris debris = new PollutionDebris();
                    debris.Init(position);
                    Shark.ActiveScreen.AddEntity(debris);
                }

                Shark.ActiveScreen.RemoveEntity(this);

                if (!Global.DEBUG_MODE)
                {
                    // The zone adds 10 and the spinner 20; debug mode adds nothing.
                    GameScreen.PollutionLevel += 10;
                }

                // The count drops on each removal so spawning can keep track of live pollution.
                GameScreen.PollutionCount--;
                SoundManager.PlaySound("pollColZone");
            }

            // Only checked when the zone was not hit, so one frame touching both counts once.
            else if (Collide("spinner", (int)position.X - (int)origin.X, (int)position.Y - (int)origin.Y) != null)
            {
                // Raise the pollution level, remove this, and spawn debris 
                for (int i = 0; i < 4; ++i)
                {
                    PollutionDebris debris = new PollutionDebris();
                    debris.Init(position);
                    Shark.ActiveScreen.AddEntity(debris);
                }

                Shark.ActiveScreen.RemoveEntity(this);

                if (!Global.DEBUG_MODE)
                {
                    GameScreen.PollutionLevel += 20;
                }

                GameScreen.PollutionCount--;
                SoundManager.PlaySound("pollColSpinner");
            }
        }
    }
}
