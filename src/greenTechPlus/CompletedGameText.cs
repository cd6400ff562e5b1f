/*
 * Multi-line message centred on a fixed point. ChangeText splits the string at newlines and stores
 * each line with its measured width at the same index. Render draws every line centred on
 * position.X, each one 36 pixels below the one before.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using PelmeVex;

namespace greenTechPlus
{
    class CompletedGameText : Text
    {
        List<string> lines = new List<string>();
        List<float> lineWidths = new List<float>();

        public CompletedGameText()
        {
            font = Shark.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("fonts/tutorialFont");
            position = new Vector2(544, 476);
            depth = 0.3f;
            color = Color.White;
            
        }

        public void ChangeText(string newString)
        {
            lines.Clear();
            lineWidths.Clear();
            string[] newLines = newString.Split('\n');
            foreach (string s in newLines)
            {
                
                lineWidths.Add(font.MeasureString(s).X);
                lines.Add(s);
            }
        }

        public override void Render()
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // A 200-pixel line at index 2 is drawn starting at x 444 and y 548.
                Shark.SpriteBatch.DrawString(font, lines[i],
                    new Vector2(position.X - lineWidths[i] / 2, position.Y + i * 36),
                    color);
            }
        }
    }
}
