/*
 * A cannonball that moves by a fixed velocity on every Engine.GameUpdated tick and tests its pixel
 * mask against both ships on each tick. The constructor subscribes Update, which moves the ball,
 * runs both collision checks and then the removal pass, in that order. A hit spawns an Explosion,
 * damages the struck ship, scales that ship's maximum speed by its remaining health and queues the
 * ball in MainDatabase.Cannonballs.ToRemove. The removal pass is shared: any ball's Update hides
 * every queued ball, drops it from the cannonBalls list and then empties the queue.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static OpenSea.Constants;

namespace OpenSea
{
    class Cannonball
    {
        private Sprite cannonballSprite;
        private Vector2 velocity;

        /// <summary>
        /// Pixel masks for the ball and both ship textures are taken once at construction and
        /// reused by every collision test this ball makes.
        /// </summary>
        private Color[,] cannonballColorArray;
        private Color[,] enemyShipColorArray;
        private Color[,] playerShipColorArray;

        /// <summary>
        /// Subscribing in the constructor makes the ball live at once, and it stays subscribed
        /// until Hide.
        /// </summary>
        public Cannonball(Vector2 position, Vector2 velocity)
        {
            InitDataMembers(position, velocity);
            RegisterEvents();
        }

        private void InitDataMembers(Vector2 position, Vector2 velocity)
        {
            cannonballSprite = new Sprite((int)position.X, (int)position.Y, "Textures/cannonball", Layers.Layer7, (byte)Draws.Camera2D);
            this.velocity = velocity;
            
            cannonballColorArray = CollectionOfMethods.TextureTo2DArray(cannonballSprite.SpriteTexture);
            enemyShipColorArray = CollectionOfMethods.TextureTo2DArray(EnemyShip.ShipSprite.SpriteTexture);
            playerShipColorArray = CollectionOfMethods.TextureTo2DArray(PlayerShip.ShipSprite.SpriteTexture);
        }

        private void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(Update);
        }

        private void KillEvents()
        {
            // A freshly built delegate can unsubscribe Update because delegate removal matches by
            // target and method.
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(Update);
        }

        private void Update()
        {
            Move();
            CollisionCheckEnemy();
            CollisionCheckPlayer();
            CannonballRemovingActions();
        }

        private void Move()
        {
            // Velocity is added once per update, so its length is the distance travelled per tick.
            cannonballSprite.Position += velocity;
        }

        private void CollisionCheckEnemy()
        {
            // Each matrix moves the texture centre to the origin, rotates, then moves it to the
            // sprite's X and Y, so sprite coordinates act as the centre. Width / 2 is integer
            // division.
            Matrix enemyShipMatrix = Matrix.CreateTranslation(-EnemyShip.ShipSprite.SpriteTexture.Width / 2, -EnemyShip.ShipSprite.SpriteTexture.Height / 2, 0) *
                                          Matrix.CreateRotationZ(EnemyShip.ShipSprite.Rotation) *
                                          Matrix.CreateTranslation(EnemyShip.ShipSprite.X, EnemyShip.ShipSprite.Y, 0);

            Matrix cannonballShipMatrix = Matrix.CreateTranslation(-cannonballSprite.SpriteTexture.Width / 2, -cannonballSprite.SpriteTexture.Height / 2, 0) *
                                          Matrix.CreateRotationZ(cannonballSprite.Rotation) *
                                          Matrix.CreateTranslation(cannonballSprite.X, cannonballSprite.Y, 0);
            if (CollectionOfMethods.TexturesCollide(enemyShipColorArray, enemyShipMatrix, cannonballColorArray, cannonballShipMatrix))
            {
                new Explosion(cannonballSprite.X, cannonballSprite.Y);
                MainDatabase.Cannonballs.ToRemove.Add(this);
                // Damage equals the player's cannonsPower. The shared maximum speed is then
                // multiplied by the fraction of health left, so hits compound: at maxHealth 100,
                // hits leaving 80 and then 60 give maxSpeed × 0.8 × 0.6 = 0.48 of its first value.
                EnemyShip.Health -= MainDatabase.PlayerShip.cannonsPower;
                float percentOfLife = (float)EnemyShip.Health / (float)MainDatabase.EnemyShip.maxHealth;
                MainDatabase.EnemyShip.maxSpeed *= percentOfLife;
            }
        }

        private void CollisionCheckPlayer()
        {
            Matrix playerShipMatrix = Matrix.CreateTranslation(-PlayerShip.ShipSprite.SpriteTexture.Width / 2, -PlayerShip.ShipSprite.SpriteTexture.Height / 2, 0) *
                                          Matrix.CreateRotationZ(PlayerShip.ShipSprite.Rotation) *
                                          Matrix.CreateTranslation(PlayerShip.ShipSprite.X, PlayerShip.ShipSprite.Y, 0);

            Matrix cannonballShipMatrix = Matrix.CreateTranslation(-cannonballSprite.SpriteTexture.Width / 2, -cannonballSprite.SpriteTexture.Height / 2, 0) *
                                          Matrix.CreateRotationZ(cannonballSprite.Rotation) *
                                          Matrix.CreateTranslation(cannonballSprite.X, cannonballSprite.Y, 0);
            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, playerShipMatrix, cannonballColorArray, cannonballShipMatrix))
            {
                new Explosion(cannonballSprite.X, cannonballSprite.Y);
                MainDatabase.Cannonballs.ToRemove.Add(this);
                // The health bar drops by a whole percentage of the player's maxHealth, truncated:
                // cannonsPower 15 against maxHealth 200 gives 7.5, so the bar drops by 7.
                float percent = (float)MainDatabase.EnemyShip.cannonsPower /(float)MainDatabase.PlayerShip.maxHealth * 100f;
                GameInterface.HealthBar.Decrease((int)percent);
                PlayerShip.Health -= MainDatabase.EnemyShip.cannonsPower;
                float percentOfLife = (float)PlayerShip.Health / (float)MainDatabase.PlayerShip.maxHealth;
                MainDatabase.PlayerShip.maxSpeed *= percentOfLife;
            }
        }

        private void CannonballRemovingActions()
        {
            Vector2 distance = cannonballSprite.Position - PlayerShip.Position;

            // A ball more than half a viewport width or height from the player ship, on either
            // axis, is queued for removal.
            if (Math.Abs(distance.X) > ContentConsts.viewport.Width / 2 || Math.Abs(distance.Y) > ContentConsts.viewport.Height / 2)
            {
                MainDatabase.Cannonballs.ToRemove.Add(this);
            }

            // Hide unsubscribes each queued ball and the list removal drops it. Clearing
            // afterwards keeps a ball from being handled again on the next tick.
            foreach (var obj in MainDatabase.Cannonballs.ToRemove)
            {
                obj.Hide();
                MainDatabase.Cannonballs.cannonBalls.Remove(obj);
            }

            MainDatabase.Cannonballs.ToRemove.Clear();
        }

        /// <summary>
        /// This stops updates and hides the sprite, but does not remove the ball from cannonBalls.
        /// </summary>
        public void Hide()
        {
            KillEvents();
            cannonballSprite.Hide();
        }
    }
}
