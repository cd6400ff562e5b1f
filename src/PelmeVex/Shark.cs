using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using greenTechPlus;

namespace PelmeVex
{
    /// <summary>
    /// The engine's static hub: the game's shared services, the screens, the player and the save
    /// device, plus the maths helpers entities use.
    /// </summary>
    class Shark
    {
        #region Fields
        public static GameTime GameTime;
        public static SpriteBatch SpriteBatch;
        public static ContentManager Content;
        public static GraphicsDevice GraphicsDevice;
        public static Random Random;
        public static ScreenManager ScreenManager;
        public static SoundManager SoundManager;

        /// <summary>
        /// The screen added last; entities add to and collide within it.
        /// </summary>
        public static Screen ActiveScreen;
        public static Screen PreviousScreen;

        /// <summary>
        /// The pad that pressed Start on the title screen.
        /// </summary>
        public static PlayerIndex PlayerOne = PlayerIndex.One;

        /// <summary>
        /// The save device; null until StorageDevice is first called.
        /// </summary>
        public static EasyStorage.SaveDevice GameStorage;

        private static Game game;
        #endregion

        public Shark(Game game)
        {
            Shark.game = game;
        }

        #region Storage
        /// <summary>
        /// Starts choosing a save device for the player; GameStorage raises DeviceSelected once it
        /// is chosen. There is one device here, whichever player chooses it.
        /// </summary>
        public static void StorageDevice(PlayerIndex player)
        {
            if (GameStorage == null)
            {
                GameStorage = new EasyStorage.SaveDevice(game);
                game.Components.Add(GameStorage);
            }
            GameStorage.PromptForDevice();
        }

        /// <summary>
        /// The chosen storage device, or null while none has been chosen.
        /// </summary>
        public static Microsoft.Xna.Framework.Storage.StorageDevice GetStorageDevice
        {
            get { return GameStorage == null ? null : GameStorage.Device; }
        }

        /// <summary>
        /// Player one must be signed in, and not as a guest, to save or load.
        /// </summary>
        public static bool CanSaveOrLoad()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[PlayerOne];
            return gamer != null && !gamer.IsGuest;
        }
        #endregion

        public static MonitorOverlay GetMonitorOverlay()
        {
            foreach (Screen screen in ScreenManager.GetScreens())
            {
                if (screen is MonitorOverlayScreen)
                {
                    return ((MonitorOverlayScreen)screen).GetMonitor();
                }
            }
            return null;
        }

        #region Maths
        /// <summary>
        /// Direction in degrees from (x1, y1) to (x2, y2), measured from the negative X axis
        /// toward positive Y: moving by (-cos, sin) of it heads for the second point.
        /// </summary>
        public static float PointDirection(float x1, float y1, float x2, float y2)
        {
            return MathHelper.ToDegrees((float)Math.Atan2(y2 - y1, x1 - x2));
        }

        /// <summary>
        /// A random whole number from min to max, both included.
        /// </summary>
        public static int GetRandomInt(int min, int max)
        {
            return Random.Next(min, max + 1);
        }

        public static float GetRandomFloat(float min, float max)
        {
            return min + (float)Random.NextDouble() * (max - min);
        }

        public static Vector2 GetRandomVector2(float minX, float maxX, float minY, float maxY)
        {
            return new Vector2(GetRandomFloat(minX, maxX), GetRandomFloat(minY, maxY));
        }

        /// <summary>
        /// The axis-aligned box around a rectangle moved by a transform.
        /// </summary>
        public static Rectangle CalculateBoundingRectangle(Rectangle rectangle, Matrix transform)
        {
            Vector2[] corners = {
                                    new Vector2(rectangle.Left, rectangle.Top),
                                    new Vector2(rectangle.Right, rectangle.Top),
                                    new Vector2(rectangle.Left, rectangle.Bottom),
                                    new Vector2(rectangle.Right, rectangle.Bottom)
                                };
            Vector2 min = new Vector2(float.MaxValue);
            Vector2 max = new Vector2(float.MinValue);
            foreach (Vector2 corner in corners)
            {
                Vector2 moved = Vector2.Transform(corner, transform);
                min = Vector2.Min(min, moved);
                max = Vector2.Max(max, moved);
            }
            return new Rectangle((int)min.X, (int)min.Y, (int)(max.X - min.X), (int)(max.Y - min.Y));
        }

        /// <summary>
        /// True where two unrotated colour arrays, laid out in their boxes, both have a pixel with
        /// non-zero alpha.
        /// </summary>
        public static bool IntersectPixels(Rectangle rectangleA, Color[] dataA,
            Rectangle rectangleB, Color[] dataB)
        {
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The same test for transformed sprites: each pixel of A is carried into B's texture
        /// space.
        /// </summary>
        public static bool IntersectPixels(Matrix transformA, int widthA, int heightA, Color[] dataA,
            Matrix transformB, int widthB, int heightB, Color[] dataB)
        {
            Matrix transformAToB = transformA * Matrix.Invert(transformB);

            // One step along A's X or Y axis moves this far in B's space.
            Vector2 stepX = Vector2.TransformNormal(Vector2.UnitX, transformAToB);
            Vector2 stepY = Vector2.TransformNormal(Vector2.UnitY, transformAToB);
            Vector2 rowStart = Vector2.Transform(Vector2.Zero, transformAToB);

            for (int yA = 0; yA < heightA; yA++)
            {
                Vector2 positionInB = rowStart;
                for (int xA = 0; xA < widthA; xA++)
                {
                    int xB = (int)Math.Round(positionInB.X);
                    int yB = (int)Math.Round(positionInB.Y);
                    if (xB >= 0 && xB < widthB && yB >= 0 && yB < heightB)
                    {
                        if (dataA[xA + yA * widthA].A != 0 && dataB[xB + yB * widthB].A != 0)
                        {
                            return true;
                        }
                    }
                    positionInB += stepX;
                }
                rowStart += stepY;
            }
            return false;
        }
        #endregion
    }
}
