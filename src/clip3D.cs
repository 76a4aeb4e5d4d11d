using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    /// <summary>
    /// A loaded 3D model drawn on every Draw3D event at its own position, scale and Y rotation.
    /// </summary>
    class Clip3D
    {
        /// <summary>
        /// 3D model.
        /// </summary>
        private Model model;

        private Matrix viewMatrix, projectionMatrix;

        /// <summary>
        /// Float. Used to store the model's scale.
        /// </summary>
        private float scale;

        /// <summary>
        /// Float. A rotation value around the 'Y' axle.
        /// </summary>
        private float rotation;

        /// <summary>
        /// X-coordinate of the model.
        /// </summary>
        private float x;
        /// <summary>
        /// Y-coordinate of the model.
        /// </summary>
        private float y;
        /// <summary>
        /// Z-coordinate of the model.
        /// </summary>
        private float z;

        /// <summary>
        /// X-coordinate relative to the left of the map (0.0).
        /// </summary>
        public float X
        {
            get { return x; }
            set { x = value; }
        }
        /// <summary>
        /// Y-coordinate relative to the left of the map (0.0).
        /// </summary>
        public float Y
        {
            get { return y; }
            set { y = value; }
        }
        /// <summary>
        /// Z-coordinate relative to the left of the map (0.0).
        /// </summary>
        public float Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// The view and projection passed in are overwritten on every Draw from MainDatabase, so
        /// the values given here are never used for drawing.
        /// </summary>
        public Clip3D(string locName, Matrix viewMatrix, Matrix projectionMatrix, float scale, float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            rotation = 0;
            this.scale = scale;
            this.viewMatrix = viewMatrix;
            this.projectionMatrix = projectionMatrix;
            model = Constants.ContentConsts.theContentManager.Load<Model>(locName);
            // The model subscribes to Draw3D for its whole lifetime; no unsubscription exists in
            // this class.
            Engine.Draw3D += Draw;
        }

        private void Draw()
        {
            projectionMatrix = MainDatabase.projectionMatrix;
            viewMatrix = MainDatabase.viewMatrix;
            // Order: scale, turn 180°, translate, then rotate about the world Y axis. Because
            // rotation comes after translation, a nonzero value would swing the model around the
            // origin rather than spin it in place.
            Matrix world = Matrix.CreateScale(scale, scale, scale) * Matrix.CreateRotationY((float)Math.PI) * Matrix.CreateTranslation(new Vector3(x, y, z)) *
                Matrix.CreateRotationY(rotation);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    // The cast requires every mesh effect in the model to be a BasicEffect; any
                    // other effect type throws here.
                    BasicEffect basicEffect = (BasicEffect)effect;
                    basicEffect.World = world;
                    basicEffect.View = viewMatrix;
                    basicEffect.Projection = projectionMatrix;
                    basicEffect.EnableDefaultLighting();
                }
                mesh.Draw();
            }
        }
    }
}
