/*
 * Builds one textured 20 by 20 square lying flat at height -10 and draws it every 3D frame. The
 * constructor loads the texture and fills the vertex array before hooking Draw into Engine.Draw3D,
 * so Draw never runs without them. The square spans x-30 to x-10 and z-20 to z, using the x and z
 * given to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    internal class Ground : BasicVertexObject
    {
        Texture2D texture;
        
        VertexPositionTexture[] vertices;
        VertexBuffer vertexBuffer;
             
        public Ground(int x, int z, Effect effect):base(effect,x,z,0)
        {
            InitDataMembers();
            SetUpVertices();
            RegisterEvents();
        }
 
        private void InitDataMembers()
        {
            texture = Constants.ContentConsts.theContentManager.Load<Texture2D>("Ambient/pavement");
        }

        private void SetUpVertices()
        {
            // A triangle list shares no vertices, so the two triangles take six entries, and
            // entries 3 and 5 repeat 2 and 0. Texture coordinates run from 0 to 1, so the texture
            // appears once across the square.
            vertices = new VertexPositionTexture[6];

            vertices[0].Position = new Vector3(-10 + x, -10, 0 + z);
            vertices[0].TextureCoordinate.X = 1;
            vertices[0].TextureCoordinate.Y = 1;

            vertices[1].Position = new Vector3(-30 + x, -10, 0 + z);
            vertices[1].TextureCoordinate.X = 0;
            vertices[1].TextureCoordinate.Y = 1;

            vertices[2].Position = new Vector3(-30 + x, -10, -20 + z);
            vertices[2].TextureCoordinate.X = 0;
            vertices[2].TextureCoordinate.Y = 0;

            vertices[3].Position = new Vector3(-30 + x, -10, -20 + z);
            vertices[3].TextureCoordinate.X = 0;
            vertices[3].TextureCoordinate.Y = 0;

            vertices[4].Position = new Vector3(-10 + x, -10, -20 + z);
            vertices[4].TextureCoordinate.X = 1;
            vertices[4].TextureCoordinate.Y = 0;

            vertices[5].Position = new Vector3(-10 + x, -10, 0 + z);
            vertices[5].TextureCoordinate.X = 1;
            vertices[5].TextureCoordinate.Y = 1;


            vertexBuffer = new VertexBuffer(Constants.ContentConsts.device, vertices.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);

            vertexBuffer.SetData(vertices);
        }

        private void RegisterEvents()
        {
            Engine.Draw3D += new Engine.DelegateDraw3D(Draw);
        }

        private void Draw()
        {
            // The effect must define an xTexture parameter; it is set before Begin so that every
            // pass samples this texture.
            effect.Parameters["xTexture"].SetValue(texture);

            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                Constants.ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                // The primitive count is vertices.Length / 3, that is 6 / 3 = 2 triangles.
                Constants.ContentConsts.device.DrawUserPrimitives(PrimitiveType.TriangleList, vertices, 0, (vertices.Length / 3));
                pass.End();
            }
            effect.End();
        }
    }
}
