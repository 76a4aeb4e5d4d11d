/*
 * Shows the reward window after an enemy ship is boarded or sunk. Each open method sets the mode,
 * shows the background, caption and continue button, and then calls GenerateBooty, which rolls
 * eight random cargo quantities capped by the enemy's maxCargo and writes them, centred, into the
 * eight number sprites. Boarding also writes a logbook note built from the total loot, except
 * while the destroyFrenchShip quest flag is set. Nationality should be set before either open
 * method runs, because the quest check reads it. Hide takes everything down but keeps the rolled
 * numbers and the mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace OpenSea
{
    //handles the rewarding journal after both boarding and destoying ship actions
    class WindowBooty
    {
        //window background
        static Sprite windowImage;

        //some optional text
        static StringSprite text;

        //booty items numbers
        //will appear only when the game generates the booty
        static StringSprite rumQuantity;
        /// <summary>
        /// Each quantity sprite has its y fixed here, either the 438 row or the 482 row, while its
        /// x is worked out again in ShowBootyItems from the width of its text.
        /// </summary>
        static StringSprite tobaccoQuantity;
        static StringSprite beefQuantity;
        static StringSprite coconutQuantity;
        static StringSprite bricksQuantity;
        static StringSprite fruitsQuantity;
        static StringSprite boardingWeaponsQuantity;
        static StringSprite cannonWeaponsQuantity;

        //booty items quantity
        static int rumQuantityInt;
        /// <summary>
        /// These hold the last accepted roll and are replaced only when a whole roll fits the
        /// enemy's cargo limit.
        /// </summary>
        static int tobaccoQuantityInt;
        static int beefQuantityInt;
        static int coconutQuantityInt;
        static int bricksQuantityInt;
        static int fruitsQuantityInt;
        static int boardingWeaponsQuantityInt;
        static int cannonWeaponsQuantityInt;

        //finish action button
        static Button continueSailingButton;

        //mode in which the window is appeared
        //0 - boarded - looh all the enemy's ship's goods
        //1 - sunk - loot 2 times less goods
        static byte mode;

        //enemy's nationality
        static string nationality;
        /// <summary>
        /// Compared exactly against "French" in both open methods, so any other spelling or a null
        /// value counts as a different nation.
        /// </summary>
        public static string Nationality
        {
            get { return nationality; }
            set { nationality = value; }
        }

        //static constructor
        static WindowBooty()
        {
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/booty", Constants.Layers.Layer3);
            windowImage.Hide();

            text = new StringSprite(340, 330, "",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            text.Hide();

            continueSailingButton = new Button("Sprites/interface/buttons/window/continueSailingSmall",
                "Sprites/interface/buttons/window/continueSailingSmall", 525, 527, (byte)Constants.Buttons.ContinueSailingAfterBooty);
            continueSailingButton.Hide();

            // The x of 0 is overwritten in ShowBootyItems before the sprite is first shown.
            rumQuantity = new StringSprite(0, 438, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            rumQuantity.Hide();

            tobaccoQuantity = new StringSprite(0, 482, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            tobaccoQuantity.Hide();

            beefQuantity = new StringSprite(0, 482, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            beefQuantity.Hide();

            coconutQuantity = new StringSprite(0, 482, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            coconutQuantity.Hide();

            bricksQuantity = new StringSprite(0, 438, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            bricksQuantity.Hide();

            fruitsQuantity = new StringSprite(0, 482, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            fruitsQuantity.Hide();

            boardingWeaponsQuantity = new StringSprite(0, 438, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            boardingWeaponsQuantity.Hide();

            cannonWeaponsQuantity = new StringSprite(0, 438, "0",
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"),
                Constants.InterfaceConsts.colorInfo_2);
            cannonWeaponsQuantity.Hide();
        }

        //open using boarded mode
        public static void OpenUsingBoardedMode()
        {
            // Runs before the window appears in both open methods.
            Camera2D.Deactivate();
            mode = 0;
            windowImage.Show();
            text.Text = Constants.BootyWindow.boardedText;
            text.Show();
            continueSailingButton.Show();
            // Must run before the loot total below is summed, because the sum reads the fields
            // this call fills.
            GenerateBooty();

            //write news log
            int newsLogLootingValue = rumQuantityInt + tobaccoQuantityInt + beefQuantityInt + coconutQuantityInt + bricksQuantityInt + fruitsQuantityInt + boardingWeaponsQuantityInt + cannonWeaponsQuantityInt;

            //if destroy ship, and the enemy is... FRANCE, confirm it
            if (MainDatabase.Quests.destroyFrenchShip)
            {
                // While the quest flag is set, only a French enemy adds a note and an alert, and
                // the usual boarding note below is skipped whatever the nationality.
                switch(nationality)
                {
                    case "French":
                        MainDatabase.Quests.destroyedFrenchShip = true;
                        //logbook entry about destroying a ship
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a ship", "Mission done!"));
                        GameInterface.AlertNewEntry();
                        break;
                    default:
                        break;
                }
             
            }
            else
            {
                //logbook 
                switch (EnemyShip.BattleState)
                {
                    //fighting off an attack
                    case (byte)Constants.EnemyShipStates.ReachingOpponent:
                        // The first three parts of the date are joined with spaces, followed by
                        // the loot total, which is the sum of the eight rolled quantities.
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject(Constants.BootyWindow.logbookBoarded,
                            "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString()
                            + " " + MainDatabase.currentYear.ToString() + ". The ship was trying to attack me, but I boarded it. Total loot:" + newsLogLootingValue));
                        break;
                    //often battles (own attack)
                    case (byte)Constants.EnemyShipStates.Boarding:
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject(Constants.BootyWindow.logbookBoarded,
                            "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString()
                            + " " + MainDatabase.currentYear.ToString() + " . The ship was trying to board me, but I won the battle. Total loot:" + newsLogLootingValue));
                        break;
                    //often chases and the main battle
                    case (byte)Constants.EnemyShipStates.RunningAway:
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject(Constants.BootyWindow.logbookBoarded,
                            "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString()
                            + " " + MainDatabase.currentYear.ToString() + " . The ship tried to run away, but I boarded it successfully. Total loot:" + newsLogLootingValue));
                        break;

                }

                // Called even when BattleState matches none of the three cases, so the player can
                // get an alert with no new note added.
                GameInterface.AlertNewEntry();
            }
        }

        //open using sunk mode
        public static void OpenUsingSunkMode()
        {
            // In sunk mode the quest check runs before the mode is set and before the loot is
            // rolled, and sinking never writes the battle logbook note.
            Camera2D.Deactivate();

            //if destroy ship, and the enemy is... FRANCE, confirm it
            if (MainDatabase.Quests.destroyFrenchShip)
            {
                switch (nationality)
                {
                    case "French":
                        MainDatabase.Quests.destroyedFrenchShip = true;
                        //logbook entry about destroying a ship
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a ship", "Mission done!"));
                        GameInterface.AlertNewEntry();
                        break;
                    default:
                        break;
                }
             
            }

            mode = 1;
            windowImage.Show();
            text.Text = Constants.BootyWindow.sankText;
            text.Show();
            continueSailingButton.Show();
            GenerateBooty();
        }

        //generate booty andshow it in the journal
        private static void GenerateBooty()
        {
            // Boarding passes 1 and sinking passes 2, which halves the upper bound of each roll. A
            // mode other than 0 or 1 rolls nothing and shows the previous numbers again.
            if (mode == 0)
                GenerateBootyNumbers(1);
            else if (mode == 1)
                GenerateBootyNumbers(2);

            ShowBootyItems();
        }

        //get random booty values
        private static void GenerateBootyNumbers(int decrease)
        {
            // Starts above any likely cargo limit so the loop body runs at least once.
            int tempSum = 99999;

            //generate items until the loot value is in the 'trip cargo comfort zone'
            while (tempSum > MainDatabase.EnemyShip.maxCargo)
            {
                // Random.Next leaves out its upper bound, so with decrease 1 each item falls in 0
                // to 19 and the total in 0 to 152. With decrease 2 each item falls in 0 to 9 and
                // the total in 0 to 72.
                int rumQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int tobaccoQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int beefQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int coconutQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int bricksQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int fruitsQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int boardingWeaponsQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);
                int cannonWeaponsQuantityIntTemp = CollectionOfMethods.RandomNumber(0, 20 / decrease);

                // Worked example with maxCargo 50: a roll adding up to 60 is thrown away and all
                // eight items are rolled again, and a later roll of 45 is kept. A limit at or
                // above the largest possible total is met on the first roll.
                tempSum = rumQuantityIntTemp + tobaccoQuantityIntTemp + beefQuantityIntTemp + coconutQuantityIntTemp +
                    bricksQuantityIntTemp + fruitsQuantityIntTemp + boardingWeaponsQuantityIntTemp + cannonWeaponsQuantityIntTemp;

                //try to avoid so much numbers
                if (tempSum <= MainDatabase.EnemyShip.maxCargo)
                {
                    //set current numbers
                    rumQuantityInt = rumQuantityIntTemp;
                    // The fields are assigned only inside this check, so a rejected roll never
                    // leaves some items changed while others keep their old values.
                    tobaccoQuantityInt = tobaccoQuantityIntTemp;
                    beefQuantityInt = beefQuantityIntTemp;
                    coconutQuantityInt = coconutQuantityIntTemp;
                    bricksQuantityInt = bricksQuantityIntTemp;
                    fruitsQuantityInt = fruitsQuantityIntTemp;
                    boardingWeaponsQuantityInt = boardingWeaponsQuantityIntTemp;
                    cannonWeaponsQuantityInt = cannonWeaponsQuantityIntTemp;
                }//if achieved avoid value
            }//while generating numbers to fit in a trip cargo comfort zone 
        }

        //set text and show booty items textures
        private static void ShowBootyItems()
        {
            //set text
            rumQuantity.Text = rumQuantityInt.ToString();
            tobaccoQuantity.Text = tobaccoQuantityInt.ToString();
            beefQuantity.Text = beefQuantityInt.ToString();
            coconutQuantity.Text = coconutQuantityInt.ToString();
            bricksQuantity.Text = bricksQuantityInt.ToString();
            fruitsQuantity.Text = fruitsQuantityInt.ToString();
            boardingWeaponsQuantity.Text = boardingWeaponsQuantityInt.ToString();
            cannonWeaponsQuantity.Text = cannonWeaponsQuantityInt.ToString();

            //center them
            rumQuantity.X = 620 - (int)rumQuantity.Font.MeasureString(rumQuantity.Text).X / 2;
            tobaccoQuantity.X = 534 - (int)tobaccoQuantity.Font.MeasureString(tobaccoQuantity.Text).X / 2;
            beefQuantity.X = 362 - (int)beefQuantity.Font.MeasureString(beefQuantity.Text).X / 2;
            coconutQuantity.X = 621 - (int)coconutQuantity.Font.MeasureString(coconutQuantity.Text).X / 2;
            bricksQuantity.X = 534 - (int)bricksQuantity.Font.MeasureString(bricksQuantity.Text).X / 2;
            fruitsQuantity.X = 450 - (int)fruitsQuantity.Font.MeasureString(fruitsQuantity.Text).X / 2;
            boardingWeaponsQuantity.X = 362 - (int)boardingWeaponsQuantity.Font.MeasureString(boardingWeaponsQuantity.Text).X / 2;
            cannonWeaponsQuantity.X = 450 - (int)cannonWeaponsQuantity.Font.MeasureString(cannonWeaponsQuantity.Text).X / 2;


            rumQuantity.Show();
            tobaccoQuantity.Show();
            beefQuantity.Show();
            coconutQuantity.Show();
            bricksQuantity.Show();
            fruitsQuantity.Show();
            boardingWeaponsQuantity.Show();
            cannonWeaponsQuantity.Show();
        }

        //hide current window
        public static void Hide()
        {
            // Hides the sprites shown by the open methods. The rolled quantities, the mode and the
            // nationality stay as they are until the next open.
            rumQuantity.Hide();
            tobaccoQuantity.Hide();
            beefQuantity.Hide();
            coconutQuantity.Hide();
            bricksQuantity.Hide();
            fruitsQuantity.Hide();
            boardingWeaponsQuantity.Hide();
            cannonWeaponsQuantity.Hide();
            continueSailingButton.Hide();

            windowImage.Hide();
            text.Hide();
        }

    }//WindowBooty
}
