/*
 * Drives the player's ship in a battle scene as one static object that holds the sprite, speed,
 * health, reload counters and firing locks. Show turns the ship on by subscribing UpdateHandler to
 * Engine.GameUpdated, and Hide or KillEvents turns it off again. On each game tick the handler
 * runs, in order, movement, arrow-key steering, A/D broadside firing and reloading, wake
 * particles, the sinking check and the arena-bounds check. Firing spends shared cargo cannonballs
 * and adds shots to the shared cannonball list, and sinking or leaving the arena also acts on
 * EnemyShip, the interface bars and the world-map scene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using static OpenSea.Constants;
using System.Collections.Generic;

namespace OpenSea
{
    internal static class PlayerShip
    {
        /// <summary>
        /// The ship starts hidden and unsubscribed, with both reload counters at maxFireWait and
        /// both locks clear, so both broadsides are loaded until Show or Hide changes them.
        /// </summary>
        static PlayerShip()
        {
            active = false;
            turning = false;
            timer = 0;
            interval = 10;
            trackList = new List<WaterTrackParticle>();
            speed = 1.4f;
            fireWaitLeft = GameObjects.maxFireWait;
            stopFiringLeft = false;
            fireWaitRight = GameObjects.maxFireWait;
            stopFiringRight = false;
            health = MainDatabase.PlayerShip.maxHealth;
            velocity = Vector2.Zero;
            sprite = new Sprite(0, 0, "Textures/ship", Layers.Layer3, (byte)Draws.Camera2D);
            sprite.Hide();
        }

        #region "Field properties"
        static Sprite sprite;
        /// <summary>
        /// velocity is rebuilt from the heading on every Move, so it is always a unit vector and
        /// never carries over between ticks.
        /// </summary>
        static Vector2 velocity;
        static float timer;
        static readonly float interval;
        static float speed;
        static int health;
        /// <summary>
        /// The reload counters count up from 0 after a broadside and stop at maxFireWait, where the
        /// matching stopFiring flag clears again.
        /// </summary>
        static byte fireWaitLeft;
        static byte fireWaitRight;
        static bool stopFiringLeft;
        static bool stopFiringRight;
        static bool turning;
        static List<WaterTrackParticle> trackList;
        /// <summary>
        /// active records whether UpdateHandler is subscribed, so the handler is never added twice.
        /// </summary>
        static bool active;
        #endregion

        #region "Properties"
        public static Vector2 Position
        {
            get
            {
                return sprite.Position;
            }
            set
            {
                sprite.Position = value;
            }
        }
        public static Matrix PlayerShipMatrix
        {
            get
            {
                // The first translation moves the texture centre to the origin, so the rotation
                // turns about the centre, and the last translation places it at the sprite
                // position. For a 100x40 texture at (300,200), the local point (50,20) becomes
                // (0,0), stays there when rotated, and ends at (300,200).
                return Matrix.CreateTranslation(-sprite.SpriteTexture.Width / 2, -sprite.SpriteTexture.Height / 2, 0)
                    * Matrix.CreateRotationZ(sprite.Rotation) * Matrix.CreateTranslation(sprite.X, sprite.Y, 0);
            }
        }
        public static float Rotation
        {
            get
            {
                return sprite.Rotation;
            }
            set
            {
                sprite.Rotation = value;
            }
        }
        public static int Health
        {
            get
            {
                return health;
            }
            set
            {
                health = value;
            }
        }
        public static float Speed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }
        /// <summary>
        /// Despite the name, this returns the reload counter and not a flag, and a value equal to
        /// maxFireWait means fully loaded.
        /// </summary>
        public static byte LeftCannonsLoaded
        {
            get
            {
                return fireWaitLeft;
            }
            set
            {
                fireWaitLeft = value;
            }
        }
        public static byte RightCannonsLoaded
        {
            get
            {
                return fireWaitRight;
            }
            set
            {
                fireWaitRight = value;
            }
        }
        public static Sprite ShipSprite
        {
            get
            {
                return sprite;
            }
            set
            {
                sprite = value;
            }
        }
        public static bool StopFiringLeft
        {
            get
            {
                return stopFiringLeft;
            }
            set
            {
                stopFiringLeft = value;
            }
        }
        public static bool StopFiringRight
        {
            get
            {
                return stopFiringRight;
            }
            set
            {
                stopFiringRight = value;
            }
        }
        #endregion

        private static void RegisterEvents()
        {
            if(!active)
            {
                Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateHandler);
                active = true;
            }
        }

        public static void KillEvents()
        {
            if(active)
            {
                Engine.GameUpdated -= UpdateHandler;
                active = false;
            }
        }

        /// <summary>
        /// Move reads turning before Conn sets it, so whether the ship accelerates on a tick
        /// depends on the keys seen on the tick before. CheckCoordLimits runs last because it may
        /// call Hide, which unsubscribes this handler.
        /// </summary>
        private static void UpdateHandler()
        {
            Move();
            Conn();
            Fire();
            AddWaterTrack();
            CheckHealth();
            CheckCoordLimits();
        }

        private static void Move()
        {
            // Position advances by speed units per tick along the current heading.
            velocity.X = (float)Math.Cos(sprite.Rotation);
            velocity.Y = (float)Math.Sin(sprite.Rotation);
            sprite.Position += speed * velocity;

            if (!turning)
                speed += MainDatabase.PlayerShip.accelerationRate;

            // Speed is divided by half the angle between heading and wind, taken the short way
            // round (0 to π). A gap under 2 radians raises speed, and a gap over 2 lowers it. For
            // example, a gap of 1 doubles speed and a gap of 3 takes a third off. A gap of exactly
            // 0 gives infinity, which the maxSpeed clamp below caps.
            float difference = Math.Abs((float)Math.IEEERemainder(MainDatabase.Nature.windDirection - sprite.Rotation, MathHelper.TwoPi));
            speed = speed / (difference / 2);
            // After the wind division, speed is clamped to the range from minimalShipSpeed to
            // maxSpeed.
            if (speed < GameObjects.minimalShipSpeed)
                speed = GameObjects.minimalShipSpeed;
            if (speed > MainDatabase.PlayerShip.maxSpeed)
                speed = MainDatabase.PlayerShip.maxSpeed;
        }

        private static void Conn()
        {
            KeyboardState newstate = Keyboard.GetState(); //keyboard state for moving
            // Right wins when both arrow keys are held, and a sunk ship (health 0 or less) cannot
            // steer, so turning stays false after sinking.
            if (newstate.IsKeyDown(Keys.Right) && health > 0)
            {
                TurnRight();
                turning = true;
            }
            else if (Keyboard.GetState().IsKeyDown(Keys.Left) && health > 0)
            {
                TurnLeft();
                turning = true;
            }
            else
                turning = false;
        }

        private static void Fire()
        {
            // A broadside costs 3 cannonballs, so with fewer than 3 both bars are forced to empty
            // on every tick.
            if (MainDatabase.CargoGoods.cannonballsQuantity < 3)
            {
                GameInterface.RightCannonsBar.SetToZero();
                GameInterface.LeftCannonsBar.SetToZero();
            }
            else
            {
                KeyboardState newstate = Keyboard.GetState(); //keyboard state for firing at enemy ship
                // A wins over D, so at most one side fires per tick.
                if (newstate.IsKeyDown(Keys.A))
                {
                    if (MainDatabase.CargoGoods.cannonballsQuantity > 2)
                        FireCannonBallLeft();
                }
                else if (Keyboard.GetState().IsKeyDown(Keys.D))
                {
                    if (MainDatabase.CargoGoods.cannonballsQuantity > 2)
                        FireCannonBallRight();
                }
            }

            // A locked side gains one count per tick and unlocks when the counter equals
            // maxFireWait. Firing sets the counter to 0 earlier in this same call, so the first
            // count happens on the firing tick itself.
            if (stopFiringLeft)
            {
                fireWaitLeft++;
                GameInterface.LeftCannonsBar.Increase();
                if (fireWaitLeft == GameObjects.maxFireWait)
                    stopFiringLeft = false;
            }

            if (stopFiringRight)
            {
                fireWaitRight++;
                GameInterface.RightCannonsBar.Increase();
                if (fireWaitRight == GameObjects.maxFireWait)
                    stopFiringRight = false;
            }
        }

        /// <summary>
        /// A wake particle is added once the accumulated milliseconds exceed interval, which is 10.
        /// No wake is added after the ship is sunk. Faded particles leave the list.
        /// </summary>
        private static void AddWaterTrack()
        {
            timer += ContentConsts.gameTimeMilleseconds;
            if (timer > interval && health > 0)
            {
                trackList.RemoveAll(particle => particle.Faded);
                trackList.Add(new WaterTrackParticle(sprite.X, sprite.Y, sprite.Rotation));
                timer = 0;
            }
        }

        private static void CheckHealth()
        {
            // This runs on every tick while health is 0 or less. Move adds position before it
            // recomputes speed, so setting speed to 0 here on each tick keeps the sunk ship in
            // place even though Move raises speed again.
            if (health <= 0)
            {
                GameInterface.ShowGameOver();
                speed = 0;
                EnemyShip.Speed = 0;
                EnemyShip.StopFiringLeft = true;
                EnemyShip.StopFiringRight = true;
                GameInterface.HealthBar.Hide();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.Stat.Hide();
                stopFiringLeft = true;
                stopFiringRight = true;
            }
        }

        private static void CheckCoordLimits()
        {
            // The arena is open on X from -1000 to 1000 and on Y from -1000 to 2000, and touching
            // any edge ends the battle. For example, X = 1000 exits but X = 999.9 with Y = 1999
            // does not.
            if (ShipSprite.X <= -1000 || ShipSprite.Y <= -1000 || ShipSprite.X >= 1000 || ShipSprite.Y >= 2000)
                ExitBattleAfterLimit();
        }

        private static void ExitBattleAfterLimit()
        {
            // Hide resets and unsubscribes the ship before the scene switches to the world map.
            Hide();
            EnemyShip.Hide();
            WorldMapScene.ChangeSceneToWorldMap();
        }

        private static void FireCannonBallLeft()
        {
            if (!stopFiringLeft)
            {
                // All three shots share one velocity at heading minus 1.4 radians. At rotation 0
                // that is about (0.17, -0.99) times cannonBallSpeed, mostly toward negative Y.
                Vector2 fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f), (float)Math.Sin(sprite.Rotation - 1.4f)) * BasicShip.cannonBallSpeed;
                Vector2 fireStartPosition;

                // Each launch point is a ship-local offset, rotated by the heading and added to
                // the ship position, so the three shots leave from fixed spots along the hull
                // whatever the heading.
                Vector2 sideShift = Vector2.Transform(new Vector2(GameObjects.firstBallLOffsetX, GameObjects.firstBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f), (float)Math.Sin(sprite.Rotation - 1.4f)) * BasicShip.cannonBallSpeed;
                sideShift = Vector2.Transform(new Vector2(GameObjects.secondBallLOffsetX, GameObjects.secondBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f), (float)Math.Sin(sprite.Rotation - 1.4f)) * BasicShip.cannonBallSpeed;
                sideShift = Vector2.Transform(new Vector2(GameObjects.thirdBallLOffsetX, GameObjects.thirdBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                // Resetting the counter and setting the lock starts the reload that Fire counts
                // back up to maxFireWait.
                fireWaitLeft = 0;
                GameInterface.LeftCannonsBar.SetToZero();
                stopFiringLeft = true;
                MainDatabase.CargoGoods.cannonballsQuantity -= 3;
            }
        }

        private static void FireCannonBallRight()
        {
            if (!stopFiringRight)
            {
                // The right side fires at heading minus 1.65 plus π, about heading plus 1.49
                // radians. At rotation 0 that is about (0.08, 1.0) times cannonBallSpeed, mostly
                // toward positive Y.
                Vector2 fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;
                Vector2 fireStartPosition;

                Vector2 sideShift = Vector2.Transform(new Vector2(GameObjects.firstBallROffsetX, GameObjects.firstBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;
                sideShift = Vector2.Transform(new Vector2(GameObjects.secondBallROffsetX, GameObjects.secondBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;
                sideShift = Vector2.Transform(new Vector2(GameObjects.thirdBallROffsetX, GameObjects.thirdBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireWaitRight = 0;
                GameInterface.RightCannonsBar.SetToZero();
                stopFiringRight = true;
                MainDatabase.CargoGoods.cannonballsQuantity -= 3;
            }
        }

        private static void TurnRight()
        {
            // The heading is wrapped so it stays at or below 2π, and each tick spent turning
            // multiplies speed by 0.99.
            sprite.Rotation += BasicShip.turningRate;
            if (sprite.Rotation > MathHelper.TwoPi)
                sprite.Rotation -= MathHelper.TwoPi;
            speed *= 0.99f;
        }

        private static void TurnLeft()
        {
            // Turning left wraps the heading back up by 2π, so the rotation stays non-negative.
            sprite.Rotation -= BasicShip.turningRate;
            if (sprite.Rotation < 0)
                sprite.Rotation += MathHelper.TwoPi;
            speed *= 0.99f;
        }

        public static void Hide()
        {
            // The bars are only touched when LeftCannonsBar is not null. They are filled before
            // hiding so they show as loaded on the next Show.
            if(GameInterface.LeftCannonsBar != null)
            {
                GameInterface.RightCannonsBar.SetToMax();
                GameInterface.LeftCannonsBar.SetToMax();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.HealthBar.Hide();
                GameInterface.Stat.Hide();
            }
            // The counters are set to full with both locks on, so nothing fires while hidden. Show
            // then clears the locks, and the ship returns fully loaded.
            fireWaitLeft = GameObjects.maxFireWait;
            fireWaitRight = GameObjects.maxFireWait;
            stopFiringLeft = true;
            stopFiringRight = true;

            // The ship goes back to the origin facing rotation 0 with speed 0. Move then raises
            // speed to at least minimalShipSpeed on the first tick after Show.
            sprite.X = 0;
            sprite.Y = 0;
            sprite.Rotation = 0;
            sprite.Hide();
            speed = 0;
            KillEvents();
        }

        public static void Show()
        {
            // Show leaves health and the reload counters as they are, so a ship shown again keeps
            // the health it had before.
            MainDatabase.is2DCameraActive = true;
            sprite.Show();
            stopFiringLeft = false;
            stopFiringRight = false;

            GameInterface.LeftCannonsBar.Show();
            GameInterface.RightCannonsBar.Show();
            GameInterface.HealthBar.Show();
            GameInterface.Stat.Show();

            // RegisterEvents comes last, so no update tick runs before the sprite, locks and bars
            // are ready.
            RegisterEvents();
        }
    }
}
