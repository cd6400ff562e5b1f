namespace greenTechPlus
{
	// Just displays a floppy icon to let the player know the game is saving their level data.
    class SaveIcon : PelmeVex.Text
    {
        Microsoft.Xna.Framework.Graphics.Texture2D saveIcon;
        
        public SaveIcon()
        {
            this.saveIcon = PelmeVex.Shark.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("hdimages/floppy");
            this.text = "Saving";
            this.font = PelmeVex.Shark.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("fonts/pollFont");
            // Depth 0.5 is used for both the icon and the text, so they sort together in the
            // back-to-front batch.
            this.depth = 0.5f;
            this.position = new Microsoft.Xna.Framework.Vector2(810, 560);
            // Hidden until SaveLevelData enables it.
            this.visible = false;
        }

        // Standard XNA Render method to draw the content.
        public override void Render()
        {
            PelmeVex.Shark.SpriteBatch.Draw(this.saveIcon, new Microsoft.Xna.Framework.Vector2(910, 540), null, Microsoft.Xna.Framework.Color.White,
                         0.0f, Microsoft.Xna.Framework.Vector2.Zero, 1.0f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, this.depth);
            
            base.Render();
        }
    }
}
