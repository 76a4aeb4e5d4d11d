/*
 * Draws a flat textured water rectangle in the 3D pass. The constructor loads the water texture,
 * builds the six vertices of two triangles into a vertex buffer and subscribes Draw to
 * Engine.Draw3D. Each Draw rebuilds the vertices at the current LengthY and renders them with the
 * effect's Textured technique.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using static OpenSea.Constants;

namespace OpenSea
{
    class Sea:VertexObject
    {
        private Texture2D texture;

        private VertexPositionTexture[] verticesWater;

        private VertexBuffer waterVertexBuffer;

        public float LengthY
        {
            get
            {
                return lengthY;
            }
            set
            {
                lengthY = value;
            }
        }


        /// <summary>
        /// x and z place the rectangle, lengthX and lengthZ size it, and lengthY sets its height;
        /// the base receives 0 for y.
        /// </summary>
        public Sea(int x, int z, int lengthX, int lengthZ, float lengthY, Effect effect)
            : base(effect, x, z, 0, lengthX, lengthZ, lengthY)
        {
            InitDatamembers();
            SetUpVertices();
            RegisterEvents();
        }

        private void InitDatamembers()
        {
            texture = ContentConsts.theContentManager.Load<Texture2D>(@"Ambient/wasserlevel");
        }

        private void SetUpVertices()
        {
            // Two triangles, 0-1-2 and 3-4-5, share corners 2/3 and 0/5. All vertices lie at
            // height lengthY × 8 + 10; X spans x ± (lengthX × 10 + 10) and Z runs from z − 20 to z
            // + lengthZ × 10. For x = 0 and lengthX = 5, the water covers X from −60 to 60.
            // Texture coordinates stretch the image once across the whole rectangle.
            verticesWater = new VertexPositionTexture[6];

            verticesWater[0].Position = new Vector3(lengthX*10f + x + 10, lengthY*8f + 10f, lengthZ *10f + z);
            verticesWater[0].TextureCoordinate.X = 1;
            verticesWater[0].TextureCoordinate.Y = 1;

            verticesWater[1].Position = new Vector3(-lengthX*10f + x - 10, lengthY*8f + 10, lengthZ*10f + z);
            verticesWater[1].TextureCoordinate.X = 0;
            verticesWater[1].TextureCoordinate.Y = 1;

            verticesWater[2].Position = new Vector3(-lengthX*10f + x - 10, lengthY*8f + 10, -20 + z);
            verticesWater[2].TextureCoordinate.X = 0;
            verticesWater[2].TextureCoordinate.Y = 0;


            verticesWater[3].Position = new Vector3(-lengthX*10f + x - 10, lengthY*8f + 10, -20 + z);
            verticesWater[3].TextureCoordinate.X = 0;
            verticesWater[3].TextureCoordinate.Y = 0;

            verticesWater[4].Position = new Vector3(lengthX*10f + x + 10, lengthY*8f + 10, -20 + z);
            verticesWater[4].TextureCoordinate.X = 1;
            verticesWater[4].TextureCoordinate.Y = 0;

            verticesWater[5].Position = new Vector3(lengthX*10f + x + 10, lengthY*8f + 10, lengthZ*10f + z);
            verticesWater[5].TextureCoordinate.X = 1;
            verticesWater[5].TextureCoordinate.Y = 1;

            // The buffer is write-only and refilled with the six vertices. The previous one is
            // released first, since Draw makes a new buffer every frame.
            if (waterVertexBuffer != null)
                waterVertexBuffer.Dispose();
            waterVertexBuffer = new VertexBuffer(ContentConsts.device, verticesWater.Length * VertexPositionTexture.SizeInBytes,BufferUsage.WriteOnly);
            waterVertexBuffer.SetData(verticesWater);
        }

        private void RegisterEvents()
        {
            Engine.Draw3D += Draw;
            
        }

        private void Draw()
        {
            // Vertices are rebuilt each frame so changes to LengthY move the water height; this
            // makes a new buffer every draw and releases the old one.
            SetUpVertices();
            effect.CurrentTechnique = effect.Techniques["Textured"];

            effect.Parameters["xTexture"].SetValue(texture);

            effect.Begin();

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {

                pass.Begin();

                // The vertex declaration and the stream source are set inside each pass, before
                // the draw call.
                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                ContentConsts.device.Vertices[0].SetSource(waterVertexBuffer, 0, VertexPositionTexture.SizeInBytes);

                // The primitive count is the vertex count divided by three: buffer size over
                // vertex stride gives 6 vertices, so 2 triangles.
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, waterVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes/3);
                pass.End();

            }

            effect.End();
        }
    }
}
