/*
 * Shows a prison window that holds only a placeholder message and a close button. Show subscribes
 * UpdateContent to the engine update, marks the window active and freezes TownScene's
 * subinterface. UpdateContent polls the close button's OnClick flag and calls Hide, which undoes
 * each of these steps.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
     static class WindowPrison
    {

        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }

        /// <summary>
        /// OnClick stays true from the update in which the button fired until the press ends, so a
        /// single click closes the window.
        /// </summary>
        private static void UpdateContent()
        {
            if (closeButton.OnClick)
            {
                WindowPrison.Hide();
            }
        }

        /// <summary>
        /// Neither Show nor Hide checks windowPrisonActive. Each Show subscribes again, so calls
        /// must come in Show and Hide pairs to keep one subscription.
        /// </summary>
        public static void Show()
        {
            WindowPrison.RegisterEvents();
            MainDatabase.InterfaceStatus.windowPrisonActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            notAvailable.Show();
        }

        public static void Hide()
        {
            WindowPrison.KillEvents();
            MainDatabase.InterfaceStatus.windowPrisonActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            notAvailable.Hide();
        }

        #region FieldsAndProperties
        private static Sprite windowImage;
        private static Button closeButton;
        private static StringSprite notAvailable;
        #endregion

        /// <summary>
        /// Builds every element hidden. The static constructor runs on first access, so all of them
        /// exist before the first Show or Hide.
        /// </summary>
        static WindowPrison()
        {
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/prison", Constants.Layers.Layer4);
            windowImage.Hide();
            // The CloseButton function also sets TownScene.NoAccess when the button is clicked.
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();
            // The text is offset by (120, 200) from the window image's corner, so it follows
            // wherever windowImage is placed.
            notAvailable = new StringSprite(windowImage.X + 120, windowImage.Y + 200, "Not available in this version", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            notAvailable.Hide();
        }
    }
}
