/*
 * Runs the tavern window, where the player picks how many sailors to hire from the colony's pool,
 * pays for them, and can hear a random piece of news. hireNum and hireMoneySum hold the pending
 * pick. IncreaseHiring and DecreaseHiring step them by one sailor and one hireCost at a time and
 * refresh the labels, HireCrew applies them to MainDatabase, and Show and Hide reset them. The
 * pool for each colony lives in MainDatabase.Taverns and the ship's crew counts in
 * MainDatabase.PlayerShip. The elements are static, built hidden once, and the close button is
 * polled on each game update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace OpenSea
{
    static class WindowTavern
    {
        static Sprite windowImage;
        static Button closeButton;

        static StringSprite willingToServeHeadline;
        static StringSprite willingToServeNum;
        static StringSprite freePlaces;

        static StringSprite hire;

        static StringSprite newsText;

        static Button hearTheNewsButton;
        static Button hireCrewButton;

        static Button increaseCrewButton;
        static Button decreaseCrewButton;

        /// <summary>
        /// These hold the pending hire count and its price, which the stepping methods change
        /// together, so 3 sailors cost 3 * hireCost. HireCrew clears both, Show clears only the
        /// price and Hide clears only the count.
        /// </summary>
        static int hireNum;
        static int hireMoneySum;

        static WindowTavern()
        {
            WindowTavern.windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/tavern", Constants.Layers.Layer4);
            WindowTavern.windowImage.Hide();
            WindowTavern.closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            WindowTavern.closeButton.Hide();

            hireNum = 0;
            hireMoneySum = 0;
            WindowTavern.willingToServeHeadline = new StringSprite(320, 360, "Willing to serve:",
                                                                  Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowTavern.willingToServeHeadline.Hide();

            // The initial text uses the Santo Domingo pool and the crew counts at the time the
            // class is first used. Show overwrites this label and freePlaces with the current
            // colony's values.
            WindowTavern.willingToServeNum = new StringSprite(450, 360, MainDatabase.Taverns.willingToServeSantoDomingo.ToString(),
                                                              Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowTavern.willingToServeNum.Hide();

            WindowTavern.freePlaces = new StringSprite(320, 390, "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew).ToString() + " free places",
                                                       Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowTavern.freePlaces.Hide();

            // This label shares its spot with freePlaces. Picking sailors shows hire and hides
            // freePlaces, and HireCrew does the opposite.
            WindowTavern.hire = new StringSprite(320, 390, "",
                                                       Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowTavern.hire.Hide();

            WindowTavern.newsText = new StringSprite(320, 470, "",
                                                     Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowTavern.newsText.Hide();

            WindowTavern.hireCrewButton = new Button("Sprites/interface/buttons/window/hireCrew", "Sprites/interface/buttons/window/hireCrew",
                                                     548, 388, (byte)Constants.Buttons.HireCrew);
            WindowTavern.hireCrewButton.Hide();

            WindowTavern.hearTheNewsButton = new Button("Sprites/interface/buttons/window/tavernNews", "Sprites/interface/buttons/window/tavernNews",
                                                         520, 477, (byte)Constants.Buttons.HearTavernNews);
            WindowTavern.hearTheNewsButton.Hide();

            WindowTavern.increaseCrewButton = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward",
                                                         575, 355, (byte)Constants.Buttons.IncreaseHiring);
            WindowTavern.increaseCrewButton.Hide();

            WindowTavern.decreaseCrewButton = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward",
                                                         545, 355, (byte)Constants.Buttons.DecreaseHiring);
            WindowTavern.decreaseCrewButton.Hide();
        }

        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(WindowTavern.UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(WindowTavern.UpdateContent);
        }


        private static void UpdateContent()
        {
            // Closing is the only input polled on each update.
            if (WindowTavern.closeButton.OnClick)
            {
                WindowTavern.Hide();
                return;
            }
        }

        /// <summary>
        /// Pays for and adds the picked recruits. A price above the balance hires no one and keeps
        /// the pick, and with hireNum 0 the call changes nothing but the labels.
        /// </summary>
        public static void HireCrew()
        {
            // The check runs before anything changes, so a refused hire leaves the balance, pool,
            // crew and pick untouched.
            if (hireMoneySum > MainDatabase.currentBalance)
                return;
            MainDatabase.currentBalance -= hireMoneySum;
            MoneyStatus.UpdateBalance();
            // A colony outside the two cases still pays and gains crew, but no pool is reduced.
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        MainDatabase.Taverns.willingToServeSantoDomingo -= hireNum;
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        MainDatabase.Taverns.willingToServePortRoyal -= hireNum;
                        break;
                    }
            } //switch
            
            MainDatabase.PlayerShip.currentCrew += hireNum;
            // Example: with maxCrew 20, currentCrew 12 and hireNum 5, currentCrew becomes 17 and
            // the label reads "You have 3 free places."
            WindowTavern.freePlaces.Text = "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew).ToString() + " free places.";
            hireMoneySum = 0;
            hireNum = 0;
            WindowTavern.freePlaces.Show();
            WindowTavern.hire.Hide();
        }

        public static void HearTheNews()
        {
            // An empty news list gives a fixed message. Otherwise
            // CollectionOfMethods.RandomNumber, called with bounds 0 and Count, picks the index of
            // the text.
            if (MainDatabase.News.newsList.Count > 0)
            {
                int newsListNum = CollectionOfMethods.RandomNumber(0, MainDatabase.News.newsList.Count);
                WindowTavern.newsText.Text = MainDatabase.News.newsList[newsListNum].NewsText;
            }
            else
            {
                WindowTavern.newsText.Text = "Nothing interesting happened";
            }
            WindowTavern.newsText.Show();
        }

        public static void IncreaseHiring()
        {
            // Stops when the ship is full or the pick already fills every free place. Example:
            // maxCrew 20, currentCrew 17 and hireNum 3 give 20 - 17 - 3 = 0, so no more sailors
            // can be added.
            if (MainDatabase.PlayerShip.currentCrew != MainDatabase.PlayerShip.maxCrew && MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum != 0)
            {
                switch (MainDatabase.currentColony)
                {
                    case (byte)Constants.Locations.SantoDomingo:
                        {
                            // The pool must hold more sailors than are already picked. With 5
                            // willing and hireNum 4 the test passes, hireNum becomes 5, and the
                            // pool label drops to 0.
                            if (MainDatabase.Taverns.willingToServeSantoDomingo - hireNum > 0)
                            {
                                hireNum++;
                                hireMoneySum += Constants.TavernWindow.hireCost;
                                int number = MainDatabase.Taverns.willingToServeSantoDomingo - hireNum;
                                // The labels show the pick just made, also when it takes the
                                // last willing sailor and number is 0.
                                if (number >= 0)
                                {
                                    // The "of" figure is the number of free places left after this
                                    // pick. For example, maxCrew 20, currentCrew 12 and hireNum 2
                                    // read "Hire 2 of 6 free".
                                    WindowTavern.hire.Text = "Hire " + hireNum.ToString() + " of " +
                                                             (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum).ToString() + " free. Price " +
                                                             hireMoneySum.ToString() + " gp";
                                    WindowTavern.willingToServeNum.Text = number.ToString();
                                    WindowTavern.freePlaces.Hide();
                                    WindowTavern.hire.Show();
                                }
                            }
                            break;
                        }
                    case (byte)Constants.Locations.PortRoyal:
                        {
                            // Port Royal follows the same rules against its own pool.
                            if (MainDatabase.Taverns.willingToServePortRoyal - hireNum > 0)
                            {
                                hireNum++;
                                hireMoneySum += Constants.TavernWindow.hireCost;
                                int number = MainDatabase.Taverns.willingToServePortRoyal - hireNum;
                                if (number >= 0)
                                {
                                    WindowTavern.hire.Text = "Hire " + hireNum.ToString() + " of " +
                                                             (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum).ToString() + " free. Price " +
                                                             hireMoneySum.ToString() + " gp";
                                    WindowTavern.willingToServeNum.Text = number.ToString();
                                    WindowTavern.freePlaces.Hide();
                                    WindowTavern.hire.Show();
                                }
                            }
                            break;
                        }
                } //switch
            }
        }

        public static void DecreaseHiring()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        if (hireNum > 0)
                        {
                            hireNum--;
                            // Each step back removes one hireCost from the price, matching the one
                            // sailor taken off hireNum.
                            hireMoneySum -= Constants.TavernWindow.hireCost;
                            int number = MainDatabase.Taverns.willingToServeSantoDomingo - hireNum;
                            // Labels are refreshed only while sailors remain in the pool beyond
                            // the pick.
                            if (number > 0)
                            {
                                // Stepping back to zero still shows "Hire 0 of ..." with a price
                                // of 0 instead of restoring the freePlaces label.
                                WindowTavern.hire.Text = "Hire " + hireNum.ToString() + " of " +
                                                         (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum).ToString() + " free. Price " +
                                                         hireMoneySum.ToString() + " gp";
                                WindowTavern.willingToServeNum.Text = number.ToString();
                                WindowTavern.freePlaces.Hide();
                                WindowTavern.hire.Show();
                            }
                        }
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        if (hireNum > 0)
                        {
                            hireNum--;
                            hireMoneySum -= Constants.TavernWindow.hireCost;
                            int number = MainDatabase.Taverns.willingToServePortRoyal - hireNum;
                            if (number > 0)
                            {
                                WindowTavern.hire.Text = "Hire " + hireNum.ToString() + " of " +
                                                         (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum).ToString() + " free. Price " +
                                                         hireMoneySum.ToString() + " gp";
                                WindowTavern.willingToServeNum.Text = number.ToString();
                                WindowTavern.freePlaces.Hide();
                                WindowTavern.hire.Show();
                            }
                        }
                        break;
                    }
            } //switch
        }

        public static void Show()
        {
            WindowTavern.RegisterEvents();
            MainDatabase.InterfaceStatus.windowTavernActive = true;
            TownScene.FreezeSubinterface = true;
            WindowTavern.closeButton.Show();
            WindowTavern.windowImage.Show();

            // The labels are rebuilt from MainDatabase on every opening, since HireCrew changes
            // the crew and pool after they were first written.
            WindowTavern.freePlaces.Text = "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew).ToString() + " free places.";
            switch (MainDatabase.currentColony) 
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        WindowTavern.willingToServeNum.Text = MainDatabase.Taverns.willingToServeSantoDomingo.ToString();
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        WindowTavern.willingToServeNum.Text = MainDatabase.Taverns.willingToServePortRoyal.ToString();
                        break;
                    }
            } //switch

            
            // Only the price is reset here; hireNum is cleared by Hide and HireCrew.
            WindowTavern.hireMoneySum = 0;

            WindowTavern.willingToServeHeadline.Show();
            WindowTavern.willingToServeNum.Show();
            WindowTavern.freePlaces.Show();

            // All four controls are shown for every colony, and the per-colony rules are applied
            // in the hiring methods.
            WindowTavern.hireCrewButton.Show();
            WindowTavern.hearTheNewsButton.Show();
            WindowTavern.increaseCrewButton.Show();
            WindowTavern.decreaseCrewButton.Show();
        }
        public static void Hide()
        {
            WindowTavern.KillEvents();

            MainDatabase.InterfaceStatus.windowTavernActive = false;
            TownScene.FreezeSubinterface = false;
            WindowTavern.closeButton.Hide();
            WindowTavern.windowImage.Hide();
            // Clearing the count here, with the price cleared by the next Show, keeps an
            // unfinished pick from carrying over to the next visit.
            WindowTavern.hireNum = 0;
            WindowTavern.willingToServeHeadline.Hide();
            WindowTavern.willingToServeNum.Hide();
            WindowTavern.freePlaces.Hide();
            WindowTavern.hire.Hide();
            WindowTavern.newsText.Hide();

            WindowTavern.hireCrewButton.Hide();
            WindowTavern.hearTheNewsButton.Hide();
            WindowTavern.increaseCrewButton.Hide();
            WindowTavern.decreaseCrewButton.Hide();
        }
    }
}
