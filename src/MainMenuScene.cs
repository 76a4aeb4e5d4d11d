/*
 * Runs the main menu as static state: the class constructor builds the background, the lighthouse
 * and its water reflection, the logo, a cloud and three buttons, and hides the sprites and
 * buttons. ChangeSceneToMainMenuFirst shows the menu directly with the new-game button.
 * ChangeSceneToMainMenu starts a fade, and WaitForFade, polled on each Engine update, shows the
 * menu with the resume button once the fade is done. While the menu is shown, Update drifts the
 * cloud; Hide removes it and restores the game interface.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    class MainMenuScene
    {
        static Button startGameButton;
        static Button quitGameButton;
        static Button resumeGameButton;

        static Sprite mainMenuBg;
        static Sprite lighthouse;
        static Sprite cloud;
        static Sprite logo;
        static WaterSprite lighthouseReflection;
        /// <summary>
        /// Kept as a float because the drift of 0.02 per update needs fractions; after 500 updates
        /// the cloud is at 550.
        /// </summary>
        static float cloudX;

        static bool lockButtons;
        public static bool LockButtons
        {
            get { return lockButtons; }
            set { lockButtons = value; }
        }

        static MainMenuScene()
        {
            lighthouseReflection = new WaterSprite(0, 540, "MainMenu/lh2", (byte)Constants.WaterSpriteDraws.ImmediateSorting);

            mainMenuBg = new Sprite(0, 0, "MainMenu/bg", Constants.Layers.Layer1);
            mainMenuBg.Hide();

            lighthouse = new Sprite(410, 70, "MainMenu/lh", Constants.Layers.Layer3);
            lighthouse.Hide();

            cloudX = 540;
            logo = new Sprite(50, 50, "MainMenu/logo", Constants.Layers.Layer2);
            logo.Hide();

            lockButtons = false;

            // StaticScale2D draws with scale and origin.
            cloud = new Sprite((int)cloudX, 180, "MainMenu/cloud", Constants.Layers.Layer2, (byte)Constants.Draws.StaticScale2D);
            cloud.Hide();

            startGameButton = new Button("Sprites/interface/buttons/mainMenu/newGame", "Sprites/interface/buttons/mainMenu/newGame", 70, 260, (byte)Constants.Buttons.StartGame);
            startGameButton.Hide();
            // Resume shares the new-game button's position, and each entry path shows only one of
            // the two.
            resumeGameButton = new Button("Sprites/interface/buttons/mainMenu/resumeGame", "Sprites/interface/buttons/mainMenu/resumeGame", 70, 260, (byte)Constants.Buttons.ResumeGame);
            resumeGameButton.Hide();
            quitGameButton = new Button("Sprites/interface/buttons/mainMenu/quit", "Sprites/interface/buttons/mainMenu/quit", 70, 370, (byte)Constants.Buttons.QuitGame);
            quitGameButton.Hide();
        }

        #region Events

        static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(Update);
        }
        static void KillEvents()
        {
            // Removing with a new delegate works because delegates for the same static method
            // compare equal.
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(Update);
        }

        #endregion

        public static void Hide()
        {
            mainMenuBg.Hide();
            lighthouse.Hide();
            lighthouseReflection.Hide();
            startGameButton.Hide();
            resumeGameButton.Hide();
            cloud.Hide();
            logo.Hide();
            quitGameButton.Hide();
            // Resets the cloud so each showing starts from x 540 again.
            cloudX = 540;
            cloud.Xfloat = cloudX;
            KillEvents();
            GameInterface.Show();
        }

        public static void ChangeSceneToMainMenuFirst()
        {
            startGameButton.Show();
            quitGameButton.Show();
            lighthouse.Show();
            logo.Show();
            lighthouseReflection.Show();
            cloud.Show();
            mainMenuBg.Show();
            RegisterEvents();
        }
        public static void ChangeSceneToMainMenu()
        {
            FadeScene.Fade();
            // WaitForFade keeps polling on every update until FadeScene.Faded is true, then
            // removes itself.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(WaitForFade);
        }
        static void WaitForFade()
        {
            if (FadeScene.Faded)
            {
                TownScene.Hide();
                WorldMapScene.Hide();
                lockButtons = false;
                resumeGameButton.Show();
                quitGameButton.Show();
                lighthouse.Show();
                logo.Show();
                lighthouseReflection.Show();
                cloud.Show();
                mainMenuBg.Show();
                RegisterEvents();
                // GameInterface is hidden here and shown again by Hide, so the interface is absent
                // only while the menu is up.
                GameInterface.Hide();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(WaitForFade);
            }
        }

        static void Update()
        {
            cloudX += 0.02f;
            cloud.Xfloat = cloudX;
        }
    }
}
