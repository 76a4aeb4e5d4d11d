/*
 * Keeps a 2D view matrix that trails the player ship. Initialize must run before Activate, since
 * Update divides by the scale it stores. Activate and Deactivate hook Update into the engine's
 * GameUpdated event, and the active flag keeps the handler from being added twice. Each Update
 * builds Transform from the current Position and then eases Position toward the ship, so the
 * matrix lags the movement by one frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    internal static class Camera2D
    {
        static float viewportHeight;
        static float viewportWidth;

        static float scale;
        static float moveSpeed;
        static float rotation;

        static Vector2 position;
        static Vector2 screenCenter;
        static Vector2 origin;

        static Matrix transform;

        static bool active;

        public static Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public static Matrix Transform
        {
            get { return transform; }
            // A value set here lasts only until the next Update while the camera is active.
            set { transform = value; }
        }

        public static void Initialize(float sourceViewportWidth, float sourceViewportHeight)
        {
            rotation = 0f;
            viewportWidth = sourceViewportWidth;
            viewportHeight = sourceViewportHeight;
            screenCenter = new Vector2(viewportWidth / 2f, viewportHeight / 2f);

            scale = Constants.Camera.scale;
            moveSpeed = PlayerShip.Speed;
            active = false;
        }

        public static void Activate()
        {
            if (!active)
            {
                Engine.GameUpdated += new Engine.DelegateGameUpdated(Update);
                active = true;
            }
        }

        public static void Deactivate()
        {
            if (active)
            {
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(Update);
                active = false;
            }
        }

        public static void Update()
        {
            moveSpeed = PlayerShip.Speed;

            // Origin is refreshed before the matrix is built, so the first call is centred too.
            origin = screenCenter / scale;

            // Scaling comes last, so origin ends up at the screen centre: with an 800x600 viewport
            // and scale 2, origin is (200,150), which scales to (400,300) and puts Position in the
            // middle of the view.
            transform = Matrix.Identity *
                        Matrix.CreateTranslation(-Position.X, -Position.Y, 0) *
                        Matrix.CreateRotationZ(rotation) *
                        Matrix.CreateTranslation(origin.X, origin.Y, 0) *
                        Matrix.CreateScale(new Vector3(scale,scale,scale));

            float elTime = (float)Constants.ContentConsts.gameTime.ElapsedGameTime.TotalSeconds;

            // Each frame covers the share moveSpeed * elapsed of the gap to a point 50 units off
            // the ship along its rotation; at speed 2 and 0.016 s, that is 3.2% of the gap.
            position.X += ((((PlayerShip.Position.X - 50 * (float)Math.Sin(PlayerShip.Rotation)) - Position.X)) * moveSpeed) * elTime;
            position.Y += ((((PlayerShip.Position.Y - 50 * (float)Math.Cos(PlayerShip.Rotation)) - Position.Y)) * moveSpeed) * elTime;
        }
    }
}
