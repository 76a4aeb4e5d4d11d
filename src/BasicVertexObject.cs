using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    /// <summary>
    /// Basic vertex graphic object.
    /// </summary>
    class BasicVertexObject
    {
        /// <summary>
        /// Effect (represents the properties to render a geometry).
        /// </summary>
        protected Effect effect;
        /// <summary>
        /// Object's x coord.
        /// </summary>
        protected float x;
        /// <summary>
        /// Object's z coord.
        /// </summary>
        protected float z;
        /// <summary>
        /// Object's y coord.
        /// </summary>
        protected float y;
        /// <summary>
        /// Vertex declaration.
        /// </summary>
        protected VertexDeclaration texturedVertexDeclaration;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="effect">Effect (represents the properties to render a geometry).</param>
        /// <param name="x">Object's x coord.</param>
        /// <param name="z">Object's z coord.</param>
        /// <param name="y">Object's y coord.</param>
        protected BasicVertexObject(Effect effect, float x, float z, float y)
        {
            this.effect = effect;
            this.x = x;
            this.z = z;
            this.y = y;

            // Built from the shared graphics device, so the device must exist before any subclass
            // is constructed; every instance builds its own declaration.
            texturedVertexDeclaration = new VertexDeclaration(Constants.ContentConsts.device, VertexPositionTexture.VertexElements);
        }
    }
}
