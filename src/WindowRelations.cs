/*
 * Shows the four nations' relation texts in a sliding window. OpenAnimated sets the Opening mode,
 * and Show subscribes UpdateContent to Engine.GameUpdated, reloads each text from
 * MainDatabase.Relations and lays the texts out. Each update then slides the window up, waits for
 * the close button, slides it down, and calls Hide once it passes gameHeight. While open it marks
 * windowRelationsActive and freezes the town entries.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    static class WindowRelations
    {
        #region Fields

        //Interface
        static Sprite windowImage;
        static Button closeButton;

        //0-show, 1-active, 2-hlude, 3-hidden
        static byte windowMode;

        //Relations info:
        static StringSprite spainStatus, hollandStatus, englandStatus, franceStatus;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds all parts hidden, in Closed mode; the status texts start at X 0, and DrawContent
        /// places them.
        /// </summary>
        static WindowRelations()
        {
            windowMode = (byte)Constants.WindowModes.Closed;

            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY, "Sprites/interface/windowsBg/relations", Constants.Layers.Layer5);
            windowImage.Hide();

            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            // Show reads each text again from MainDatabase.Relations, so later changes are shown.
            spainStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.Spain, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_1);
            spainStatus.Hide();

            hollandStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.Holland, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_1);
            hollandStatus.Hide();

            englandStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.England, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_1);
            englandStatus.Hide();

            franceStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.France, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_1);
            franceStatus.Hide();
        }
        #endregion
        #region Event handling

        public static void RegisterEvents()
        {
            Engine.GameUpdated += UpdateContent;
        }

        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent;
        }

        /// <summary>
        /// Same mode machine as the logbook window: Opening slides up by windowSpeed to windowMinY,
        /// Static waits for the close button, and Disappearing slides down past gameHeight and
        /// calls Hide. Each mode redraws, so the texts move with the window.
        /// </summary>
        static void UpdateContent()
        {
            if (windowMode != (byte)Constants.WindowModes.Closed)
            {
                switch (windowMode)
                {
                    case (byte)Constants.WindowModes.Opening:
                        //Inicial animation:
                        windowImage.Y -= Constants.InterfaceConsts.windowSpeed;

                        if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
                        {
                            windowMode = (byte)Constants.WindowModes.Static;
                        }

                        DrawContent();

                        break;

                    case (byte)Constants.WindowModes.Static:
                        //Buttons:
                        if (closeButton.OnClick)
                        {
                            windowMode = (byte)Constants.WindowModes.Disappearing;
                        }

                        DrawContent();

                        break;

                    case (byte)Constants.WindowModes.Disappearing:
                        //Close action
                        windowImage.Y += Constants.InterfaceConsts.windowSpeed;

                        if (windowImage.Y > Constants.ContentConsts.gameHeight)
                        {
                            Hide();
                            windowMode = (byte)Constants.WindowModes.Closed;
                        }

                        DrawContent();

                        break;
                }
            }
        }
        #endregion
        #region Drawing

        /// <summary>
        /// Centres each status text on a point 33 pixels right of its nation's offset from the
        /// window by subtracting half the measured width, cast to int before halving. Example: a
        /// width of 81.6 becomes 81, then 40, so the text starts 7 pixels left of the offset and
        /// its middle sits at +33.
        /// </summary>
        static void DrawContent()
        {
            closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;

            spainStatus.X = windowImage.X + Constants.InterfaceConsts.spainRelationsX + 33 - (int)spainStatus.Font.MeasureString(spainStatus.Text).X / 2;
            spainStatus.Y = windowImage.Y + Constants.InterfaceConsts.spainRelationsY;

            hollandStatus.X = windowImage.X + Constants.InterfaceConsts.hollandRelationsX + 33 - (int)hollandStatus.Font.MeasureString(hollandStatus.Text).X / 2;
            hollandStatus.Y = windowImage.Y + Constants.InterfaceConsts.hollandRelationsY;

            englandStatus.X = windowImage.X + Constants.InterfaceConsts.englandRelationsX + 33 - (int)englandStatus.Font.MeasureString(englandStatus.Text).X / 2;
            englandStatus.Y = windowImage.Y + Constants.InterfaceConsts.englandRelationsY;

            franceStatus.X = windowImage.X + Constants.InterfaceConsts.franceRelationsX + 33 - (int)franceStatus.Font.MeasureString(franceStatus.Text).X / 2;
            franceStatus.Y = windowImage.Y + Constants.InterfaceConsts.franceRelationsY;
        }
        #endregion
        #region Show/Hide

        /// <summary>
        /// The mode is set before Show, so the next update starts the opening slide.
        /// </summary>
        public static void OpenAnimated()
        {
            windowMode = (byte)Constants.WindowModes.Opening;

            Show();
        }

        /// <summary>
        /// Reads the texts fresh before laying them out, so the window opens with current
        /// relations; DrawContent runs here too, so the texts are already centred on the first
        /// frame.
        /// </summary>
        static void Show()
        {
            RegisterEvents();

            TownScene.FreezeSubinterface = true;

            MainDatabase.InterfaceStatus.windowRelationsActive = true;

            closeButton.Show();
            windowImage.Show();

            spainStatus.Text = MainDatabase.Relations.Spain;
            hollandStatus.Text = MainDatabase.Relations.Holland;
            englandStatus.Text = MainDatabase.Relations.England;
            franceStatus.Text = MainDatabase.Relations.France;

            spainStatus.Show();
            hollandStatus.Show();
            englandStatus.Show();
            franceStatus.Show();

            DrawContent();
        }

        /// <summary>
        /// Undoes Show and parks the window at gameHeight, so the next opening slides in from the
        /// bottom edge.
        /// </summary>
        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowRelationsActive = false;

            TownScene.FreezeSubinterface = false;

            closeButton.Hide();
            windowImage.Hide();

            spainStatus.Hide();
            hollandStatus.Hide();
            englandStatus.Hide();
            franceStatus.Hide();

            windowImage.Y = Constants.ContentConsts.gameHeight;
            windowMode = (byte)Constants.WindowModes.Closed;
        }
        #endregion
    }
}
