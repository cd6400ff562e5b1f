/*
 * A centred "PRESS START" prompt whose grey level is changed at random by a looping alarm of 300.
 */
using PelmeVex;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace greenTechPlus
{
    class StartText : Text
    {

        public StartText() 
            : base()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            text = "PRESS START";
            position = new Vector2(544, 440);
            depth = 0.5f;
            color = Color.White;
            AddAlarm(300, PelmeVex.ALARMTYPE.LOOP, ChangeColor);
            Align(TextAlign.Center);
        }

        private void ChangeColor()
        {
            // Picks one value between 0.6 and 1.0 for all three channels, so the text stays
            // grey-to-white and never tints.
            float c = Shark.GetRandomFloat(0.6f, 1.0f);
            color = new Color(c, c, c);
        }
    }
}
