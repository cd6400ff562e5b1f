/*
 * An animated collector that takes in pollution entities it overlaps. Each hit removes the
 * pollution, lowers GameScreen.PollutionCount, plays a sound and counts collectState down.
 * collectState also serves as the animation frame. A hit that arrives when collectState is already
 * 0 also removes the collector and the spinner Init created.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using PelmeVex;

namespace greenTechPlus
{
    class PollutionCollector : AnimatedEntity
    {
        int collectState = 3;
        CollectorSpinner spinner;
        
        public PollutionCollector()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/pollutionCollector"));
            origin = new Vector2(20f, 20f);
            depth = 0.500f;
            spriteWidth = 40;
            spriteHeight = 40;
            SetCollisionRectangle(new Rectangle(0, 0, spriteWidth, spriteHeight));
            SetMask(Shark.Content.Load<Texture2D>("hdimages/collectorMask"));
            animationIndex = collectState;
        }
        public override void Update()
        {
            base.Update();
            // position is the sprite center (origin 20,20), so subtracting origin checks collision
            // from the sprite's top-left corner.
            Entity coll = Collide("pollution", (int)position.X - (int)origin.X, (int)position.Y - (int)origin.Y);
            if (coll != null)
            {
                // With Init(2), hits take collectState 2 to 1 to 0, and the third hit removes the
                // collector. The pollution from that last hit is still removed and counted.
                if (collectState > 0)
                {
                    collectState--;
                    animationIndex = collectState;

                }
                else
                {
                    Shark.ActiveScreen.RemoveEntity(this);
                    Shark.ActiveScreen.RemoveEntity(spinner);
                }

                Shark.ActiveScreen.RemoveEntity(coll);
                
                GameScreen.PollutionCount--;
                SoundManager.PlaySound("collectPollution");
            }
        }
        public void Init(int amount, Vector2 position)
        {
            this.position = position;
            // An amount of 3 shows frame 3 but counts from 4. The first hit still shows frame 3,
            // and that collector takes five pieces instead of four.
            animationIndex = collectState = amount;
            if (collectState == 3)
            {
                collectState = 4;
            }
            
            spinner = new CollectorSpinner();
            
            // The spinner is placed 16 pixels right of and below the collector's position.
            spinner.position = new Vector2(this.position.X + 16f, this.position.Y + 16f);
            Shark.ActiveScreen.AddEntity(spinner);
        }
    }
}
