using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace greenTechPlus
{
    /// <summary>
    /// Shows a tutorial's pages one at a time in the black text panel at y 410 to 610.
    /// </summary>
    class TutorialText : Text
    {
        string[] pages;
        int page = 0;

        public TutorialText(string[] pages)
        {
            font = Shark.Content.Load<SpriteFont>("fonts/tutorialFont");
            this.pages = pages;
            text = pages[0];
            position = new Vector2(544, 430);
            // In front of the panel's 0.11 and 0.12.
            depth = 0.1f;
            color = Color.White;
            Align(TextAlign.Center);
        }

        /// <summary>
        /// Moves to the next page; the last page stays.
        /// </summary>
        public void ChangeString()
        {
            if (page < pages.Length - 1)
            {
                page++;
                text = pages[page];
                Align(TextAlign.Center);
            }
        }
    }
}
