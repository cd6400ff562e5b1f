/*
 * Shows a spinner sprite that never collides and starts on a random frame. A looping alarm set
 * every 150 time units calls RotateMe, which moves it one frame forward.
 */
namespace greenTechPlus
{
    class CollectorSpinner : PelmeVex.AnimatedEntity
    {
        public CollectorSpinner()
        {
            SetSprite(PelmeVex.Shark.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("hdimages/collectorSpinner"));
            depth = 0.49f;
            collidable = false;

            animationIndex = PelmeVex.Shark.GetRandomInt(0, 9);

            spriteWidth = 22;
            spriteHeight = 20;
            origin = new Microsoft.Xna.Framework.Vector2(11, 10);

            AddAlarm(150.0f, PelmeVex.ALARMTYPE.LOOP, RotateMe);
        }

        public override void Update()
        {
            base.Update();
        }

        private void RotateMe()
        {
            // Frames run up to 9 and then wrap, so 8 becomes 9 and 9 becomes 0.
            if (animationIndex < 9)
            {
                animationIndex++;
            }
            else
            {
                animationIndex = 0;
            }
        }
    }
    
}
