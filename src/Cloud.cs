using System;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    /// <summary>
    /// A cloud sprite plus its shadow, drifting along the wind direction each game update and
    /// wrapping back to its start point.
    /// </summary>
    class Cloud
    {
        private Sprite cloudSprite, cloudShadowSprite;

        private Vector2 originalPos;
        private float speed;

        /// <summary>
        /// Cloud sprite
        /// </summary>
        public Sprite CloudSprite
        {
            get { return cloudSprite; }
        }

        /// <summary>
        /// Constructor of clouds
        /// </summary>
        /// <param name="x">X coorditane</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="codeNum">Code name number</param>
        public Cloud(int x, int y, int codeNum)
        {
            // UpdateCloud is subscribed by Show, once the cloud is shown.
            InitDataMembers(x, y, codeNum);
        }

        /// <summary>
        /// Initializes data members
        /// </summary>
        /// <param name="x">X coorditane</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="codeNum">Code name number</param>
        private void InitDataMembers(int x, int y, int codeNum)
        {
            originalPos = new Vector2(x, y);
            // Drift per update is 0.3 along the heading. For example, heading 0 moves +0.3 in X
            // each update.
            speed = 0.3F;
            cloudSprite = new Sprite(x, y, "Textures/cloud" + codeNum, Constants.Layers.Layer8, (byte)Constants.Draws.Camera2D);
            // The heading is taken once from windDirection at creation. Later wind changes do not
            // turn an existing cloud.
            cloudSprite.Rotation = OpenSea.MainDatabase.Nature.windDirection;
            // The shadow starts 25 units right and 25 down from the cloud. It uses the same
            // heading and speed, so the offset holds while drifting.
            cloudShadowSprite = new Sprite(x + Constants.GameObjects.cloudShadowIndent, y + Constants.GameObjects.cloudShadowIndent, "Textures/cloud" + codeNum + "Shadow", Constants.Layers.Layer7, (byte)Constants.Draws.Camera2D);
            cloudShadowSprite.Rotation = OpenSea.MainDatabase.Nature.windDirection;
        }

        /// <summary>
        /// Registers events
        /// </summary>
        private void RegisterEvents()
        {
            // Each call adds one more handler, so Show and Hide must alternate. Calling Show twice
            // would make the cloud move at double speed.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateCloud);
        }

        /// <summary>
        /// Unregisters events
        /// </summary>
        private void KillEvents()
        {
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added by RegisterEvents.
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateCloud);
        }

        /// <summary>
        /// Updates cloud and its shadow coordinates
        /// </summary>
        private void UpdateCloud()
        {
            cloudSprite.Position += new Vector2((float)Math.Cos(cloudSprite.Rotation) * speed, (float)Math.Sin(cloudSprite.Rotation) * speed);
            cloudShadowSprite.Position += new Vector2((float)Math.Cos(cloudShadowSprite.Rotation) * speed, (float)Math.Sin(cloudShadowSprite.Rotation) * speed);
            // The cloud resets only when its X or Y reaches 1000. A heading that moves it toward
            // negative coordinates never triggers the reset.
            if (cloudSprite.X >= Constants.GameObjects.cloudMaxX || cloudSprite.Y >= Constants.GameObjects.cloudMaxY)
            {
                // Positions are cast to int, so any fractional start position is truncated on
                // reset.
                cloudSprite.X = (int)originalPos.X;
                cloudSprite.Y = (int)originalPos.Y;
                // The shadow is reset to the same +25, +25 offset so the pair stays aligned.
                cloudShadowSprite.X = (int)originalPos.X + Constants.GameObjects.cloudShadowIndent;
                cloudShadowSprite.Y = (int)originalPos.Y + Constants.GameObjects.cloudShadowIndent;
            }
        }

        /// <summary>
        /// Hides clouds
        /// </summary>
        public void Hide()
        {
            cloudSprite.Hide();
            cloudShadowSprite.Hide();
            // Unsubscribes so a hidden cloud stops moving and the engine's event no longer keeps
            // it referenced.
            KillEvents();
        }

        /// <summary>
        /// Shows clouds
        /// </summary>
        public void Show()
        {
            cloudSprite.Show();
            cloudShadowSprite.Show();
            // Each Show adds a handler again, which is why it must follow a Hide rather than be
            // repeated.
            RegisterEvents();
        }
    }
}
