/*
 * Runs the bank window of a town as a static set of sprites and buttons that are created once,
 * hidden, and then shown or hidden together. Show reads the current colony's deposit and credit
 * from MainDatabase.Banks and picks one of two layouts for each. When the stored sum is zero it
 * shows an amount picker; otherwise it shows the stored sum with a withdraw or repay button. The
 * action methods move money between MainDatabase.currentBalance and the colony's bank fields, then
 * call the Zero and NonZero helpers to swap the layout. Only Santo Domingo and Port Royal have
 * cases in these switches.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace OpenSea
{
    /// <summary>
    /// All fields are static and live for the whole game, so a picked amount persists until Hide or
    /// a completed action resets it.
    /// </summary>
    static class WindowBank
    {
        static Sprite windowImage;
        static Button closeButton;
        //-----------------------------------------------
        static StringSprite totalDeposit;
        static StringSprite returnCredit;
        static StringSprite credit;

        static Button withdrawal;
        static Button takeCredit;
        static Button returnCreditButton;
        static Button putOnDeposit;

        /// <summary>
        /// These are the pending amounts chosen with the arrow buttons and not yet moved. As this
        /// class changes them, each stays a multiple of Constants.BankWindow.moneyDiff counted from
        /// zero, which keeps the decrease methods from wrapping below zero on this unsigned type.
        /// </summary>
        public static UInt32 creditSum;
        public static UInt32 depositSum;

        static Button increaseCredit;
        static Button decreaseCredit;

        static Button increaseDeposit;
        static Button decreaseDeposit;

        /// <summary>
        /// The static constructor runs once, before the class is first used, and builds every
        /// element hidden, so nothing appears until Show.
        /// </summary>
        static WindowBank()
        {
            WindowBank.windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/bank", Constants.Layers.Layer4);
            WindowBank.windowImage.Hide();
            WindowBank.closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/xOverlay", 630, 230, (byte)Constants.Buttons.CloseButton);
            WindowBank.closeButton.Hide();

            WindowBank.totalDeposit = new StringSprite(320, 340, "",
                                                     Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowBank.totalDeposit.Hide();

            WindowBank.putOnDeposit = new Button("Sprites/interface/buttons/window/putDeposit", "Sprites/interface/buttons/window/putDeposit",
                                                 "Sprites/interface/buttons/window/putDepositOverlay", 320, 370, (byte)Constants.Buttons.PutOnDeposit);
            WindowBank.putOnDeposit.Hide();

            // This button shares its spot with putOnDeposit at 320, 370. ZeroDeposit and
            // NonZeroDeposit each show one of the two and hide the other.
            WindowBank.withdrawal = new Button("Sprites/interface/buttons/window/withdrawal", "Sprites/interface/buttons/window/withdrawal",
                                               "Sprites/interface/buttons/window/withdrawalOverlay", 320, 370, (byte)Constants.Buttons.Withdrawal);
            WindowBank.withdrawal.Hide();

            WindowBank.credit = new StringSprite(320, 440, "",
                                                 Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowBank.credit.Hide();

            creditSum = 0;
            depositSum = 0;

            WindowBank.increaseCredit = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward",
                                                  "Sprites/interface/buttons/window/forwardOverlay", 580, 455, (byte)Constants.Buttons.IncreaseCredit);
            WindowBank.increaseCredit.Hide();

            WindowBank.decreaseCredit = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward",
                                                  "Sprites/interface/buttons/window/backwardOverlay", 550, 455, (byte)Constants.Buttons.DecreaseCredit);
            WindowBank.decreaseCredit.Hide();

            WindowBank.increaseDeposit = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward",
                                                  "Sprites/interface/buttons/window/forwardOverlay", 580, 358, (byte)Constants.Buttons.IncreaseDeposit);
            WindowBank.increaseDeposit.Hide();

            WindowBank.decreaseDeposit = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward",
                                                  "Sprites/interface/buttons/window/backwardOverlay", 550, 358, (byte)Constants.Buttons.DecreaseDeposit);
            WindowBank.decreaseDeposit.Hide();

            WindowBank.takeCredit = new Button("Sprites/interface/buttons/window/take", "Sprites/interface/buttons/window/take",
                                               "Sprites/interface/buttons/window/takeOverlay", 320, 470, (byte)Constants.Buttons.TakeCredit);
            WindowBank.takeCredit.Hide();

            // This label shares its spot with credit at 320, 440. ZeroCredit and NonZeroCredit
            // keep only one of the two visible.
            WindowBank.returnCredit = new StringSprite(320, 440, "",
                                                       Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            WindowBank.returnCredit.Hide();

            // The button is placed relative to the window background, so the background must be
            // created before it.
            WindowBank.returnCreditButton = new Button("Sprites/interface/buttons/window/returnCredit", "Sprites/interface/buttons/window/returnCredit",
                                                  "Sprites/interface/buttons/window/returnCreditOverlay", 320, WindowBank.windowImage.Y + 290, (byte)Constants.Buttons.ReturnCredit);
            WindowBank.returnCreditButton.Hide();
        }

        public static void RegisterEvents()
        {
            // Adds UpdateContent to the per-update event. KillEvents can remove it using a fresh
            // delegate because delegates to the same static method compare equal.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(WindowBank.UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(WindowBank.UpdateContent);
        }

        /// <summary>
        /// Данный метод обновляет все события, регистрируемые на экране. Т.е. обрабатывает содержимое экрана.
        /// </summary>
        private static void UpdateContent()
        {
            // Only the close button is polled on each update.
            if (WindowBank.closeButton.OnClick)
            {
                WindowBank.Hide();
                return;
            }
        }

        public static void Show()
        {
            // Show and Hide form a pair: the handler and both flags set here are cleared again in
            // Hide.
            WindowBank.RegisterEvents();
            MainDatabase.InterfaceStatus.windowBankActive = true;
            TownScene.FreezeSubinterface = true;


            WindowBank.closeButton.Show();
            WindowBank.windowImage.Show();

            // Each colony has its own deposit and credit fields. The same four helpers serve both
            // cases and read currentColony again to pick the field.
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        //Deposit
                        if (MainDatabase.Banks.depositSantoDomingo == 0)
                        {
                            // A zero deposit means nothing is stored, so the picker is shown with
                            // the pending depositSum. Any other value shows the stored total with
                            // the withdraw button.
                            WindowBank.ZeroDeposit();
                        }
                        else
                        {
                            WindowBank.NonZeroDeposit();
                        }
                        // totalDeposit is shown here rather than in the helpers because both
                        // layouts use it, once as the picker label and once as the stored total.
                        WindowBank.totalDeposit.Show();

                        //Credit
                        if (MainDatabase.Banks.creditSantoDomingo == 0)
                        {
                            WindowBank.ZeroCredit();
                        }
                        else
                        {
                            WindowBank.NonZeroCredit();
                        }
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        //Deposit
                        if (MainDatabase.Banks.depositPortRoyal == 0)
                        {
                            WindowBank.ZeroDeposit();
                        }
                        else
                        {
                            WindowBank.NonZeroDeposit();
                        }
                        WindowBank.totalDeposit.Show();

                        //Credit
                        if (MainDatabase.Banks.creditPortRoyal == 0)
                        {
                            WindowBank.ZeroCredit();
                        }
                        else
                        {
                            WindowBank.NonZeroCredit();
                        }
                        break;
                    }

            }//switch
        }

        /// <summary>
        /// Picker layout: the arrows and take button are visible and repayment is hidden. The label
        /// shows the pending creditSum, for example 0 right after Hide.
        /// </summary>
        static private void ZeroCredit()
        {
            WindowBank.credit.Show();
            WindowBank.increaseCredit.Show();
            WindowBank.decreaseCredit.Show();
            WindowBank.takeCredit.Show();

            WindowBank.returnCreditButton.Hide();
            WindowBank.returnCreditButton.Hide();
            WindowBank.returnCredit.Hide();

            WindowBank.credit.Text = Constants.BankWindow.take + creditSum.ToString() + Constants.BankWindow.gp;
        }
        /// <summary>
        /// Debt layout: hides the picker and shows how much the current colony is owed, together
        /// with the repay button.
        /// </summary>
        static private void NonZeroCredit()
        {
            WindowBank.credit.Hide();
            WindowBank.increaseCredit.Hide();
            WindowBank.decreaseCredit.Hide();
            WindowBank.takeCredit.Hide();
            
            WindowBank.returnCreditButton.Show();
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        WindowBank.returnCredit.Text = Constants.BankWindow.returnCredit + MainDatabase.Banks.creditSantoDomingo.ToString() + Constants.BankWindow.gpShort;
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        WindowBank.returnCredit.Text = Constants.BankWindow.returnCredit + MainDatabase.Banks.creditPortRoyal.ToString() + Constants.BankWindow.gpShort;
                        break;
                    }
            }//switch
            WindowBank.returnCredit.Show();
        }
        /// <summary>
        /// Picker layout for deposits: the label shows the pending depositSum, the arrows and
        /// deposit button are visible, and the withdraw button is hidden.
        /// </summary>
        static private void ZeroDeposit()
        {
            WindowBank.totalDeposit.Text = Constants.BankWindow.deposit + depositSum.ToString() + Constants.BankWindow.gp;
            WindowBank.withdrawal.Hide();

            WindowBank.increaseDeposit.Show();
            WindowBank.decreaseDeposit.Show();

            WindowBank.putOnDeposit.Show();
            
        }
        /// <summary>
        /// Stored layout: the label shows the colony's deposit with a colony-specific prefix, the
        /// withdraw button is visible, and the picker is hidden.
        /// </summary>
        static private void NonZeroDeposit()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        WindowBank.totalDeposit.Text = Constants.BankWindow.SD + MainDatabase.Banks.depositSantoDomingo.ToString() + Constants.BankWindow.gpShort;
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        WindowBank.totalDeposit.Text = Constants.BankWindow.PR + MainDatabase.Banks.depositPortRoyal.ToString() + Constants.BankWindow.gpShort;
                        break;
                    }
            }//switch

            WindowBank.withdrawal.Show();

            WindowBank.putOnDeposit.Hide();
            WindowBank.increaseDeposit.Hide();
            WindowBank.decreaseDeposit.Hide();
                      
        }

        /// <summary>
        /// Undoes Show: drops the handler, clears both flags, hides every element, and discards
        /// both pending amounts so the next opening starts at zero.
        /// </summary>
        public static void Hide()
        {
            WindowBank.KillEvents();

            MainDatabase.InterfaceStatus.windowBankActive = false;
            TownScene.FreezeSubinterface = false;

            WindowBank.increaseCredit.Hide();
            WindowBank.decreaseCredit.Hide();

            WindowBank.increaseDeposit.Hide();
            WindowBank.decreaseDeposit.Hide();

            WindowBank.putOnDeposit.Hide();
            WindowBank.withdrawal.Hide();
            WindowBank.takeCredit.Hide();

            WindowBank.returnCreditButton.Hide();
            WindowBank.returnCredit.Hide();
            WindowBank.totalDeposit.Hide();
            WindowBank.credit.Hide();
            WindowBank.closeButton.Hide();
            WindowBank.windowImage.Hide();

            creditSum = 0;
            depositSum = 0;
        }

        /// <summary>
        /// Pays out the whole deposit of the current colony at once, since there is no partial
        /// withdrawal. ZeroDeposit then switches back to the picker.
        /// </summary>
        public static void Withdrawal()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        MainDatabase.currentBalance += MainDatabase.Banks.depositSantoDomingo;
                        MainDatabase.Banks.depositSantoDomingo = 0;
                        WindowBank.ZeroDeposit();
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        MainDatabase.currentBalance += MainDatabase.Banks.depositPortRoyal;
                        MainDatabase.Banks.depositPortRoyal = 0;
                        WindowBank.ZeroDeposit();
                        break;
                    }
            }//switch
            
            // Every change to currentBalance in this class is followed by a call to
            // MoneyStatus.UpdateBalance.
            MoneyStatus.UpdateBalance();
        }

        public static void IncreaseCredit()
        {
            // The cap is tested before the step is added, so the sum stops at the first multiple
            // of moneyDiff that reaches maxMoney. The label is rewritten even when the sum did not
            // change.
            if (WindowBank.creditSum < Constants.BankWindow.maxMoney)
            {
                WindowBank.creditSum += Constants.BankWindow.moneyDiff;
            }
            WindowBank.credit.Text = Constants.BankWindow.take + creditSum.ToString() + Constants.BankWindow.gp;
        }

        public static void DecreaseCredit()
        {
            // This guard keeps the sum from going below zero. Because the sum is a multiple of
            // moneyDiff, one step down from a positive value lands at zero at the lowest.
            if (WindowBank.creditSum > 0)
            {
                WindowBank.creditSum -= Constants.BankWindow.moneyDiff;
            }
            WindowBank.credit.Text = Constants.BankWindow.take + creditSum.ToString() + Constants.BankWindow.gp;
        }

        /// <summary>
        /// A zero pick does nothing. Otherwise the pick is cast to int, becomes the colony's credit
        /// and is added to the balance. The pick is then cleared and the layout switches to the
        /// debt view.
        /// </summary>
        public static void TakeCredit()
        {
            if (WindowBank.creditSum > 0)
            {
                switch (MainDatabase.currentColony)
                {
                    case (byte)Constants.Locations.SantoDomingo:
                        {
                            MainDatabase.Banks.creditSantoDomingo = (int)WindowBank.creditSum;
                            MainDatabase.currentBalance += MainDatabase.Banks.creditSantoDomingo;
                            break;
                        }
                    case (byte)Constants.Locations.PortRoyal:
                        {
                            MainDatabase.Banks.creditPortRoyal = (int)WindowBank.creditSum;
                            MainDatabase.currentBalance += MainDatabase.Banks.creditPortRoyal;
                            break;
                        }
                }//switch
                
                MoneyStatus.UpdateBalance();
                WindowBank.creditSum = 0;
                WindowBank.NonZeroCredit();
            }
        }

        /// <summary>
        /// Takes the colony's whole credit from the balance and clears it. It then returns to the
        /// picker, which shows whatever creditSum holds, zero after TakeCredit.
        /// </summary>
        public static void ReturnCredit()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        MainDatabase.currentBalance -= MainDatabase.Banks.creditSantoDomingo;
                        MainDatabase.Banks.creditSantoDomingo = 0;
                        break;
                    }
                case (byte)Constants.Locations.PortRoyal:
                    {
                        MainDatabase.currentBalance -= MainDatabase.Banks.creditPortRoyal;
                        MainDatabase.Banks.creditPortRoyal = 0;
                        break;
                    }
            }//switch            
            MoneyStatus.UpdateBalance();
            WindowBank.ZeroCredit();
        }

        /// <summary>
        /// Follows the same flow as TakeCredit in reverse. A positive pick is stored as the
        /// colony's deposit and subtracted from the balance, then the pick is cleared and the
        /// stored layout is shown.
        /// </summary>
        public static void DepositSum()
        {
            if (WindowBank.depositSum > 0)
            {
                switch (MainDatabase.currentColony)
                {
                    case (byte)Constants.Locations.SantoDomingo:
                        {
                            MainDatabase.Banks.depositSantoDomingo = (int)WindowBank.depositSum;
                            MainDatabase.currentBalance -= MainDatabase.Banks.depositSantoDomingo;
                            break;
                        }
                    case (byte)Constants.Locations.PortRoyal:
                        {
                            MainDatabase.Banks.depositPortRoyal = (int)WindowBank.depositSum;
                            MainDatabase.currentBalance -= MainDatabase.Banks.depositPortRoyal;
                            break;
                        }
                }//switch
                
                MoneyStatus.UpdateBalance();
                WindowBank.depositSum = 0;
                WindowBank.NonZeroDeposit();
            }
        }

        /// <summary>
        /// Mirrors DecreaseCredit for the deposit pick and rewrites the label on every call.
        /// </summary>
        public static void DecreaseDeposit()
        {
            if (WindowBank.depositSum > 0)
            {
                WindowBank.depositSum -= Constants.BankWindow.moneyDiff;
            }
            WindowBank.totalDeposit.Text = Constants.BankWindow.deposit + depositSum.ToString() + Constants.BankWindow.gp;
        }

        /// <summary>
        /// Mirrors IncreaseCredit for the deposit pick, with the same cap test before the step is
        /// added.
        /// </summary>
        public static void IncreaseDeposit()
        {
            if (WindowBank.depositSum < Constants.BankWindow.maxMoney)
            {
                WindowBank.depositSum += Constants.BankWindow.moneyDiff;
            }
            WindowBank.totalDeposit.Text = Constants.BankWindow.deposit + depositSum.ToString() + Constants.BankWindow.gp;
        }
    }
}
