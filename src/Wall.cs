/*
 * Builds one flat textured quad, a wall facing along the Z axis, and draws it on every 3D draw
 * event. The constructor loads the texture, fills a six-vertex buffer from the offsets and lengths
 * held by the base VertexObject, and then hooks Draw onto Engine.Draw3D. That order matters
 * because Draw uses both the texture and the buffer. Draw selects the "Textured" technique, binds
 * the texture and renders the buffer as a triangle list in each effect pass.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace OpenSea
{
    /// <summary>
    /// Textured wall object of the 3-dimensional ambient,
    /// 
    /// drawn with the "Textured" technique of the given effect.
    /// 
    /// </summary>
    class Wall : VertexObject
    {
        private Texture2D texture;

        private VertexPositionTexture[] vertices;
        private VertexBuffer vertexBuffer;

        /// <param name="x">offset on axis X</param>
        /// <param name="z">offset on axis Z</param>
        /// <param name="y">offset on axis Y</param>
        /// <param name="lengthX">length on axis X</param>
        /// <param name="lengthZ">length on axis Z</param>
        /// <param name="lengthY">length on axis Y</param>
        public Wall(int x, int z, int y, int lengthX, int lengthZ, int lengthY, Effect effect)
            : base(effect, x, z, y, lengthX, lengthZ, lengthY)
        {
            this.InitDataMembers();
            this.SetUpVertices();
            this.RegisterEvents();
        }

        private void InitDataMembers()
        {
            this.texture = Constants.ContentConsts.theContentManager.Load<Texture2D>("Ambient/wall");
        }
        private void SetUpVertices()
        {
            // Two triangles need six vertices, so the two shared corners are repeated: vertices 0
            // and 4 are the top-left corner, and vertices 1 and 3 are the bottom-right corner.
            this.vertices = new VertexPositionTexture[6];
            #region big wall
            // Each length unit widens the wall by 10 on both sides in X and raises its top by 10.
            // The bottom stays at y - 10, and the whole face lies in the plane z + 10 * lengthZ.
            // Example: x = 0, y = 0, lengthX = 1 and lengthY = 1 give X from -20 to 20 and Y from
            // -10 to 20.
            vertices[0].Position = new Vector3(-10f + this.x - 10f * this.lengthX, 10f + 10f * this.lengthY + this.y, 0f + this.z + 10f * this.lengthZ);
            // Texture coordinates run from 0 to 1 across the face, so the image is stretched once
            // over the whole wall rather than tiled.
            vertices[0].TextureCoordinate.X = 0;
            vertices[0].TextureCoordinate.Y = 0;

            vertices[1].Position = new Vector3(10f + this.x + 10f * this.lengthX, -10f + this.y, 0f + this.z + 10f * this.lengthZ);
            vertices[1].TextureCoordinate.X = 1;
            vertices[1].TextureCoordinate.Y = 1;

            vertices[2].Position = new Vector3(-10f + this.x - 10f * this.lengthX, -10f + this.y, 0f + this.z + 10f * this.lengthZ);
            vertices[2].TextureCoordinate.X = 0;
            vertices[2].TextureCoordinate.Y = 1;

            vertices[3].Position = new Vector3(10f + this.x + 10f * this.lengthX, -10f + this.y, 0f + this.z + 10f * this.lengthZ);
            vertices[3].TextureCoordinate.X = 1;
            vertices[3].TextureCoordinate.Y = 1;

            vertices[4].Position = new Vector3(-10f + this.x - 10f * this.lengthX, 10f + 10f * this.lengthY + this.y, 0f + this.z + 10f * this.lengthZ);
            vertices[4].TextureCoordinate.X = 0;
            vertices[4].TextureCoordinate.Y = 0;

            vertices[5].Position = new Vector3(10f + this.x + 10f * this.lengthX, 10f + 10f * this.lengthY + this.y, 0f + this.z + 10f * this.lengthZ);
            vertices[5].TextureCoordinate.X = 1;
            vertices[5].TextureCoordinate.Y = 0;
            #endregion
            // The buffer size is the vertex count times the vertex stride. WriteOnly fits here
            // because the vertex data is uploaded once and never read back.
            this.vertexBuffer = new VertexBuffer(Constants.ContentConsts.device, vertices.Length * VertexPositionTexture.SizeInBytes,
                                                 BufferUsage.WriteOnly);
            this.vertexBuffer.SetData<VertexPositionTexture>(vertices);
        }
        private void RegisterEvents()
        {
            Engine.Draw3D += new Engine.DelegateDraw3D(this.Draw);
        }

        private void Draw()
        {
            // The technique and texture are set on every draw, not once, so the effect is in this
            // wall's state whatever was set on it before.
            this.effect.CurrentTechnique = this.effect.Techniques["Textured"];
            this.effect.Parameters["xTexture"].SetValue(texture);

            this.effect.Begin();
            foreach (EffectPass pass in this.effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                // The declaration comes from the base class and must describe
                // VertexPositionTexture. The stream stride must equal its size, so the device
                // reads a position and a texture coordinate from each vertex.
                Constants.ContentConsts.device.VertexDeclaration = this.texturedVertexDeclaration;
                Constants.ContentConsts.device.Vertices[0].SetSource(this.vertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // The primitive count is bytes / stride / 3, so 6 vertices give 2 triangles.
                Constants.ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, this.vertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);

                pass.End();
            }
            this.effect.End();
        }
    }
}
