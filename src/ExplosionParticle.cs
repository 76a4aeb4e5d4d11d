using System;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    /// <summary>
    /// One sprite of an explosion. It grows to twice its starting scale, then shrinks and fades,
    /// and marks itself Passive when it is done.
    /// </summary>
    class ExplosionParticle
    {
        private Sprite particleSprite;
        private byte vanishingRate;
        private float newScale;
        private bool passive;
        private bool stopGrowing;

        /// <summary>
        /// Used to indicate the current state of the particle.
        /// </summary>
        public bool Passive
        {
            get { return passive; }
            set { passive = value; }
        }

        /// <summary>
        /// Creates a new object from class 'ExplosionParticle' for a ship cannonball animation on the sea.
        /// </summary>
        /// <param name="x">X-coordinate relative to the top left corner of the screen. (Not world coords)</param>
        /// <param name="y">Y-coordinate relative to the top left corner of the screen. (Not world coords)</param>
        public ExplosionParticle(int x, int y)
        {
            InitDatamembers(x, y);
            RegisterEvents();
        }

        /// <summary>
        /// Uses to initialize all variables which are needed for the method and class's work.
        /// </summary>
        private void InitDatamembers(int x, int y)
        {
            stopGrowing = false;
            passive = false;
            // Position is offset by a random 0..20 on each axis, with a random start scale in
            // 0..0.4 and a random rotation in 0..2π, so particles of one explosion do not overlap
            // exactly.
            particleSprite = new Sprite(x + CollectionOfMethods.RandomNumber(0, 20), y +
                CollectionOfMethods.RandomNumber(0, 20), "Particles/" +
                "explosion", Constants.Layers.Layer6, (byte)Constants.Draws.CameraAddiviteBlending2D, (float)CollectionOfMethods.RandomRationalNumber() * 0.4f,
                2 * (float)Math.PI * (float)CollectionOfMethods.RandomRationalNumber());
            // Growth stops at double the random start scale. Example: start 0.3 stops at 0.6.
            newScale = particleSprite.Scale * 2;
            // Random fade step per tick. A larger value makes the particle vanish sooner.
            vanishingRate = (byte)CollectionOfMethods.RandomNumber(1, 5);
        }
        /// <summary>
        /// Uses to register delegates for the events. 
        /// </summary>
        private void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }
        /// <summary>
        /// Uses to remove all delegates for the events.
        /// </summary>
        private void KillEvents()
        {
            Engine.GameUpdated -= Update;
        }
        /// <summary>
        /// Uses to apply method uses all games' tiks.
        /// </summary>
        private void Update()
        {
            // stopGrowing latches once the target is reached, so the particle never grows again
            // after it starts shrinking.
            if (particleSprite.Scale >= newScale && !stopGrowing)
            {
                stopGrowing = true;
            }
            if (particleSprite.Scale < newScale && !stopGrowing)
            {
                particleSprite.Scale += 0.005f;
            }
            else if (particleSprite.Scale > 0)
            {
                particleSprite.Scale -= 0.0005f;
            }
            // Alpha drops by vanishingRate until it is 5 or less. With alpha kept in a byte this
            // threshold avoids wrapping below zero for steps up to 5.
            if (particleSprite.AlphaValue > 5)
            {
                particleSprite.AlphaValue -= vanishingRate;
            }
            else
            {
                particleSprite.Hide();
                // Unsubscribing ends the per-tick updates. Passive lets the owning Explosion drop
                // this particle.
                KillEvents();
                passive = true;
            }
        }
    }
}
