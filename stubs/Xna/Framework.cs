// Stand-in for XNA Framework 3.1 (not served by any registry): the game host. There is no window:
// Game.Run runs frames of Update then Draw with a fixed ElapsedGameTime of 1/60 s, driven by
// commands typed on standard input, one a line:
//   move X Y      cursor to X,Y for one frame
//   click X Y     cursor to X,Y; left button down for one frame, then up for one frame
//   press KEY     a Keys name: down for one frame, then up for one frame
//   hold KEY N    key down for N frames, then up
//   wait N        N frames with nothing pressed
//   screen        print what the last frame drew (see Graphics.Frame), then an empty line
//   quit          (or end of input) the window closes and Run returns; so does Game.Exit().
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        internal GameTime(TimeSpan elapsedGameTime) { ElapsedGameTime = elapsedGameTime; }

        public TimeSpan ElapsedGameTime { get; private set; }
    }

    public class GameServiceContainer { }

    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game)
        {
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 600;
            game.graphics = this;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }

        internal void CreateDevice()
        {
            GraphicsDevice = new GraphicsDevice();
            ApplyChanges();
        }

        public void ApplyChanges()
        {
            if (GraphicsDevice != null)
                GraphicsDevice.Viewport = new Viewport { Width = PreferredBackBufferWidth, Height = PreferredBackBufferHeight };
        }
    }

    public class Game : IDisposable
    {
        static readonly GameTime frameTime = new GameTime(TimeSpan.FromSeconds(1.0 / 60));

        internal GraphicsDeviceManager graphics;
        bool exiting;

        public Game()
        {
            Services = new GameServiceContainer();
            Content = new ContentManager(Services);
        }

        public ContentManager Content { get; private set; }
        public GameServiceContainer Services { get; private set; }
        public GraphicsDevice GraphicsDevice { get { return graphics == null ? null : graphics.GraphicsDevice; } }
        public bool IsMouseVisible { get; set; }

        protected virtual void Initialize() { LoadContent(); }
        protected virtual void LoadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Exit() { exiting = true; }

        public void Run()
        {
            if (graphics == null)
                graphics = new GraphicsDeviceManager(this);
            graphics.CreateDevice();
            Initialize();
            string line;
            while (!exiting && (line = Console.In.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words[0] == "quit")
                    break;
                if (!Execute(words))
                    Console.Error.WriteLine("unknown command: " + line.Trim());
            }
        }

        bool Execute(string[] words)
        {
            int x, y, n;
            Keys key;
            switch (words[0])
            {
                case "move":
                    if (words.Length != 3 || !int.TryParse(words[1], out x) || !int.TryParse(words[2], out y))
                        return false;
                    Mouse.state = new MouseState(x, y, ButtonState.Released);
                    Frames(1);
                    return true;
                case "click":
                    if (words.Length != 3 || !int.TryParse(words[1], out x) || !int.TryParse(words[2], out y))
                        return false;
                    Mouse.state = new MouseState(x, y, ButtonState.Pressed);
                    Frames(1);
                    Mouse.state = new MouseState(x, y, ButtonState.Released);
                    Frames(1);
                    return true;
                case "press":
                case "hold":
                    n = 1;
                    if (words.Length != (words[0] == "press" ? 2 : 3) || !Enum.TryParse(words[1], out key)
                        || (words.Length == 3 && !int.TryParse(words[2], out n)))
                        return false;
                    Keyboard.down.Add(key);
                    Frames(n);
                    Keyboard.down.Remove(key);
                    if (words[0] == "press")
                        Frames(1);
                    return true;
                case "wait":
                    if (words.Length != 2 || !int.TryParse(words[1], out n))
                        return false;
                    Frames(n);
                    return true;
                case "screen":
                    foreach (string drawn in Frame.Last)
                        Console.WriteLine(drawn);
                    Console.WriteLine();
                    Console.Out.Flush();
                    return true;
            }
            return false;
        }

        void Frames(int count)
        {
            for (int i = 0; i < count && !exiting; i++)
            {
                Update(frameTime);
                Frame.Begin();
                Draw(frameTime);
                Frame.End();
            }
        }

        public void Dispose() { }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// There is no art: each asset is a blank placeholder made on its first load and kept by name.
    /// </summary>
    public class ContentManager
    {
        readonly System.Collections.Generic.Dictionary<string, object> loaded = new System.Collections.Generic.Dictionary<string, object>();

        public ContentManager(GameServiceContainer services) { }

        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            object asset;
            if (!loaded.TryGetValue(assetName, out asset))
            {
                if (typeof(T) == typeof(Texture2D)) asset = new Texture2D(assetName, 24, 24);
                else if (typeof(T) == typeof(SpriteFont)) asset = new SpriteFont();
                else if (typeof(T) == typeof(Effect)) asset = new Effect();
                else if (typeof(T) == typeof(Model)) asset = new Model();
                else throw new ArgumentException("no placeholder for " + typeof(T).Name, "T");
                loaded[assetName] = asset;
            }
            return (T)asset;
        }
    }
}

// Named in `using` lines only; a namespace needs a type to exist in an assembly.
namespace Microsoft.Xna.Framework.Audio { internal static class Placeholder { } }
namespace Microsoft.Xna.Framework.Media { internal static class Placeholder { } }
namespace Microsoft.Xna.Framework.GamerServices { internal static class Placeholder { } }
