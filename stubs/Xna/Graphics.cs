// Stand-in for XNA Framework 3.1 (not served by any registry): the graphics types the game calls.
// It draws nothing. SpriteBatch records what each frame would show (see Frame), and textures,
// fonts, effects and models are blank placeholders made by ContentManager.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }
        public Color(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color CornflowerBlue { get { return new Color(100, 149, 237); } }
    }

    public enum SpriteBlendMode { AlphaBlend, Additive }
    public enum SpriteSortMode { Deferred, BackToFront }
    public enum SaveStateMode { None, SaveState }
    public enum SpriteEffects { None }
    public enum PrimitiveType { TriangleList }
    public enum BufferUsage { WriteOnly }

    public struct Viewport
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public float AspectRatio { get { return Height == 0 ? 0 : (float)Width / Height; } }
    }

    public class RenderState
    {
        /// <summary>
        /// Setting these does nothing here, whereas XNA changes the device's render state.
        /// </summary>
        public bool DepthBufferEnable { set { } }
        public bool AlphaBlendEnable { set { } }
        public bool AlphaTestEnable { set { } }
    }

    public class VertexStream
    {
        public void SetSource(VertexBuffer vertexBuffer, int offsetInBytes, int vertexStride) { }
    }

    public class VertexStreamCollection
    {
        readonly VertexStream stream = new VertexStream();
        /// <summary>
        /// Every index gives the same stream, unlike XNA, which keeps a separate vertex stream for
        /// each index.
        /// </summary>
        public VertexStream this[int index] { get { return stream; } }
    }

    public class GraphicsDevice
    {
        readonly RenderState renderState = new RenderState();
        readonly VertexStreamCollection vertices = new VertexStreamCollection();

        public Viewport Viewport { get; internal set; }
        public RenderState RenderState { get { return renderState; } }
        public VertexDeclaration VertexDeclaration { set { } }
        public VertexStreamCollection Vertices { get { return vertices; } }

        /// <summary>
        /// Clear and both draw calls do nothing in this stub; XNA renders to the back buffer.
        /// </summary>
        public void Clear(Color color) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) { }
    }

    /// <summary>
    /// What the last frame drew, one line a draw in draw order: the texture's asset name or the
    /// string's text in quotes, and its position. Draws with alpha 0 are left out.
    /// </summary>
    public static class Frame
    {
        static List<string> current = new List<string>();
        static List<string> last = new List<string>();

        internal static void Begin() { current = new List<string>(); }
        internal static void End() { last = current; }
        public static IList<string> Last { get { return last; } }

        internal static void Record(string what, Vector2 position, Color color)
        {
            if (color.A == 0)
                return;
            current.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##},{2:0.##}", what, position.X, position.Y));
        }
    }

    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode) { }
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode, Matrix transformMatrix) { }
        public void End() { }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Frame.Record(texture.Name, position, color);
        }

        /// <summary>
        /// Rotation, origin, scale and effects are ignored and the position is recorded as given,
        /// whereas XNA offsets the sprite by its origin and turns and scales it.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Frame.Record(texture.Name, position, color);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
            Frame.Record(texture.Name, new Vector2(destinationRectangle.X, destinationRectangle.Y), color);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            Frame.Record("\"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"", position, color);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            DrawString(spriteFont, text, position, color);
        }
    }

    public abstract class Texture
    {
        public string Name { get; internal set; }
    }

    /// <summary>
    /// A blank placeholder: opaque white, Width x Height pixels.
    /// </summary>
    public class Texture2D : Texture
    {
        internal Texture2D(string name, int width, int height) { Name = name; Width = width; Height = height; }

        public int Width { get; private set; }
        public int Height { get; private set; }

        /// <summary>
        /// Every element becomes opaque white whatever the asset, whereas XNA copies the texture's
        /// stored pixels.
        /// </summary>
        public void GetData<T>(T[] data) where T : struct
        {
            object white = typeof(T) == typeof(uint) ? (object)0xFFFFFFFFu : new Color(255, 255, 255, 255);
            for (int i = 0; i < data.Length; i++)
                data[i] = (T)white;
        }
    }

    /// <summary>
    /// Fixed metrics: 8 px a character of the longest line, 16 px a line.
    /// </summary>
    public class SpriteFont
    {
        internal SpriteFont() { }

        public Vector2 MeasureString(string text)
        {
            string[] lines = text.Replace("\r", "").Split('\n');
            int longest = 0;
            foreach (string line in lines)
                longest = Math.Max(longest, line.Length);
            return new Vector2(longest * 8, lines.Length * 16);
        }
    }

    public class EffectParameter
    {
        public object Value { get; private set; }

        public void SetValue(float value) { Value = value; }
        public void SetValue(Matrix value) { Value = value; }
        public void SetValue(Texture value) { Value = value; }
    }

    /// <summary>
    /// Holds an item for any name asked, made on the first ask.
    /// </summary>
    public class NamedCollection<T> where T : new()
    {
        readonly Dictionary<string, T> items = new Dictionary<string, T>();

        /// <summary>
        /// A name not asked for before makes a new item here, unlike XNA, which gives null for a
        /// parameter or technique the effect does not define.
        /// </summary>
        public T this[string name]
        {
            get
            {
                T item;
                if (!items.TryGetValue(name, out item))
                    items[name] = item = new T();
                return item;
            }
        }
    }

    public class EffectParameterCollection : NamedCollection<EffectParameter> { }

    public class EffectPass
    {
        public void Begin() { }
        public void End() { }
    }

    public class EffectPassCollection : List<EffectPass>
    {
        internal EffectPassCollection() { Add(new EffectPass()); }
    }

    public class EffectTechnique
    {
        readonly EffectPassCollection passes = new EffectPassCollection();
        public EffectPassCollection Passes { get { return passes; } }
    }

    public class EffectTechniqueCollection : NamedCollection<EffectTechnique> { }

    /// <summary>
    /// Its techniques, passes and parameters exist for any name asked.
    /// </summary>
    public class Effect
    {
        readonly EffectTechniqueCollection techniques = new EffectTechniqueCollection();
        readonly EffectParameterCollection parameters = new EffectParameterCollection();

        internal Effect() { CurrentTechnique = new EffectTechnique(); }

        public EffectTechnique CurrentTechnique { get; set; }
        public EffectTechniqueCollection Techniques { get { return techniques; } }
        public EffectParameterCollection Parameters { get { return parameters; } }

        public void Begin() { }
        public void End() { }
    }

    public class BasicEffect : Effect
    {
        public Matrix World { set { } }
        public Matrix View { set { } }
        public Matrix Projection { set { } }

        public void EnableDefaultLighting() { }
    }

    public class ModelMesh
    {
        public List<Effect> Effects { get; } = new List<Effect>();
        public void Draw() { }
    }

    /// <summary>
    /// A model with no meshes.
    /// </summary>
    public class Model
    {
        internal Model() { }
        public List<ModelMesh> Meshes { get; } = new List<ModelMesh>();
    }

    public class VertexElement { }

    public class VertexDeclaration
    {
        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements) { }
    }

    public class VertexBuffer
    {
        public VertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage) { SizeInBytes = sizeInBytes; }

        public int SizeInBytes { get; private set; }

        public void SetData<T>(T[] data) where T : struct { }
        public void Dispose() { }
    }

    public struct VertexPositionTexture
    {
        public Vector3 Position;
        public Vector2 TextureCoordinate;

        /// <summary>
        /// Empty here, whereas XNA lists a position element and a texture-coordinate element;
        /// SizeInBytes of 20 matches their 12 and 8 bytes.
        /// </summary>
        public static readonly VertexElement[] VertexElements = new VertexElement[0];
        public const int SizeInBytes = 20;
    }
}
