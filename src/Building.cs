/*
 * Builds a textured box-shaped building in 3D and draws it on each 3D draw event. The constructor
 * loads three textures through the shared content manager. It then fills three vertex arrays
 * (front and back walls, left and right walls, roof) and copies each into its own vertex buffer on
 * the shared device. Last, it subscribes Draw to the engine's 3D draw event. Draw renders the
 * three buffers one after another with the same effect technique, binding the matching texture
 * before each, and no bottom face is built.
 */
using static OpenSea.Constants;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    /// <summary>
    /// Each surface group has its own texture and its own vertex array and buffer, so each group
    /// can be drawn in a separate draw call with its own texture.
    /// </summary>
    class Building : VertexObject
    {
        /// <summary>
        /// Frontback texture
        /// </summary>
        private Texture2D textureFrontback;
        /// <summary>
        /// House sides texture
        /// </summary>
        private Texture2D textureSides;
        /// <summary>
        /// Roof texture
        /// </summary>
        private Texture2D textureRoof;

        /// <summary>
        /// Vertices of building`s front and back
        /// </summary>
        private VertexPositionTexture[] verticesFrontback;
        /// <summary>
        /// VertexBuffer of building`s front and back
        /// </summary>
        private VertexBuffer frontbackVertexBuffer;

        /// <summary>
        /// Vertices of building`s sides
        /// </summary>
        private VertexPositionTexture[] verticesSides;
        /// <summary>
        /// VertexBuffer of building`s sides
        /// </summary>
        private VertexBuffer sidesVertexBuffer;

        /// <summary>
        /// Vertices of building`s roof
        /// </summary>
        private VertexPositionTexture[] verticesRoof;
        /// <summary>
        /// VertexBuffer of building`s roof
        /// </summary>
        private VertexBuffer roofVertexBuffer;

        /// <summary>
        /// Constructor of Building class
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="z">Z coordinate</param>
        /// <param name="lengthX">Length of the X axis</param>
        /// <param name="lengthZ">Length of the Z axis</param>
        /// <param name="lengthY">Length of the Y axis</param>
        /// <param name="effect">Basic effect</param>
        /// <param name="textureSidesN">Name of the sides texture</param>
        /// <param name="textureFrontbackN">Name of the front and back texture</param>
        public Building(int x, int z, int lengthX, int lengthZ, int lengthY, Effect effect, string textureSidesN, string textureFrontbackN) : base(effect, x, z, 0, lengthX, lengthZ, lengthY)
        {
            // SetUpVertices fills the buffers that Draw binds, so RegisterEvents has to come last;
            // subscribing first could let a draw event reach Draw while the buffers are still
            // null.
            InitDataMembers(textureSidesN, textureFrontbackN);
            SetUpVertices();
            RegisterEvents();
        }

        /// <summary>
        /// Initializes data members
        /// </summary>
        /// <param name="textureSidesN">Name of the sides texture</param>
        /// <param name="textureFrontbackN">Name of the front and back texture</param>
        private void InitDataMembers(string textureSidesN, string textureFrontbackN)
        {
            // Each name goes straight to the content manager and must name an asset that loads as
            // a Texture2D; if an asset is missing, Load throws and the constructor stops before
            // the building is subscribed for drawing.
            textureFrontback = ContentConsts.theContentManager.Load<Texture2D>(textureFrontbackN);
            textureSides = ContentConsts.theContentManager.Load<Texture2D>(textureSidesN);
            // The roof always uses this one asset, while the two wall textures are chosen by the
            // caller.
            textureRoof = ContentConsts.theContentManager.Load<Texture2D>("BuildingsTextures/roof");
        }

        /// <summary>
        /// Sets up vertices
        /// </summary>
        private void SetUpVertices()
        {
            #region Building front and back

            // Twelve vertices make two quads of two triangles each, as a plain triangle list with
            // no index buffer, so shared corners are repeated. Indices 0 to 5 are the front wall
            // at Z = z + 10*lengthZ and indices 6 to 11 are the back wall at Z = z - 20.
            verticesFrontback = new VertexPositionTexture[12];

            // The box spans X from x - 10 - 10*lengthX to x + 10 + 10*lengthX, Y from -10 to 10 +
            // 10*lengthY, and Z from z - 20 to z + 10*lengthZ. For example, x = 0, z = 0, lengthX
            // = 1, lengthY = 2 and lengthZ = 3 give X -20..20, Y -10..30 and Z -20..30. Texture V
            // is 0 at the top corners and 1 at the bottom.
            verticesFrontback[0].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesFrontback[0].TextureCoordinate.X = 0;
            verticesFrontback[0].TextureCoordinate.Y = 0;

            // Every triangle in the three arrays is wound clockwise as seen from outside the box,
            // which is the order XNA treats as front-facing under its default counter-clockwise
            // culling. Swapping two corners of a triangle can hide that face from outside.
            verticesFrontback[1].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[1].TextureCoordinate.X = 1;
            verticesFrontback[1].TextureCoordinate.Y = 1;

            verticesFrontback[2].Position = new Vector3(-10 + x - 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[2].TextureCoordinate.X = 0;
            verticesFrontback[2].TextureCoordinate.Y = 1;

            verticesFrontback[3].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[3].TextureCoordinate.X = 1;
            verticesFrontback[3].TextureCoordinate.Y = 1;

            verticesFrontback[4].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesFrontback[4].TextureCoordinate.X = 0;
            verticesFrontback[4].TextureCoordinate.Y = 0;

            verticesFrontback[5].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesFrontback[5].TextureCoordinate.X = 1;
            verticesFrontback[5].TextureCoordinate.Y = 0;

            // On the back wall, U runs from 1 at the low-X edge to 0 at the high-X edge, the
            // reverse of the front wall, so the image is not mirrored when seen from behind. Each
            // wall stretches the whole texture once, whatever the building's size.
            verticesFrontback[6].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesFrontback[6].TextureCoordinate.X = 1;
            verticesFrontback[6].TextureCoordinate.Y = 1;

            verticesFrontback[7].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesFrontback[7].TextureCoordinate.X = 0;
            verticesFrontback[7].TextureCoordinate.Y = 1;

            verticesFrontback[8].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[8].TextureCoordinate.X = 0;
            verticesFrontback[8].TextureCoordinate.Y = 0;

            verticesFrontback[9].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[9].TextureCoordinate.X = 0;
            verticesFrontback[9].TextureCoordinate.Y = 0;

            verticesFrontback[10].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[10].TextureCoordinate.X = 1;
            verticesFrontback[10].TextureCoordinate.Y = 0;

            verticesFrontback[11].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesFrontback[11].TextureCoordinate.X = 1;
            verticesFrontback[11].TextureCoordinate.Y = 1;

            #endregion

            #region Building sides

            // The side walls use the same layout: indices 0 to 5 lie on the low-X plane and 6 to
            // 11 on the high-X plane. U is mapped across Z so that the image reads left to right
            // on both sides when viewed from outside.
            verticesSides = new VertexPositionTexture[12];

            verticesSides[0].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[0].TextureCoordinate.X = 1;
            verticesSides[0].TextureCoordinate.Y = 0;

            verticesSides[1].Position = new Vector3(-10 + x - 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesSides[1].TextureCoordinate.X = 1;
            verticesSides[1].TextureCoordinate.Y = 1;

            verticesSides[2].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesSides[2].TextureCoordinate.X = 0;
            verticesSides[2].TextureCoordinate.Y = 1;

            verticesSides[3].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[3].TextureCoordinate.X = 1;
            verticesSides[3].TextureCoordinate.Y = 0;

            verticesSides[4].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesSides[4].TextureCoordinate.X = 0;
            verticesSides[4].TextureCoordinate.Y = 1;

            verticesSides[5].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesSides[5].TextureCoordinate.X = 0;
            verticesSides[5].TextureCoordinate.Y = 0;

            verticesSides[6].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesSides[6].TextureCoordinate.X = 1;
            verticesSides[6].TextureCoordinate.Y = 1;

            verticesSides[7].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesSides[7].TextureCoordinate.X = 0;
            verticesSides[7].TextureCoordinate.Y = 1;

            verticesSides[8].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[8].TextureCoordinate.X = 0;
            verticesSides[8].TextureCoordinate.Y = 0;

            verticesSides[9].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[9].TextureCoordinate.X = 0;
            verticesSides[9].TextureCoordinate.Y = 0;

            verticesSides[10].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesSides[10].TextureCoordinate.X = 1;
            verticesSides[10].TextureCoordinate.Y = 0;

            verticesSides[11].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesSides[11].TextureCoordinate.X = 1;
            verticesSides[11].TextureCoordinate.Y = 1;

            #endregion

            #region Building roof

            // The roof is a single quad of two triangles at the top height 10 + 10*lengthY, with V
            // = 1 along the front edge and V = 0 along the back edge.
            verticesRoof = new VertexPositionTexture[6];

            verticesRoof[0].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[0].TextureCoordinate.X = 1;
            verticesRoof[0].TextureCoordinate.Y = 1;

            verticesRoof[1].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[1].TextureCoordinate.X = 0;
            verticesRoof[1].TextureCoordinate.Y = 1;

            verticesRoof[2].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[2].TextureCoordinate.X = 0;
            verticesRoof[2].TextureCoordinate.Y = 0;

            verticesRoof[3].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[3].TextureCoordinate.X = 0;
            verticesRoof[3].TextureCoordinate.Y = 0;

            verticesRoof[4].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[4].TextureCoordinate.X = 1;
            verticesRoof[4].TextureCoordinate.Y = 0;

            verticesRoof[5].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[5].TextureCoordinate.X = 1;
            verticesRoof[5].TextureCoordinate.Y = 1;

            #endregion

            // Each buffer's size in bytes is the vertex count times the 20-byte
            // VertexPositionTexture stride: 240 bytes for each wall group and 120 for the roof.
            // The buffer is write-only because Draw only binds it and never reads it back.
            frontbackVertexBuffer = new VertexBuffer(ContentConsts.device, verticesFrontback.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            frontbackVertexBuffer.SetData(verticesFrontback);

            sidesVertexBuffer = new VertexBuffer(ContentConsts.device, verticesSides.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            sidesVertexBuffer.SetData(verticesSides);

            roofVertexBuffer = new VertexBuffer(ContentConsts.device, verticesRoof.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            roofVertexBuffer.SetData(verticesRoof);
        }

        #region Events subs

        /// <summary>
        /// Registers events
        /// </summary>
        private void RegisterEvents()
        {
            // Once subscribed, Draw runs on every Draw3D event; a building subscribed twice would
            // be drawn twice per event.
            Engine.Draw3D += new Engine.DelegateDraw3D(Draw);
        }

        /// <summary>
        /// Draws building
        /// </summary>
        private void Draw()
        {
            // Each of the three groups repeats the same steps: set the technique, set xTexture
            // before effect.Begin so the new texture applies to the passes, then bind the
            // declaration and buffer inside each pass.
            effect.CurrentTechnique = effect.Techniques["Textured"];
            effect.Parameters["xTexture"].SetValue(textureFrontback);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                ContentConsts.device.Vertices[0].SetSource(frontbackVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // The triangle count comes from the buffer size, for example 240 / 20 / 3 = 4 for
                // the walls and 120 / 20 / 3 = 2 for the roof. The count therefore follows the
                // arrays if they change, as long as each array holds a multiple of three vertices.
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, frontbackVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);
                pass.End();
            }
            effect.End();

            effect.CurrentTechnique = effect.Techniques["Textured"];
            effect.Parameters["xTexture"].SetValue(textureSides);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                // Binding the sides buffer to stream 0 replaces the front-and-back buffer bound by
                // the previous group.
                ContentConsts.device.Vertices[0].SetSource(sidesVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, sidesVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);
                pass.End();
            }
            effect.End();

            effect.CurrentTechnique = effect.Techniques["Textured"];
            effect.Parameters["xTexture"].SetValue(textureRoof);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                // The roof buffer holds 6 vertices, so this call draws 2 triangles with the roof
                // texture set just above.
                ContentConsts.device.Vertices[0].SetSource(roofVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, roofVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);
                pass.End();
            }
            effect.End();
        }

        #endregion
    }
}
