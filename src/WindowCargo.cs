/*
 * Runs a cargo window that slides up from below, lists eight cargo amounts, and slides back down
 * when its close button is clicked. OpenAnimated sets the Opening mode and calls Show. Show hooks
 * UpdateContent into Engine.GameUpdated, recomputes and loads the amounts, marks the window active
 * and freezes the town subinterface. On each update, UpdateContent moves the background by
 * windowSpeed according to windowMode, and DrawContent pins the close button and labels to it.
 * When the slide-out passes the bottom, Hide unhooks the handler, clears the flags and parks the
 * window at gameHeight.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    static class WindowCargo
    {
        static Sprite windowImage;
        static Button closeButton;

        /// <summary>
        /// Holds a Constants.WindowModes value as a byte; UpdateContent does nothing while it is
        /// Closed.
        /// </summary>
        static byte windowMode = (byte)Constants.WindowModes.Closed;
        //0 - display
        //1 - already active
        //2 - hide
        //3 - hided

        static StringSprite rumQuantity;
        static StringSprite tobaccoQuantity;
        static StringSprite beefQuantity;
        static StringSprite coconutQuantity;
        static StringSprite bricksQuantity;
        static StringSprite fruitsQuantity;
        static StringSprite boardingWeaponsQuantity;
        static StringSprite cannonWeaponsQuantity;

        /// <summary>
        /// Every piece starts hidden. The labels start at X 0 and at the window's Y until
        /// DrawContent positions them, and ContentManager returns its cached font for the repeated
        /// loads of Fonts/Font2.
        /// </summary>
        static WindowCargo()
        {
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY, "Sprites/interface/windowsBg/cargo", Constants.Layers.Layer5);
            windowImage.Hide();

            // DrawContent later moves only the Y of the close button; its X stays at 630.
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            rumQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.rumQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            rumQuantity.Hide();

            tobaccoQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.tobaccoQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            tobaccoQuantity.Hide();

            beefQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.beefQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            beefQuantity.Hide();

            coconutQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.coconutQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            coconutQuantity.Hide();

            bricksQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.bricksQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            bricksQuantity.Hide();

            fruitsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.fruitsQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            fruitsQuantity.Hide();

            boardingWeaponsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.weaponsQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            boardingWeaponsQuantity.Hide();

            cannonWeaponsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.cannonballsQuantity.ToString() + " kg", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            cannonWeaponsQuantity.Hide();
        }

        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }

        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }

        private static void UpdateContent()
        {
            if (windowMode == (byte)Constants.WindowModes.Closed) return;

            switch (windowMode)
            {
                case (byte)Constants.WindowModes.Opening:
                    // Y is not clamped on arrival: for example, starting from 600 with windowSpeed
                    // 20 and windowMinY 215, it stops at 200, the first step at or below the
                    // limit.
                    windowImage.Y -= Constants.InterfaceConsts.windowSpeed;
                    if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
                    {
                        // From Static on, the window stays put and only the close button is
                        // checked.
                        windowMode = (byte)Constants.WindowModes.Static;
                    }
                    DrawContent();
                break;

                case (byte)Constants.WindowModes.Disappearing:
                    windowImage.Y += Constants.InterfaceConsts.windowSpeed;
                    // The window must pass fully below gameHeight. Hide then resets Y to
                    // gameHeight and the mode to Closed, and the DrawContent call after it moves
                    // only hidden sprites.
                    if (windowImage.Y > Constants.ContentConsts.gameHeight)
                    {
                        Hide();
                        windowMode = (byte)Constants.WindowModes.Closed;
                    } 
                    DrawContent();
                break;
                case (byte)Constants.WindowModes.Static:
                    // Clicking close only starts the slide-out; the window stays marked active and
                    // the subinterface stays frozen until Hide runs at the bottom.
                    if (closeButton.OnClick)
                    {
                        windowMode = (byte)Constants.WindowModes.Disappearing;
                    }
                    DrawContent(); 
                break;
            }
        }

        /// <summary>
        /// Runs on every update, so the labels and close button ride along with the sliding
        /// background.
        /// </summary>
        private static void DrawContent()
        {          
            closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;

            // Centres the text on the column X + 37: a label 50 pixels wide starts 37 - 25 = 12
            // pixels right of the column. The cast applies before the halving, so an odd width
            // rounds down.
            rumQuantity.X = windowImage.X + Constants.InterfaceConsts.rumX + 37 - (int)rumQuantity.Font.MeasureString(rumQuantity.Text).X / 2;
            rumQuantity.Y = Constants.InterfaceConsts.rumY + windowImage.Y;

            tobaccoQuantity.X = windowImage.X + Constants.InterfaceConsts.tobaccoX + 37 - (int)tobaccoQuantity.Font.MeasureString(tobaccoQuantity.Text).X / 2;
            tobaccoQuantity.Y = Constants.InterfaceConsts.tobaccoY + windowImage.Y;

            beefQuantity.X = windowImage.X + Constants.InterfaceConsts.beefX + 37 - (int)beefQuantity.Font.MeasureString(beefQuantity.Text).X / 2;
            beefQuantity.Y = Constants.InterfaceConsts.beefY + windowImage.Y;

            coconutQuantity.X = windowImage.X + Constants.InterfaceConsts.coconutX + 37 - (int)coconutQuantity.Font.MeasureString(coconutQuantity.Text).X / 2;
            coconutQuantity.Y = Constants.InterfaceConsts.coconutY + windowImage.Y; 

            bricksQuantity.X = windowImage.X + Constants.InterfaceConsts.bricksX + 37 - (int)bricksQuantity.Font.MeasureString(bricksQuantity.Text).X / 2;
            bricksQuantity.Y = Constants.InterfaceConsts.bricksY + windowImage.Y;

            fruitsQuantity.X = windowImage.X + Constants.InterfaceConsts.fruitsX + 37 - (int)fruitsQuantity.Font.MeasureString(fruitsQuantity.Text).X / 2;
            fruitsQuantity.Y = Constants.InterfaceConsts.fruitsY + windowImage.Y;

            cannonWeaponsQuantity.X = windowImage.X + Constants.InterfaceConsts.cannonX + 37 - (int)cannonWeaponsQuantity.Font.MeasureString(cannonWeaponsQuantity.Text).X / 2;
            cannonWeaponsQuantity.Y = Constants.InterfaceConsts.cannonY + windowImage.Y;

            boardingWeaponsQuantity.X = windowImage.X + Constants.InterfaceConsts.weaponsX + 37 - (int)boardingWeaponsQuantity.Font.MeasureString(boardingWeaponsQuantity.Text).X / 2;
            boardingWeaponsQuantity.Y = Constants.InterfaceConsts.weaponsY + windowImage.Y; 
        }

        /// <summary>
        /// Show by itself leaves windowMode unchanged, and after a Hide that mode is Closed, so
        /// UpdateContent then neither slides the window nor checks the close button.
        /// </summary>
        public static void OpenAnimated()
        {
            windowMode = (byte)Constants.WindowModes.Opening;
            Show();
        }

        public static void Show()
        {
            RegisterEvents();

            // Cargo totals are recomputed before RefreshData reads them; the labels are not
            // refreshed again while the window stays open.
            MainDatabase.PlayerShip.CalculateCurrentCargo();
            RefreshData();

            MainDatabase.InterfaceStatus.windowCargoActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();
            windowImage.Show();

            rumQuantity.Show();
            tobaccoQuantity.Show();
            beefQuantity.Show();
            coconutQuantity.Show();
            bricksQuantity.Show();
            fruitsQuantity.Show();
            boardingWeaponsQuantity.Show();
            cannonWeaponsQuantity.Show();

            DrawContent();
        }

        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowCargoActive = false;
            TownScene.FreezeSubinterface = false;

            closeButton.Hide();
            windowImage.Hide();

            rumQuantity.Hide();
            tobaccoQuantity.Hide();
            beefQuantity.Hide();
            coconutQuantity.Hide();
            bricksQuantity.Hide();
            fruitsQuantity.Hide();
            boardingWeaponsQuantity.Hide();
            cannonWeaponsQuantity.Hide();

            // Parking the window at gameHeight makes the next OpenAnimated slide it in from the
            // bottom edge.
            windowImage.Y = Constants.ContentConsts.gameHeight;
            windowMode = (byte)Constants.WindowModes.Closed;
        }

        /// <summary>
        /// Builds each label as the amount followed by " kg", the same format the constructor uses;
        /// boarding weapons show weaponsQuantity and cannon weapons show cannonballsQuantity.
        /// </summary>
        private static void RefreshData()
        {
            rumQuantity.Text = MainDatabase.CargoGoods.rumQuantity.ToString()+" kg";
            tobaccoQuantity.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString()+" kg";
            beefQuantity.Text = MainDatabase.CargoGoods.beefQuantity.ToString()+" kg";
            coconutQuantity.Text = MainDatabase.CargoGoods.coconutQuantity.ToString()+" kg";
            bricksQuantity.Text = MainDatabase.CargoGoods.bricksQuantity.ToString() + " kg";
            fruitsQuantity.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString()+" kg";
            boardingWeaponsQuantity.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString()+" kg";
            cannonWeaponsQuantity.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString()+" kg";
        }
    }
}
