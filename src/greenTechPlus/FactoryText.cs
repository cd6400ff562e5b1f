/*
 * Shows an integer in the poll font. Init sets the number and places it 10 pixels right of and
 * below the given point, so (100,200) becomes (110,210).
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class FactoryText : Text
    {
        public FactoryText()
        {
            font = Shark.Content.Load<SpriteFont>("fonts/pollFont");
            depth = 0.400f;
        }
        public override void Update()
        {
            base.Update();
        }
        public void Init(int number, Vector2 position)
        {
            text = number.ToString();
            this.position = new Vector2(position.X + 10, position.Y + 10);
        }
    }
}
