/*
 * Shows "Signed in as" and the gamer name, right-aligned at (890,80). The gamer picture is drawn
 * just to its right through a desaturate shader in its own batch.
 */
using System.Collections.Generic;
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace greenTechPlus
{
    class GamertagInfoIcon : Text
    {
        Texture2D gamerPic;
        Effect effect;
        public GamertagInfoIcon(string name, Texture2D gamerPic)
        {
            string gamerTag = name;
            // A name longer than 18 characters keeps its first 15 plus "...", so a 20-character
            // name becomes 18 characters. Names of 18 or fewer are kept whole.
            if (gamerTag.Length > 18)
            {
                gamerTag = gamerTag.Remove(15, gamerTag.Length - 15);
                gamerTag += "...";
            }
            text = string.Format("Signed in as\n{0}", gamerTag);
            font = Shark.Content.Load<SpriteFont>("fonts/pollFont");
            effect = Shark.Content.Load<Effect>("fx/desaturate");
            this.gamerPic = gamerPic;
            position = new Vector2(890, 80);
            Align(TextAlign.Right);
            depth = 0.5f;
        }
        public override void Render()
        {
            base.Render();
            Shark.SpriteBatch.End();
            // The picture gets a separate Immediate batch so the shader pass applied next affects
            // this draw. Afterwards the batch is reopened with alpha blending for later entities.
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
            effect.CurrentTechnique.Passes[0].Apply();
            Shark.SpriteBatch.Draw(gamerPic, new Vector2(900, 80), null, Color.White * 0.0f, 0, Vector2.Zero, 1f, SpriteEffects.None, depth);
            Shark.SpriteBatch.End();
            Shark.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
        }
        
    }
}
