/*
 * Drives the single enemy ship of a battle as static state. The static constructor builds the hull
 * and two cannon-range sprites, all hidden, and precomputes their pixel masks along with the
 * player's. Show resets health, speed and firing, picks a tactic and subscribes UpdateHandler to
 * Engine.GameUpdated; Hide puts the ship back at its default place and unsubscribes. Each update
 * moves the ship by its tactic, checks for contact with the player hull, fires broadsides when the
 * player overlaps a range sprite, drops wake particles, repositions the ranges, and ends the
 * battle on sinking or on leaving the coordinate box. Cannonball reads ShipSprite and Health and
 * writes Health.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using static OpenSea.Constants;

namespace OpenSea
{
    static class EnemyShip
    {
        private static Sprite sprite;
        
        /// <summary>
        /// The range sprites are created hidden. Their masks, placed beside the hull by
        /// UpdateCannonRanges, decide when Fire shoots.
        /// </summary>
        private static Sprite cannonsRangeLeft;
        private static Sprite cannonsRangeRight;

        /// <summary>
        /// Velocity is a unit direction, and Move scales it by speed on each update.
        /// </summary>
        private static Vector2 velocity;
        private static float speed;
        
        private static int health;
        
        /// <summary>
        /// Holds an EnemyShipStates value cast to byte; Show sets it and Move reads it.
        /// </summary>
        private static byte battleState;
        
        /// <summary>
        /// These are cooldown counters. fireWaitLeft counts updates while stopFiringRight is set,
        /// and fireWaitRight counts them while stopFiringLeft is set; firing a side resets its
        /// counter to zero.
        /// </summary>
        private static byte fireWaitLeft;
        private static byte fireWaitRight;

        private static bool stopFiringRight;
        private static bool stopFiringLeft;

        private static Color[,] rangeLeftColorArray;
        private static Color[,] rangeRightColorArray;
        private static Color[,] playerShipColorArray;
        private static Color[,] enemyShipColorArray;
        
        /// <summary>
        /// True while UpdateHandler is subscribed, so repeated Show or Hide calls add or remove the
        /// handler only once.
        /// </summary>
        private static bool active;
        
        /// <summary>
        /// Holds the milliseconds of game time since the last wake particle; interval is the
        /// threshold, which the static constructor sets to 10.
        /// </summary>
        private static float timer;
        private static readonly float interval;
       
        private static List<WaterTrackParticle> trackList;

        #region properties
        public static byte BattleState
        {
            get
            {
                return battleState;
            }
            set
            {
                battleState = value;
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

        public static bool StopFiringRight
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

        public static bool StopFiringLeft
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
        #endregion

        /// <summary>
        /// Runs on first use of the class, before any property or Show call. It reads
        /// PlayerShip.ShipSprite, so the player ship's texture must be available by then.
        /// </summary>
        static EnemyShip()
        {
            active = false;
            health = MainDatabase.EnemyShip.maxHealth;
            battleState =(byte) EnemyShipStates.ReachingOpponent;
            speed = MainDatabase.EnemyShip.maxSpeed;

            sprite = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/ship", Layers.Layer3, (byte)Draws.Camera2D);
            sprite.Hide();

            timer = 0f;
            interval = 10f;
            trackList = new List<WaterTrackParticle>();

            cannonsRangeLeft = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/enemyCannonsRange", Layers.Layer8, (byte)Draws.Camera2D);
            cannonsRangeLeft.Hide();
            cannonsRangeRight = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/enemyCannonsRange", Layers.Layer8, (byte)Draws.Camera2D);
            cannonsRangeRight.Hide();

            // This start velocity uses the sin/−cos form, but Move overwrites velocity in each of
            // the three tactics before applying it.
            velocity = new Vector2(speed * (float)Math.Sin(sprite.Rotation), -speed * (float)Math.Cos(sprite.Rotation));

            rangeLeftColorArray = CollectionOfMethods.TextureTo2DArray(cannonsRangeLeft.SpriteTexture);
            rangeRightColorArray = CollectionOfMethods.TextureTo2DArray(cannonsRangeRight.SpriteTexture);
            playerShipColorArray = CollectionOfMethods.TextureTo2DArray(PlayerShip.ShipSprite.SpriteTexture);
            enemyShipColorArray = CollectionOfMethods.TextureTo2DArray(sprite.SpriteTexture);

        }

        private static void RegisterEvents()
        {
            if (!active)
            {
                Engine.GameUpdated += UpdateHandler;
                active = true;
            }
        }

        private static void KillEvents()
        {
            if (active)
            {
                Engine.GameUpdated -= UpdateHandler;
                active = false;
            }
        }

        /// <summary>
        /// Order matters here. Move runs before the contact test so the test sees the new position,
        /// and Fire uses range sprites that UpdateCannonRanges placed on the previous update.
        /// Unsubscribing inside one step does not stop the later steps of this call.
        /// </summary>
        private static void UpdateHandler()
        {
            Move();
            CheckForCollisionWithPlayer();
            Fire();
            AddWaterTrack();
            UpdateCannonRanges();
            CheckHealth();
            CheckCoordLimits();
        }

        private static void Move()
        {
            switch (battleState)
            {
                case (byte)EnemyShipStates.ReachingOpponent:
                    // ReachingOpponent steers to a point offset from the player by the indent,
                    // rotated with the player's heading. Boarding steers straight at the player's
                    // position.
                    SetDirectionAndGo(GameObjects.enemyShipDirIndentX, GameObjects.enemyShipDirIndentY, PlayerShip.Rotation);
                    break;
                case (byte)EnemyShipStates.Boarding:
                    SetDirectionAndGo(0, 0, 0f);
                    break;
                case (byte)EnemyShipStates.RunningAway:
                    {
                        // RunningAway takes velocity from the current rotation and only then turns
                        // to the wind, so its course follows the wind one update late.
                        velocity.X = (float)Math.Cos(sprite.Rotation);
                        velocity.Y = (float)Math.Sin(sprite.Rotation);

                        sprite.Rotation = MainDatabase.Nature.windDirection;
                    }
                    break;
            }
          
            sprite.Position += velocity * speed;

            float diff = (float)Math.Abs(Math.IEEERemainder(MainDatabase.Nature.windDirection - sprite.Rotation, MathHelper.TwoPi));
            // Speed is divided by half the heading-wind difference, taken the short way round (0
            // to π): a difference of 1 radian doubles speed, over 2 radians reduces it, and zero
            // difference divides by zero; the clamps below bound the result to 1.5..maxSpeed.
            speed = speed / (diff / 2.0f);

            if (speed < GameObjects.minimalShipSpeed)
            {
                speed = GameObjects.minimalShipSpeed;
            }
            if (speed > MainDatabase.EnemyShip.maxSpeed)
            {
                speed = MainDatabase.EnemyShip.maxSpeed;
            }
        }

        private static void SetDirectionAndGo(int indentX, int indentY, float rotation)
        {
            // The aim is the player's position plus the indent rotated by rotation; for indent (0,
            // 100) and rotation 0 it lies 100 units along +Y from the player. Atan2 gives the
            // heading to that point and velocity is the matching unit vector, so rotation 0 faces
            // +X.
            Vector2 aim = new Vector2(PlayerShip.Position.X, PlayerShip.Position.Y) + Vector2.Transform(new Vector2(indentX, indentY), Matrix.CreateRotationZ(rotation));

            sprite.Rotation = (float)Math.Atan2(aim.Y - sprite.Y, aim.X - sprite.X);

            velocity = new Vector2((float)Math.Cos(sprite.Rotation), (float)Math.Sin(sprite.Rotation));
        }

        private static void CheckForCollisionWithPlayer()
        {
            // Calculate the matrix for this ship
            Matrix enemyShipMatrix = Matrix.CreateTranslation(-sprite.SpriteTexture.Width / 2, -sprite.SpriteTexture.Height / 2, 0) *
                                          Matrix.CreateRotationZ(sprite.Rotation) *
                                Matrix.CreateTranslation(sprite.X, sprite.Y, 0);

            // Check collision with player ship
            if (CollectionOfMethods.TexturesCollide(enemyShipColorArray, enemyShipMatrix, playerShipColorArray, PlayerShip.PlayerShipMatrix))
            {
                // Only the sprite is hidden here, not EnemyShip.Hide, so the ship keeps its
                // position and health while the boarding window is open.
                sprite.Hide();
                speed = 0;

                GameInterface.HealthBar.Hide();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.Stat.Hide();

                stopFiringRight = true;
                stopFiringLeft = true;

                // запустить окно с выбором действий
                WindowBoarding.Show();

                KillEvents();
            }
        }

        /// <summary>
        /// The player's hull is tested against each range mask. An overlap with the left range
        /// calls FireCannonBallRight, an overlap with the right range calls FireCannonBallLeft, and
        /// each call does nothing while its side is blocked.
        /// </summary>
        private static void Fire()
        {
            Matrix cannonsRangeLeftMatrix = Matrix.CreateTranslation(-cannonsRangeLeft.SpriteTexture.Width / 2, -cannonsRangeLeft.SpriteTexture.Height / 2, 0) *
                                                     Matrix.CreateRotationZ(cannonsRangeLeft.Rotation) *
                                                     Matrix.CreateTranslation(cannonsRangeLeft.X, cannonsRangeLeft.Y, 0);

            
            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, PlayerShip.PlayerShipMatrix, rangeLeftColorArray, cannonsRangeLeftMatrix))
            {
                FireCannonBallRight();
            }

            Matrix cannonsRangeRightMatrix = Matrix.CreateTranslation(-cannonsRangeRight.SpriteTexture.Width / 2, -cannonsRangeRight.SpriteTexture.Height / 2, 0) *
                                                     Matrix.CreateRotationZ(cannonsRangeRight.Rotation) *
                                                     Matrix.CreateTranslation(cannonsRangeRight.X, cannonsRangeRight.Y, 0);

            
            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, PlayerShip.PlayerShipMatrix, rangeRightColorArray, cannonsRangeRightMatrix))
            {
                FireCannonBallLeft();
            }


            // A blocked side counts up by one per update and reopens when the counter equals
            // maxFireWait, so each broadside is followed by maxFireWait updates without fire on
            // that side.
            if (stopFiringRight)
            {
                fireWaitLeft++;
                if (fireWaitLeft == GameObjects.maxFireWait)
                {
                    stopFiringRight = false;
                }
            }

            if (stopFiringLeft)
            {
                fireWaitRight++;
                if (fireWaitRight == GameObjects.maxFireWait)
                {
                    stopFiringLeft = false;
                }
            }
        }

        private static void UpdateCannonRanges()
        {
            // The range offsets are rotated with the hull, so the ranges stay on the same sides of
            // the ship whatever its heading, and they take its rotation.
            Vector2 shift = Vector2.Transform(new Vector2(GameObjects.enemyShipCannonRangeLOffsetX, GameObjects.enemyShipCannonRangeLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
            cannonsRangeLeft.Position = sprite.Position + shift;
            cannonsRangeLeft.Rotation = sprite.Rotation;

            shift = Vector2.Transform(new Vector2(GameObjects.enemyShipCannonRangeROffsetX, GameObjects.enemyShipCannonRangeROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
            cannonsRangeRight.Position = sprite.Position + shift;
            cannonsRangeRight.Rotation = sprite.Rotation;
        }

        /// <summary>
        /// Sinking hides both ships and opens the booty window in sunk mode. Hide also
        /// unsubscribes, but CheckCoordLimits still runs for this update.
        /// </summary>
        private static void CheckHealth()
        {
            if (health <= 0)
            {
                Hide();
                PlayerShip.Hide();
                WindowBooty.OpenUsingSunkMode();
            }
        }

        private static void AddWaterTrack()
        {
            timer += ContentConsts.gameTimeMilleseconds;
            // A wake particle is added every interval of accumulated game time, and none once the
            // ship is sunk. Faded particles leave the list.
            if ((timer > interval) && (health > 0))
            {
                trackList.RemoveAll(particle => particle.Faded);
                trackList.Add(new WaterTrackParticle(sprite.X, sprite.Y, sprite.Rotation));
                timer = 0;
            }
        }

        private static void CheckCoordLimits()
        {
            // The allowed box is X strictly between −1000 and 1000 and Y strictly between −1000
            // and 2000. Reaching a limit ends the battle and returns to the world map.
            if ((ShipSprite.X <= -1000) || (ShipSprite.Y <= -1000) || (ShipSprite.X >= 1000) || (ShipSprite.Y >= 2000))
            {
                ExitBattleAfterLimit();
            }
        }

        private static void ExitBattleAfterLimit()
        {
            PlayerShip.Hide();
            Hide();
            WorldMapScene.ChangeSceneToWorldMap();
        }

        /// <summary>
        /// Fires three balls that share one velocity, from three side offsets rotated with the
        /// hull. The angle is rotation − 1.4 + π; at rotation 0 that is about 1.74 rad, giving
        /// direction (−0.17, 0.98), mostly +Y.
        /// </summary>
        private static void FireCannonBallRight()
        {
            if (!stopFiringRight)
            {
                Vector2 fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + (float)Math.PI), (float)Math.Sin(sprite.Rotation - 1.4f + (float)Math.PI)) * BasicShip.cannonBallSpeed;

                Vector2 sideShift =  Vector2.Transform(new Vector2(GameObjects.firstBallROffsetX, GameObjects.firstBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                Vector2 fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + (float)Math.PI), (float)Math.Sin(sprite.Rotation - 1.4f + (float)Math.PI)) * BasicShip.cannonBallSpeed;

                sideShift = Vector2.Transform(new Vector2(GameObjects.secondBallROffsetX, GameObjects.secondBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));

                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + (float)Math.PI), (float)Math.Sin(sprite.Rotation - 1.4f + (float)Math.PI)) * BasicShip.cannonBallSpeed;

                sideShift = Vector2.Transform(new Vector2(GameObjects.thirdBallROffsetX, GameObjects.thirdBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));


                // Resetting the counter and blocking this side starts the cooldown that Fire
                // counts down.
                fireWaitLeft = 0;
                stopFiringRight = true;
            }
        }

        private static void FireCannonBallLeft()
        {
            if (!stopFiringLeft)
            {
                // The left broadside uses rotation − 1.65; at rotation 0 that gives direction
                // (−0.08, −1.00), mostly −Y, opposite the right broadside.
                Vector2 fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;

                Vector2 sideShift = Vector2.Transform(new Vector2(GameObjects.firstBallLOffsetX, GameObjects.firstBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                Vector2 fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));


                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;

                sideShift = Vector2.Transform(new Vector2(GameObjects.secondBallLOffsetX, GameObjects.secondBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));


                fireVelocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;

                sideShift = Vector2.Transform(new Vector2(GameObjects.thirdBallLOffsetX, GameObjects.thirdBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                fireStartPosition = sprite.Position + sideShift;
                MainDatabase.Cannonballs.cannonBalls.Add(new Cannonball(fireStartPosition, fireVelocity));


                fireWaitRight = 0;
                stopFiringLeft = true;
            }
        }

        public static void Hide()
        {
            // Puts the ship back at its default spot facing rotation 0, stopped and unable to
            // fire. Health is left as it is until Show resets it.
            sprite.X = GameObjects.enemyShipDefaultX;
            sprite.Y = GameObjects.enemyShipDefaultY;

            sprite.Rotation = 0;
            speed = 0;
            stopFiringRight = true;
            stopFiringLeft = true;

            KillEvents();

            sprite.Hide();
        }

        public static void Show()
        {
            sprite.Show();
            health = MainDatabase.EnemyShip.maxHealth;
            // Undoes what Hide took away, as PlayerShip.Show does.
            speed = MainDatabase.EnemyShip.maxSpeed;
            stopFiringRight = false;
            stopFiringLeft = false;

            // Tactic: fewer player crew than enemy picks Boarding; else lower player
            // health or not-stronger player cannons picks ReachingOpponent; otherwise
            // RunningAway.
            if (MainDatabase.PlayerShip.currentCrew < MainDatabase.EnemyShip.currentCrew)
            {
                battleState = (byte)EnemyShipStates.Boarding;
            }
            else if ((PlayerShip.Health<health) || (MainDatabase.PlayerShip.cannonsPower<= MainDatabase.EnemyShip.cannonsPower))
            {
                battleState = (byte)EnemyShipStates.ReachingOpponent;
            }
            else
            {
                battleState = (byte)EnemyShipStates.RunningAway;
            }

            RegisterEvents();
        }
    }
}
