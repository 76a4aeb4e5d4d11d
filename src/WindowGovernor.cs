/*
 * Runs the governor window of a town, which issues a letter of marque and offers one mission,
 * sinking a French ship, for a reward of 1000. All elements are static, built hidden once, and
 * shown by Show. Show reads quest flags in MainDatabase.Quests to choose the texts and buttons for
 * the current colony. Santo Domingo uses the Spanish letter and buttons and Port Royal the English
 * ones, but both read and clear the same two mission flags. Acquired and HasLetter switch the view
 * after a mission is taken or a letter is issued, and Hide undoes Show.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace OpenSea
{
    /// <summary>
    /// The class is declared as a plain class, but every member is static, so it is used without
    /// instances like the bank and tavern windows.
    /// </summary>
    class WindowGovernor
    {
        static Sprite windowImage;
        static Button closeButton;

        //-----------------------------------------------
        static StringSprite issueText;
        static StringSprite acquireText;

        static Button acquireSpain;
        static Button acquireEngland;

        static Button issueSpain;
        static Button issueEngland;

        static WindowGovernor()
        {
            WindowGovernor.windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/governor", Constants.Layers.Layer4);
            WindowGovernor.windowImage.Hide();
            // This Button overload takes two sprite paths and no overlay path.
            WindowGovernor.closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            WindowGovernor.closeButton.Hide();

            // The texts are placed relative to the background sprite, so the background must be
            // built before them.
            WindowGovernor.issueText = new StringSprite(WindowGovernor.windowImage.X + 70, WindowGovernor.windowImage.Y + 170, "",
                                                          Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                                         Constants.InterfaceConsts.colorInfo_2);
            WindowGovernor.issueText.Hide();

            WindowGovernor.acquireText = new StringSprite(WindowGovernor.windowImage.X + 70, WindowGovernor.windowImage.Y + 280, "",
                                                          Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                                         Constants.InterfaceConsts.colorInfo_2);
            WindowGovernor.acquireText.Hide();

            // The Spanish and English issue buttons share one spot, as do the two acquire buttons
            // below. The methods here make visible only the current colony's button.
            WindowGovernor.issueSpain = new Button("Sprites/interface/buttons/window/governor/issue", "Sprites/interface/buttons/window/governor/issue",
                                                  578, 350, (byte)Constants.Buttons.IssueLetterOfMarqueSpain);
            WindowGovernor.issueSpain.Hide();

            WindowGovernor.issueEngland = new Button("Sprites/interface/buttons/window/governor/issue", "Sprites/interface/buttons/window/governor/issue",
                                                     578, 350, (byte)Constants.Buttons.IssueLetterOfMarqueEngland);
            WindowGovernor.issueEngland.Hide();

            WindowGovernor.acquireSpain = new Button("Sprites/interface/buttons/window/governor/acquire", "Sprites/interface/buttons/window/governor/acquire",
                                                     565, 460, (byte)Constants.Buttons.AcquireMissionSpain);
            WindowGovernor.acquireSpain.Hide();

            WindowGovernor.acquireEngland = new Button("Sprites/interface/buttons/window/governor/acquire", "Sprites/interface/buttons/window/governor/acquire",
                                                     565, 460, (byte)Constants.Buttons.AcquireMissionEngland);
            WindowGovernor.acquireEngland.Hide();
        }

        public static void RegisterEvents()
        {
            // Subscribes UpdateContent to each game update, and KillEvents removes the same
            // handler.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(WindowGovernor.UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(WindowGovernor.UpdateContent);
        }


        private static void UpdateContent()
        {
            // Closing is the only input checked here.
            if (WindowGovernor.closeButton.OnClick)
            {
                WindowGovernor.Hide();
                return;
            }
        }

        public static void Show()
        {
            WindowGovernor.RegisterEvents();
            MainDatabase.InterfaceStatus.windowGovernorActive = true;
            TownScene.FreezeSubinterface = true;

            WindowGovernor.closeButton.Show();
            WindowGovernor.windowImage.Show();

            // Both text lines are shown in every state; only their wording and the buttons change
            // in the switch below.
            WindowGovernor.issueText.Show();
            WindowGovernor.acquireText.Show();

            // The state is read from three quest flags: the colony's letter of marque,
            // destroyFrenchShip (mission taken) and destroyedFrenchShip (ship sunk).
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        // Without a letter, the issue button is offered and the mission text
                        // explains that no mission can be taken.
                        if (MainDatabase.Quests.spanishLetterOfMarque == false) //no letter
                        {
                            WindowGovernor.issueSpain.Show();
                            WindowGovernor.issueText.Text = "You don't have the Spanish\r\nletter of marque. Issue for 1k gp.";
                            WindowGovernor.acquireText.Text = "You don't have the letter of marque,\r\ntherefore you can't acqire a mission.";
                            WindowGovernor.acquireSpain.Hide();
                        }
                        else
                        {
                            WindowGovernor.issueSpain.Hide();
                            WindowGovernor.issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";
                            // destroyedFrenchShip is checked first, so a sunk ship pays out even
                            // if destroyFrenchShip was never set.
                            if (MainDatabase.Quests.destroyedFrenchShip == false) //mission not completed
                            {
                                WindowGovernor.acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                                if (MainDatabase.Quests.destroyFrenchShip == false) //no acquired
                                {
                                    WindowGovernor.acquireSpain.Show();
                                }
                                else
                                {
                                    WindowGovernor.Acquired();
                                }
                            }
                            else //reward
                            {
                                // The reward is paid when the window opens, not by a button. 1000
                                // is added to the balance and both flags are cleared, so the next
                                // opening offers the mission again.
                                WindowGovernor.acquireText.Text = "Well done! Here is your reward.";
                                MainDatabase.currentBalance += 1000;
                                MoneyStatus.UpdateBalance();
                                // Both colonies share these two flags, so a mission taken from one
                                // governor can be rewarded by the other if the player holds that
                                // colony's letter.
                                MainDatabase.Quests.destroyedFrenchShip = false;
                                MainDatabase.Quests.destroyFrenchShip = false;
                            }
                        }
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        if (MainDatabase.Quests.englishLetterOfMarque == false) //no letter
                        {
                            WindowGovernor.issueEngland.Show();
                            WindowGovernor.issueText.Text = "You don't have the English\r\nletter of marque. Issue for 1k gp.";
                            WindowGovernor.acquireText.Text = "You don't have the letter of marque,\r\ntherefore you can't acqire a mission.";
                        }
                        else //have letter
                        {
                            WindowGovernor.issueEngland.Hide();
                            WindowGovernor.issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";
                            if (MainDatabase.Quests.destroyedFrenchShip == false) //mission not completed
                            {
                                WindowGovernor.acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                                if (MainDatabase.Quests.destroyFrenchShip == false) //no acquired
                                {
                                    WindowGovernor.acquireEngland.Show();
                                }
                                else
                                {
                                    WindowGovernor.Acquired();
                                }
                            }
                            else //reward
                            {
                                WindowGovernor.acquireText.Text = "Well done! Here is your reward.";
                                MainDatabase.currentBalance += 1000;
                                MoneyStatus.UpdateBalance();
                                MainDatabase.Quests.destroyedFrenchShip = false;
                                MainDatabase.Quests.destroyFrenchShip = false;
                            }
                        }
                        break;
                    }
            }//switch

        }

        /// <summary>
        /// Hides the current colony's acquire button and tells the player to come back. Show calls
        /// it when destroyFrenchShip is already set and no ship has been sunk yet.
        /// </summary>
        public static void Acquired()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        WindowGovernor.acquireSpain.Hide();
                        WindowGovernor.acquireText.Text = "Come here when you are done.";
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        WindowGovernor.acquireEngland.Hide();
                        WindowGovernor.acquireText.Text = "Come here when you are done.";
                        break;
                    }
            }
        }

        /// <summary>
        /// Switches the window to the letter-held view with the mission offer and acquire button.
        /// Unlike Show, it does not check the mission flags.
        /// </summary>
        public static void HasLetter()
        {
            WindowGovernor.issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        WindowGovernor.issueSpain.Hide();
                        WindowGovernor.acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                        WindowGovernor.acquireSpain.Show();
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        WindowGovernor.issueEngland.Hide();
                        WindowGovernor.acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                        WindowGovernor.acquireEngland.Show();
                        break;
                    }
            }
        }


        /// <summary>
        /// Undoes Show: removes the handler, clears both flags and hides every element, including
        /// both colonies' buttons.
        /// </summary>
        public static void Hide()
        {
            WindowGovernor.KillEvents();

            MainDatabase.InterfaceStatus.windowGovernorActive = false;
            TownScene.FreezeSubinterface = false;

            WindowGovernor.closeButton.Hide();
            WindowGovernor.windowImage.Hide();

            WindowGovernor.issueText.Hide();
            WindowGovernor.acquireText.Hide();

            WindowGovernor.issueSpain.Hide();
            WindowGovernor.issueEngland.Hide();

            WindowGovernor.acquireSpain.Hide();
            WindowGovernor.acquireEngland.Hide();
        }
    }
}
