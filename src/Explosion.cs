using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    /// <summary>
    /// A group of ten particles at one screen point. The group unsubscribes itself once every
    /// particle is finished.
    /// </summary>
    class Explosion
    {

        private List<ExplosionParticle> explosionParticles;

        /// <summary>
        /// Creates a new object from class 'Explosion' for a ship cannonball animation on the sea.
        /// </summary>
        /// <param name="x">X-coordinate relative to the top left corner of the screen. (Not world coords)</param>
        /// <param name="y">Y-coordinate relative to the top left corner of the screen. (Not world coords)</param>
        public Explosion(int x, int y)
        {
            InitDataMembers(x, y);
            RegisterEvents();
        }

        /// <summary>
        /// Uses to initialize all variables which are needed for the method and class's work.
        /// </summary>
        private void InitDataMembers(int x, int y)
        {
            explosionParticles = new List<ExplosionParticle>();
            for (int i = 0; i < 10; i++)
            {
                explosionParticles.Add(new ExplosionParticle(x, y));
            }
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
            // At most one finished particle is removed per tick. The break is required because
            // removing from a List during foreach invalidates the enumerator.
            if (explosionParticles.Count > 0)
            {
                foreach (ExplosionParticle current in explosionParticles)
                {
                    if (current.Passive)
                    {
                        explosionParticles.Remove(current);
                        break;
                    }
                }
            }
            else
            {
                // Once the list is empty the group stops updating. The list is nulled after the
                // last removal, so Update must not run again after KillEvents.
                explosionParticles = null;
                KillEvents();
            }
        }
    }
}
