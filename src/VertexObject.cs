/*
 * Adds the extents lengthX, lengthZ and lengthY to the base vertex object as protected fields,
 * which Sea uses to build its geometry.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class VertexObject : BasicVertexObject
    {
        protected float lengthX;
        protected float lengthZ;
        protected float lengthY;

        protected VertexObject(Effect effect, float x, float z, float y, float lengthX, float lengthZ, float lengthY)
        : base(effect, x, z, y)
        {
            this.lengthX = lengthX;
            this.lengthZ = lengthZ;
            this.lengthY = lengthY;
        }
    }
}
