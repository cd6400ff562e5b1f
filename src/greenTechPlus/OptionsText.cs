/*
 * Shows one centred line of text at a fixed spot. ChangeText replaces the line and re-centres it
 * the same way the constructor does.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PelmeVex;

namespace greenTechPlus
{
    class OptionsText : Text
    {
        public OptionsText()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/hudText");
            text = "CHEESE";
            position = new Vector2(544f, 470f);
            color = Color.White;
            depth = 0.011f;
            Align(TextAlign.Center);
        }

        public void ChangeText(string changeText)
        {
            text = changeText;
            Align(TextAlign.Center);
        }
    }
}
