/*
 * Makes a translucent scanline sprite flicker by using two alarms that re-arm each other. When the
 * draw alarm fires it rolls a random number; on 0 the line appears at a random position and the
 * end alarm hides it 60 units later. Hiding re-arms the draw alarm for 60 units.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace greenTechPlus
{
    class Scanline : Entity
    {
        private Alarm drawAlarm;
        private Alarm endAlarm;

        public Scanline()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/scanline"));
            depth = 0.02f;
            collidable = false;
            color = Color.White * 0.65f;
            position = new Vector2(0f, 200f);
            visible = false;
            drawAlarm = AddAlarm(5f, ALARMTYPE.NONLOOP, SetVisible);
            endAlarm = AddAlarm(0f, ALARMTYPE.NONLOOP, SetInvisible);
        }

        private void SetVisible()
        {
            int num = Shark.GetRandomInt(0, 10);
            if (num == 0)
            {
                visible = true;
                position = Shark.GetRandomVector2(0f, 0f, 0f, 544f);
                endAlarm.Time(60f);
            }
            else
            {
                // On a miss it tries again after 30 units instead of 60.
                drawAlarm.Time(30f);
            }
        }

        private void SetInvisible()
        {
            visible = false;
            drawAlarm.Time(60f);
        }
    }
}
