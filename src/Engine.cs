/*
 * Game host that owns the frame loop and passes each phase to static events. LoadContent publishes
 * the content manager, device and screen size into shared constants, seeds the logbook, items and
 * news, and opens the main menu. Each Update stores the frame time and raises GameUpdated. Each
 * Draw chooses by MainDatabase.is3DSceneActive: either a series of 2D sprite-batch passes, with
 * the camera passes first when the camera is active, or a 3D pass with a 2D overlay. Quitting sets
 * a static flag that the next Update reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace OpenSea
{
    public class Engine : Game
    {
        public delegate void DelegateDrawCamera2D(SpriteBatch cameraSpriteBatch2D);

        public delegate void DelegateDrawCameraAdditiveBlending2D(SpriteBatch cameraSpriteBatch2D);

        public delegate void DelegateDraw2D(SpriteBatch spriteBatch);

        public delegate void DelegateDraw3D();

        public delegate void DelegateGameUpdated();

        private GraphicsDeviceManager graphics;

        private GraphicsDevice device;

        private SpriteBatch cameraSpriteBatch2D;

        private SpriteBatch spriteBatch2D;

        /// <summary>
        /// Static so that the static QuitGame can set it without an Engine instance; Update checks
        /// it at the start of every frame.
        /// </summary>
        private static bool quit;

        /// <summary>
        /// Each event is raised directly in Draw or Update with no null check, so it must have at
        /// least one subscriber whenever its branch runs, or the call throws a
        /// NullReferenceException.
        /// </summary>
        public static event DelegateDrawCamera2D DrawCamera2D;

        public static event DelegateDrawCameraAdditiveBlending2D DrawCameraAdditiveBlending2D;

        public static event DelegateDraw2D Draw2D;

        public static event DelegateDraw2D Draw2DImmediateSorting;

        public static event DelegateDraw2D Draw2DImmediateSortingExtra;

        public static event DelegateDraw2D Draw2DImmediateSortingCamera;

        public static event DelegateDraw3D Draw3D;

        public static event DelegateGameUpdated GameUpdated;

        public Engine()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            Constants.ContentConsts.graphics = graphics;
        }

        protected override void Initialize()
        {
            device = graphics.GraphicsDevice;
            IsMouseVisible = true;
            // The back buffer size is applied before base.Initialize, which in XNA calls
            // LoadContent, so the viewport read there already has these dimensions.
            graphics.PreferredBackBufferWidth = 946;
            graphics.PreferredBackBufferHeight = 731;
            graphics.ApplyChanges();
            base.Initialize();
        }

        protected override void LoadContent()
        {
            EventsBugFix.Activate();
            // This must be set before any static window class is first used, because their static
            // constructors, such as WindowMeeting's, load fonts and textures through it.
            Constants.ContentConsts.theContentManager = Content;
            Constants.ContentConsts.services = Services;
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.Stores.SantoDomingoStore.Update();
            MainDatabase.Taverns.Update();
            MainMenuScene.ChangeSceneToMainMenuFirst();
            GameInterface.Hide();
            Constants.ContentConsts.device = device;
            Constants.ContentConsts.gameWidth = graphics.PreferredBackBufferWidth;
            Constants.ContentConsts.gameHeight = graphics.PreferredBackBufferHeight;
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("About", "'The Open Sea' is a first real time strategy\r\nabout the Golden Age of Piracy in the\r\nCaribbean sea, which is an open-source\r\nproject. The settlement - the Atlantic Ocean.\r\n\r\nVisit the project page at www.jalretro.example\r\n\r\nAttention: this is a beta version of the game.\r\nStability is not guaranteed."));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Technical support", "If you have a question, please email\r\nme at jalretro@mail.example"));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Guide", "In the town you can access the\r\nmain buildings: shops, taverns e.t.c.\r\n\r\nYou can set a sail by clicking once on\r\nthe sea below.\r\n\r\nDuring the sailing you can meet friendly\r\nships and attack the enemies."));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Arriving at Santo Domingo", "I start my adventure here in a Spanish\r\ntown of Santo Domingo. My goal is to become\r\nrich and successful. What am I going to do\r\nnow?"));
            MainDatabase.Items.AddToBase("Parrot", "A parrot which you found in the jungle.", "Sprites/interface/items/parrot", "Sprites/interface/items/parrotOverlay");
            MainDatabase.Items.AddToBase("Map", "A treasure map", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            MainDatabase.Items.AddToBase("Book", "Your logbook where you write your notes.", "Sprites/interface/items/book", "Sprites/interface/items/bookOverlay");
            MainDatabase.Items.AddToBase("Mixture", "A mixture which heals you from the local\r\ndiseases.", "Sprites/interface/items/medicine", "Sprites/interface/items/medicineOverlay");
            MainDatabase.Items.RemoveFromBase("Map");
            MainDatabase.Items.AddToBase("Map", "The map of the Caribbean Sea.", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            // Seeds the news base; WindowMeeting.ShowNews picks from MainDatabase.News.newsList
            // and uses a fixed fallback line only when that list is empty.
            MainDatabase.News.AddToBase("I see that you are\r\nnew here.");
            Camera2D.Initialize(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            cameraSpriteBatch2D = new SpriteBatch(GraphicsDevice);
            spriteBatch2D = new SpriteBatch(GraphicsDevice);
            Constants.ContentConsts.viewport = graphics.GraphicsDevice.Viewport;
            quit = false;
            MainDatabase.is3DSceneActive = false;
            FadeScene.FadeFromBlack();
        }

        protected override void Update(GameTime gameTime)
        {
            // Exit only requests shutdown and there is no return, so the rest of this update,
            // including GameUpdated, still runs once more.
            if (quit)
            {
                Exit();
            }
            // Frame time is stored before GameUpdated so handlers read this frame's values; the
            // milliseconds figure is the time since the last update, about 16.7 at 60 updates per
            // second.
            Constants.ContentConsts.gameTime = gameTime;
            Constants.ContentConsts.gameTimeMilleseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            GameUpdated();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            if (!MainDatabase.is3DSceneActive)
            {
                if (MainDatabase.is2DCameraActive)
                {
                    // Three camera-space passes run in a fixed order: Deferred draws sprites in
                    // submission order, BackToFront sorts them by layer depth, and Additive
                    // blending brightens what lies beneath. Each later pass lands on top of the
                    // earlier ones, and all of them sit under the screen-space passes below.
                    cameraSpriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState, Camera2D.Transform);
                    Draw2DImmediateSortingCamera(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();
                    cameraSpriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.SaveState, Camera2D.Transform);
                    DrawCamera2D(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();
                    cameraSpriteBatch2D.Begin(SpriteBlendMode.Additive, SpriteSortMode.BackToFront, SaveStateMode.SaveState, Camera2D.Transform);
                    DrawCameraAdditiveBlending2D(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();
                }
                // Screen-space passes use no transform. The sorted Draw2D pass runs first, then
                // the two Deferred passes in submission order, so Draw2DImmediateSorting is drawn
                // last and appears topmost.
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.SaveState);
                Draw2D(spriteBatch2D);
                spriteBatch2D.End();
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Draw2DImmediateSortingExtra(spriteBatch2D);
                spriteBatch2D.End();
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Draw2DImmediateSorting(spriteBatch2D);
                spriteBatch2D.End();
            }
            else
            {
                // On every 3D frame the 2D interface is hidden, and the effect gets the Textured
                // technique, an identity world matrix and the current view and projection before
                // any Draw3D handler renders.
                GameInterface.Hide();
                Engine3D.Effect3D.CurrentTechnique = Engine3D.Effect3D.Techniques["Textured"];
                Engine3D.Effect3D.Parameters["xWorld"].SetValue(Matrix.Identity);
                Engine3D.Effect3D.Parameters["xView"].SetValue(Engine3D.ViewMatrix);
                Engine3D.Effect3D.Parameters["xProjection"].SetValue(Engine3D.ProjectionMatrix);
                MainDatabase.projectionMatrix = Engine3D.ProjectionMatrix;
                MainDatabase.viewMatrix = Engine3D.ViewMatrix;
                // Depth testing is turned on and alpha blending and testing are turned off for the
                // 3D pass. This is reset every frame because the overlay batch below uses
                // SaveStateMode.None and leaves its own render states set after End.
                GraphicsDevice.RenderState.DepthBufferEnable = true;
                GraphicsDevice.RenderState.AlphaBlendEnable = false;
                GraphicsDevice.RenderState.AlphaTestEnable = false;
                Draw3D();
                // Only Draw2D is drawn over the 3D scene; the camera events and the other 2D
                // events are not raised in this branch.
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.None);
                Draw2D(spriteBatch2D);
                spriteBatch2D.End();
            }
            base.Draw(gameTime);
        }

        /// <summary>
        /// Quitting is deferred: the flag is read at the start of the next Update, which then calls
        /// Exit.
        /// </summary>
        public static void QuitGame()
        {
            quit = true;
        }
    }
}
