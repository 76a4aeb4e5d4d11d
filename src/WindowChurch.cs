/*
 * Runs a church window where the player can pray and donate money, both of which change
 * MainDatabase.playerRespect through ChangeRespect. Show and Hide toggle all its sprites and hook
 * or unhook UpdateContent, which only closes the window on a close click; this window does not
 * slide. stopPraying persists across openings: after Pray, the passive button replaces the pray
 * button until ResumePray clears the flag. donationSum moves in moneyDiff steps within the current
 * balance and returns to 0 after each donation and on Hide.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    static class WindowChurch
    {
        static Sprite windowImage;
        static Button closeButton;

        static Button prayButton;
        static Button prayPassiveButton;

        static StringSprite prayText;

        /// <summary>
        /// Always a multiple of moneyDiff, since it starts at 0 and changes only by moneyDiff steps
        /// or a reset to 0.
        /// </summary>
        static int donationSum = 0;
        static Button donateButton;
        static Button increaseButton;
        static Button decreaseButton;
        static StringSprite donationSumText;
        static StringSprite donationText;

        /// <summary>
        /// Set by Pray and cleared by ResumePray; Hide leaves it alone, so a reopened window still
        /// shows the passive button.
        /// </summary>
        static bool stopPraying = false;

        static WindowChurch()
        {

            // The window is created at windowMinY directly and is never moved afterwards.
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/church", Constants.Layers.Layer4);
            windowImage.Hide();

            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            prayButton = new Button("Sprites/interface/buttons/window/pray", "Sprites/interface/buttons/window/pray", "Sprites/interface/buttons/window/prayOverlay", 357, 450, (byte)Constants.Buttons.Pray);
            prayButton.Hide();

            prayPassiveButton =  new Button("Sprites/interface/buttons/window/prayPassive", "Sprites/interface/buttons/window/prayPassive", 357, 450, (byte)Constants.Buttons.PrayPassive);
            prayPassiveButton.Hide();

            prayText = new StringSprite(328, 380, "Come in, my son.\r\nWould you pray?", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            prayText.Hide();

            // The same total + sum + gp text is rebuilt in Hide, DonateDonationSum,
            // IncreaseDonationSum and DecreaseDonationSum.
            donationSumText = new StringSprite(520, 410, Constants.ChurchWindow.total + donationSum.ToString() + Constants.ChurchWindow.gp, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            donationSumText.Hide();

            donationText = new StringSprite(500, 360, "Donate money to \r\n      the church", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            donationText.Hide();

            increaseButton = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward", 610, 460, (byte)Constants.Buttons.IncreaseChurchDonation);
            increaseButton.Hide();

            decreaseButton = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", 575, 460, (byte)Constants.Buttons.DecreaseChurchDonation);
            decreaseButton.Hide();

            donateButton = new Button("Sprites/interface/buttons/window/donate", "Sprites/interface/buttons/window/donate", 490, 450, (byte)Constants.Buttons.ChurchDonate);
            donateButton.Hide();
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
            // A close click hides the window at once, and that same call unhooks this handler.
            if (closeButton.OnClick)
            {
                Hide();
            }
        }

        /// <summary>
        /// Does not test stopPraying, so each call raises respect by one, up to 10; at 10,
        /// ChangeRespect still runs with the same value.
        /// </summary>
        public static void Pray()
        {
            prayButton.Hide();
            prayPassiveButton.Show();

            stopPraying = true;

            ChangeRespect(MainDatabase.playerRespect + 1 < 11 ? MainDatabase.playerRespect + 1 : 10);
        }

        /// <summary>
        /// Tavern willingness is scaled with respect: both values are divided by the old respect
        /// and then multiplied by the new one. With willingness 30 at respect 3 and a new respect
        /// of 4, 30 / 3 = 10 and 10 * 4 = 40. playerRespect must be nonzero on entry, because it is
        /// the divisor.
        /// </summary>
        private static void ChangeRespect(int respect)
        {
            MainDatabase.Taverns.willingToServePortRoyal /= MainDatabase.playerRespect;
            MainDatabase.Taverns.willingToServeSantoDomingo /= MainDatabase.playerRespect;
            MainDatabase.playerRespect = (byte)respect;
            MainDatabase.Taverns.willingToServePortRoyal *= MainDatabase.playerRespect;
            MainDatabase.Taverns.willingToServeSantoDomingo *= MainDatabase.playerRespect;
        }

        public static void ResumePray()
        {
            if (stopPraying)
            {
                stopPraying = false;
                // Respect only drops while it stays above 1. Taverns are rescaled as in Pray, so
                // willingness stays a multiple of the new respect.
                if (MainDatabase.playerRespect - 1 > 0)
                    ChangeRespect(MainDatabase.playerRespect - 1);
            }
        }

        public static void Show()
        {
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowChurchActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();
            windowImage.Show();

            prayText.Show();
            donationSumText.Show();

            // Which pray button appears depends on stopPraying; both buttons sit at 357, 450.
            if(!stopPraying) prayButton.Show();
            else prayPassiveButton.Show();

            increaseButton.Show();
            decreaseButton.Show();

            donateButton.Show();
            donationText.Show();
        }

        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowChurchActive = false;
            TownScene.FreezeSubinterface = false;

            closeButton.Hide();
            windowImage.Hide();

            prayText.Hide();
            donationSumText.Hide();

            prayButton.Hide();
            prayPassiveButton.Hide();

            increaseButton.Hide();
            decreaseButton.Hide();

            donateButton.Hide();
            donationText.Hide();

            // Resetting the sum here means a reopened window starts with no donation selected.
            donationSum = 0;
            donationSumText.Text = Constants.ChurchWindow.total + donationSum.ToString() + Constants.ChurchWindow.gp;
        }

        public static void DonateDonationSum()
        {
            // The sum may be up to the whole balance. A failed donation still resets the sum.
            if (donationSum <= MainDatabase.currentBalance)
            {
                MainDatabase.currentBalance -= donationSum;
                // Refreshes the digit display right after the deduction.
                MoneyStatus.UpdateBalance();

                // Each full 100 adds one respect, capped at 10; e.g. 350 adds 3. The sum is compared
                // before the byte cast, so a large one still reaches the cap.
                ChangeRespect(MainDatabase.playerRespect + donationSum / 100 < 11 ? MainDatabase.playerRespect + donationSum / 100 : 10);
            }

            donationSum = 0;
            donationSumText.Text = Constants.ChurchWindow.total + donationSum.ToString() + Constants.ChurchWindow.gp;
        }

        public static void IncreaseDonationSum()
        {
            // The sum grows only while the next 100 still fits in the balance.
            if (donationSum + Constants.ChurchWindow.moneyDiff <= MainDatabase.currentBalance)
            {
                donationSum += Constants.ChurchWindow.moneyDiff;
                donationSumText.Text = Constants.ChurchWindow.total + donationSum.ToString() + Constants.ChurchWindow.gp;
            }
        }

        public static void DecreaseDonationSum()
        {
            // Since the sum only moves in moneyDiff steps from 0, this check keeps it from going
            // below 0.
            if (donationSum > 0)
            {
                donationSum -= Constants.ChurchWindow.moneyDiff;
                donationSumText.Text = Constants.ChurchWindow.total + donationSum.ToString() + Constants.ChurchWindow.gp;
            }
        }
    }
    
}
