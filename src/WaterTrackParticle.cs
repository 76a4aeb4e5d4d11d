using System.Linq;

using Microsoft.Xna.Framework;

namespace OpenSea
{
    //class manages a sprite, which represents
    //the water track left on the surface of the sea
    class WaterTrackParticle
    {
        Sprite trackTexture;

        public bool Faded
        {
            get { return trackTexture.AlphaValue == 0; }
        }

        public WaterTrackParticle (int x, int y, float rotation)
        {
            InitDataMembers(x, y, rotation);
            RegisterEvents();
        }

        //transform current player ship position according to its rotation
        private void InitDataMembers(int x, int y, float rotation)
        {
            // The track is placed 42 px behind the ship by rotating (-42, 0) by the ship's
            // rotation. At rotation 0 it sits at x minus 42 on the same y.
            Vector2 relativeTrackPosition = Vector2.Transform(new Vector2(-42, 0), Matrix.CreateRotationZ(rotation));
            Vector2 playerShipPosition = new Vector2(x, y);
            playerShipPosition += relativeTrackPosition;

            //create a new one wave inytance, to left from the player ship
            trackTexture = new Sprite((int)playerShipPosition.X, (int)playerShipPosition.Y, "Textures/track", Constants.Layers.Layer2, (byte)Constants.Draws.Camera2D);
        }

        //events
        private void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateParticle);
        }

        private void KillEvents()
        {
            Engine.GameUpdated -= UpdateParticle;
        }

        //update the particle: increase and fade to disappear
        private void UpdateParticle()
        {
            // From 255, alpha falls by 15 per update and reaches 0 after 17 updates, while scale
            // grows by about 0.51 in total. Then the faded particle goes.
            if (trackTexture.AlphaValue <= 255 && trackTexture.AlphaValue != 0)
            {
                trackTexture.AlphaValue -= 15;
                trackTexture.Scale += 0.03f;
            }
            else
            {
                trackTexture.Hide();
                KillEvents();
            }
          
        }

    }
}
