/*
 * Player-controlled hurricane that starts inactive and hidden, reads the keyboard and the first
 * gamepad each Update, and publishes its position in the static Pos. The held button sets
 * GameScreen.MoveSpeed, and Start or a disconnected pad sets GameScreen.GamePaused. Depending on
 * Global.MoveType, the stick or D-pad moves it either in 48-pixel steps or freely. Alarms drive
 * the rest: moveAlarm re-enables stepping, spinAlarm turns it, pauseAlarm re-enables pausing and
 * ghostAlarm spawns fading SpinnerGhost trails.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using PelmeVex;
#endregion

namespace greenTechPlus
{
    class Spinner : Entity
    {
        KeyboardState ks;
        GamePadState gs;
        GamePadState oldGamePadState;

        

        float moveSpeed = 48;

        /// <summary>
        /// Written at the end of every Update, including the frozen path, so code without a
        /// reference can read the spinner's position.
        /// </summary>
        public static Vector2 Pos;

        Alarm moveAlarm;
        Alarm spinAlarm;
        Alarm pauseAlarm;
        Alarm ghostAlarm;

        Vector2 previousPosition = Vector2.Zero;

        bool canMove = true;
        bool canPause = true;

        Vector2 prevMoveDir = Vector2.Zero;

        bool ghostTime = false;

        bool moveOverride = false;

        Texture2D fastSlowTex;

        MoveSpeed gameSpeed = MoveSpeed.Normal;

        MoveType moveType = MoveType.Fixed;

        int prevMoveCount = 0;

        public Spinner()
        {
            SetSprite(Shark.Content.Load<Texture2D>("hdimages/hurricane"));

            position = new Vector2(520, 252);
            origin = new Vector2(sprite.Width * 0.5f, sprite.Height * 0.5f);

            SetCollisionType("spinner");

            depth = 0.4f;
            
            SetCollisionRectangle(new Rectangle(0, 0, sprite.Width, sprite.Height));
            moveAlarm = AddAlarm(100, ALARMTYPE.NONLOOP, SetMoveTrue);
            spinAlarm = AddAlarm(300, ALARMTYPE.LOOP, Rotate);
            ghostAlarm = AddAlarm(0, ALARMTYPE.NONLOOP, CreateGhost);
            // With mask set, Collide compares pixels from the sprite's maskColor whenever this
            // spinner is involved.
            mask = true;

            active = false;
            visible = false;

            fastSlowTex = Shark.Content.Load<Texture2D>("hdimages/fastslow");
            moveType = (MoveType)Global.MoveType;
        }

        public override void Update()
        {
            base.Update();

            ks = Keyboard.GetState();
            gs = GamePad.GetState(Shark.PlayerOne);

            // After SetMoveFalse the spinner only republishes Pos. Speed, pause and movement are
            // skipped, oldGamePadState stops updating, and nothing here clears moveOverride.
            if (moveOverride)
            {
                Pos = position;
                return;
            }

            // A wins over S or B when both are held; releasing everything returns the speed to 1.0
            // on every Update.
            if (ks.IsKeyDown(Keys.A) | gs.Buttons.A == ButtonState.Pressed)
            {
                GameScreen.MoveSpeed = 2.0f;
                gameSpeed = MoveSpeed.Fast;
            }
            else if (ks.IsKeyDown(Keys.S) | gs.Buttons.B == ButtonState.Pressed)
            {
                GameScreen.MoveSpeed = 0.5f;
                gameSpeed = MoveSpeed.Slow;
            }
            else
            {
                GameScreen.MoveSpeed = 1.0f;
                gameSpeed = MoveSpeed.Normal;
            }

            // && binds before ||, so this fires on a fresh Start press (compared with the last
            // Update's pad) or whenever the pad is disconnected. canPause then limits it to once
            // until EnablePause runs.
            if (gs.Buttons.Start == ButtonState.Pressed &&
                oldGamePadState.Buttons.Start != ButtonState.Pressed || !gs.IsConnected)
            {
                if (canPause)
                {
                    GameScreen.GamePaused = true;
                    pauseAlarm = AddAlarm(30, ALARMTYPE.NONLOOP, EnablePause);
                    canPause = false;
                }
            }

            // While the Guide is visible this runs every Update, pausing again and queuing another
            // EnablePause alarm each time.
            if (Guide.IsVisible)
            {
                GameScreen.GamePaused = true;
                pauseAlarm = AddAlarm(30, ALARMTYPE.NONLOOP, EnablePause);
                canPause = false;
            }

            if (canMove)
            {
                if (moveType == MoveType.Fixed)
                {
                    bool move = false;
                    Vector2 movePos = Vector2.Zero;
                    // The stick's Y axis is positive upward, opposite to screen Y, so Up
                    // subtracts. Each bound checks the position before the step, so a step may end
                    // past it: X 104 moves left to 56.
                    if (gs.ThumbSticks.Left.X < -0.2f || gs.DPad.Left == ButtonState.Pressed)
                    {
                        if (position.X > 100)
                        {
                            movePos.X -= moveSpeed;
                            move = true;
                        }
                    }

                    if (gs.ThumbSticks.Left.X > 0.2f || gs.DPad.Right == ButtonState.Pressed)
                    {
                        if (position.X < 992)
                        {
                            movePos.X += moveSpeed;
                            move = true;
                        }
                    }
                    if (gs.ThumbSticks.Left.Y > 0.2f || gs.DPad.Up == ButtonState.Pressed)
                    {
                        if (position.Y > 192)
                        {
                            movePos.Y -= moveSpeed;
                            move = true;
                        }
                    }
                    if (gs.ThumbSticks.Left.Y < -0.2f || gs.DPad.Down == ButtonState.Pressed)
                    {
                        if (position.Y < 556)
                        {
                            movePos.Y += moveSpeed;
                            move = true;
                        }
                    }

                    // The ghost is placed at the old position before the move. Holding the same
                    // step raises prevMoveCount to at most 5, and the delay 50 - 9 * count passed
                    // to moveAlarm runs 50, 41, 32, 23, 14, 5. Any other step, diagonals included,
                    // restarts at 50.
                    if (move)
                    {
                        Shark.ActiveScreen.AddEntity(new SpinnerGhost(this.position, this.rotation));
                        position += movePos;
                        // Blocks stepping until moveAlarm fires SetMoveTrue.
                        canMove = false;
                        if (movePos == prevMoveDir)
                        {
                            if (prevMoveCount < 5)
                                prevMoveCount++;
                        }
                        else
                        {
                            prevMoveCount = 0;
                        }
                        moveAlarm.Time(50 - (10 - 1) * prevMoveCount);
                        prevMoveDir = movePos;

                    }
                }
                else
                {
                    // Free mode: the D-pad gives 10 pixels per axis, and a stick past the 0.2 dead
                    // zone overrides that axis with up to 12 pixels; stick X 0.5 gives 6.
                    bool move = false;
                    Vector2 movePos = Vector2.Zero;
                    if (gs.DPad.Left == ButtonState.Pressed && position.X > 80)
                    {
                        movePos.X -= 10;
                        move = true;
                    }

                    if (gs.DPad.Right == ButtonState.Pressed && position.X < 1012)
                    {
                        movePos.X += 10;
                        move = true;
                    }
                    if (gs.DPad.Up == ButtonState.Pressed && position.Y > 160)
                    {
                        movePos.Y -= 10;
                        move = true;
                    }
                    if (gs.DPad.Down == ButtonState.Pressed && position.Y < 584)
                    {
                        movePos.Y += 10;
                        move = true;
                    }

                    if (gs.ThumbSticks.Left.X < -0.2f && position.X > 80)
                    {
                        movePos.X = gs.ThumbSticks.Left.X * 12;
                        move = true;
                    }

                    if (gs.ThumbSticks.Left.X > 0.2f && position.X < 1012)
                    {
                        movePos.X = gs.ThumbSticks.Left.X * 12;
                        move = true;
                    }

                    if (gs.ThumbSticks.Left.Y > 0.2f && position.Y > 160)
                    {
                        movePos.Y = -gs.ThumbSticks.Left.Y * 12;
                        move = true;
                    }

                    if (gs.ThumbSticks.Left.Y < -0.2f && position.Y < 584)
                    {
                        movePos.Y = -gs.ThumbSticks.Left.Y * 12;
                        move = true;
                    }

                    if (move)
                    {
                        // ghostTime is set by CreateGhost, which ghostAlarm first calls with time
                        // 0. The first move after that passes 30 to ghostAlarm.Time and clears the
                        // flag, so no further call happens here until CreateGhost runs again.
                        if (ghostTime)
                        {
                            ghostAlarm.Time(30);
                            ghostTime = false;
                        }
                        position += movePos;
                    }
                }
            }

            Pos = position;
            oldGamePadState = gs;
        }

        private void SetMoveTrue()
        {
            canMove = true;
        }

        /// <summary>
        /// Lowers rotation by 0.2 radians each time the looping spinAlarm fires.
        /// </summary>
        private void Rotate()
        {
            rotation -= 0.2f;
        }

        private void EnablePause()
        {
            canPause = true;
        }

        private void CreateGhost()
        {
            Shark.ActiveScreen.AddEntity(new SpinnerGhost(this.position, this.rotation));
            ghostTime = true;
        }

        /// <summary>
        /// Freezes the spinner for good; moveOverride is never reset in this class.
        /// </summary>
        public void SetMoveFalse()
        {
            moveOverride = true;
        }

        public override void Render()
        {
            base.Render();

            // The fastslow texture holds two 20-pixel icons side by side, x 0 for fast and x 20
            // for slow, drawn 16 pixels right of and below position. Normal speed draws none.
            if (gameSpeed == MoveSpeed.Fast)
            {
                Shark.SpriteBatch.Draw(fastSlowTex,
                    new Rectangle((int)position.X + 16, (int)position.Y + 16, 20, 20),
                    new Rectangle(0, 0, 20, 20),
                    color
                    );
            }
            else if (gameSpeed == MoveSpeed.Slow)
            {
                Shark.SpriteBatch.Draw(fastSlowTex,
                    new Rectangle((int)position.X + 16, (int)position.Y + 16, 20, 20),
                    new Rectangle(20, 0, 20, 20),
                    color
                    );
            }
        }
    }
}
