/*
 * Positioned sprite with collision: each Update rebuilds a world matrix from origin, rotation and
 * position and refreshes the bounding rectangle from it. Collide and CollideWith test that
 * rectangle, moved to a probe point, against other entities on Shark.ActiveScreen. SetSprite and
 * SetMask load texture pixels into maskColor for the per-pixel tests used when either entity has a
 * mask.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PelmeVex
{
    /// <summary>
    /// A class for any object or "actor" in the game that has
    /// a spatial position on screen.
    /// </summary>
    public class Entity : Core
    {
        #region Fields
        protected Vector2 origin = Vector2.Zero;

        public Vector2 position = Vector2.Zero;

        protected Color color = Color.White;

        protected bool collidable = true;
        protected string collisionType = "";

        protected Rectangle boundingRect;
        protected Matrix matrix;
        protected bool mask = false;

        protected Texture2D sprite;
        protected Texture2D maskSprite;
        protected Color[] maskColor;

        protected SpriteEffects flip;

        protected bool added = true;

        protected bool transformed = false;

        public float depth;

        protected float rotation;

        protected bool persistant = false;

        #endregion

        #region Other Methods
        public Entity()
        {
            matrix = Matrix.Identity;
        }

        public override void Update()
        {
            base.Update();

            // Applied left to right to a point, this moves the origin to zero, rotates about it,
            // then places it at position.
            matrix =
                Matrix.CreateTranslation(new Vector3(-origin, 0.0f)) *
                Matrix.CreateRotationZ(rotation) *
                Matrix.CreateTranslation(new Vector3(position, 0.0f));

            // With rotation, the box is derived from the sprite's full rectangle under the matrix,
            // so sprite must be set. Unrotated, only X and Y move and Width and Height stay as
            // SetCollisionRectangle left them: position (520, 252) with origin (32, 32) gives X
            // 488, Y 220.
            if (rotation != 0)
            {
                transformed = true;
                boundingRect = Shark.CalculateBoundingRectangle(
                    new Rectangle(0, 0, sprite.Width, sprite.Height), matrix);
            }
            else
            {
                transformed = false;
                boundingRect.X = (int)position.X - (int)origin.X;
                boundingRect.Y = (int)position.Y - (int)origin.Y;
            }
        }

        public override void Render()
        {
            Shark.SpriteBatch.Draw(sprite, position, null, color,
                rotation, origin, 1.0f, flip, depth);
        }

        /// <summary>
        /// Enable and Disable switch updating, drawing and collision together.
        /// </summary>
        public void Enable()
        {
            active = true;
            visible = true;
            collidable = true;
        }

        public void Disable()
        {
            active = false;
            visible = false;
            collidable = false;
        }

        public bool Persistant
        {
            get { return persistant; }
            set { persistant = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }


        /// <summary>
        /// Returns the first entity, in ActiveScreen.Entities() order, of the given collision type
        /// whose box meets this entity's box placed with its top-left at (x, y). Where either side
        /// has a mask, overlapping pixels are required too. Returns null if none match or added is
        /// false.
        /// </summary>
        public Entity Collide(string collisionType, int x, int y)
        {
            if (!added)
                return null;

            Rectangle doppelRect = new Rectangle(x, y, boundingRect.Width, boundingRect.Height);
            foreach (Entity entity in Shark.ActiveScreen.Entities())
            {
                if (entity != this && entity.collidable && entity.collisionType == collisionType &&
                    doppelRect.Intersects(entity.boundingRect))
                {
                    if (!mask && !entity.mask)
                        return entity;

                    // Per-pixel tests are made at the (x, y) probe too: the box there, or the
                    // matrix moved by as much as the box.
                    if (!transformed && !entity.transformed)
                    {
                        if (Shark.IntersectPixels(doppelRect, maskColor, entity.boundingRect,
                        entity.maskColor))
                            return entity;
                    }
                    else if (transformed || entity.transformed)
                    {
                        if (Shark.IntersectPixels(matrix * Matrix.CreateTranslation(x - boundingRect.X, y - boundingRect.Y, 0),
                            sprite.Width, sprite.Height, maskColor,
                            entity.matrix, entity.sprite.Width, entity.sprite.Height, entity.maskColor))
                        {
                            return entity;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Box-only variant against one given entity; it ignores collidable, collision type and
        /// masks.
        /// </summary>
        public bool CollideWith(Entity entity, int x, int y)
        {
            if (!added)
                return false;

            Rectangle doppelRect = new Rectangle(x, y, boundingRect.Width, boundingRect.Height);
            if (doppelRect.Intersects(entity.boundingRect))
                return true;
            return false;
        }

        public void SetCollisionRectangle(Rectangle rect)
        {
            boundingRect = rect;
        }

        public void SetCollisionMask()
        {

        }

        public void SetCollisionType(string collType)
        {
            collisionType = collType;
        }

        /// <summary>
        /// maskColor holds width * height pixels of the texture. If SetMask was called before
        /// SetSprite, its mask pixels are replaced by the sprite's while mask stays true.
        /// </summary>
        public void SetSprite(Texture2D sprite)
        {
            this.sprite = sprite;
            maskColor = new Color[sprite.Width * sprite.Height];
            this.sprite.GetData<Color>(maskColor);
        }

        /// <summary>
        /// Turns on pixel tests and replaces maskColor with this texture's pixels. The matrix-based
        /// test in Collide still passes sprite.Width and sprite.Height alongside it.
        /// </summary>
        public void SetMask(Texture2D sprite)
        {
            maskSprite = sprite;
            mask = true;
            maskColor = new Color[sprite.Width * sprite.Height];
            maskSprite.GetData<Color>(maskColor);
        }

        /// <summary>
        /// When both flags are true, FlipHorizontally and FlipVertically are combined into one
        /// SpriteEffects value.
        /// </summary>
        public void SetSpriteFlip(bool flipX, bool flipY)
        {
            if (flipX)
            {
                if (flipY)
                    flip = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
                else
                    flip = SpriteEffects.FlipHorizontally;
            }
            else
            {
                if (flipY)
                    flip = SpriteEffects.FlipVertically;
                else
                    flip = SpriteEffects.None;
            }
        }

        #endregion
    }
}
