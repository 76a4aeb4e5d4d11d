using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace OpenSea
{
    //handles the boarding window
    class WindowBoarding
    {
        //window image
        static Sprite windowImage;

        //player and opponents number
        static StringSprite playersPeople;
        static StringSprite opponentsPeople;

        //interface frequency updating
        static float timer;
        static float interval;

        //static constructor
        static WindowBoarding()
        {
            //window base image
            windowImage = new Sprite(241, 195, "Sprites/interface/windowsBg/boarding", Constants.Layers.Layer6, (byte)Constants.Draws.StaticScale2D);
            windowImage.Hide();

            //set window start some data
            timer = 0;
            interval = 1000;

            // The window starts at one tenth of its size. AnimateWindow adds 0.01 per update, so
            // it reaches full size after about 90 updates.
            windowImage.Scale = 0.1f;
            // With the origin at the texture center, scaling grows the window from its middle.
            windowImage.Origin = new Vector2(windowImage.SpriteTexture.Width / 2, windowImage.SpriteTexture.Height / 2);
         
            windowImage.Position *= 2;

            //set sprites and strings to display crew numbers
            playersPeople = new StringSprite(0, 405, MainDatabase.PlayerShip.currentCrew.ToString(),
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Boarding"), Constants.InterfaceConsts.colorInfo_2, (byte)Constants.StringDraws.ColorWithAlpha);
            playersPeople.Hide();

            opponentsPeople = new StringSprite(0, 405, MainDatabase.EnemyShip.currentCrew.ToString(),
                Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Boarding"), Constants.InterfaceConsts.colorInfo_2, (byte)Constants.StringDraws.ColorWithAlpha);
            opponentsPeople.Hide();

            //align text center
            CenterText();
        }

        //animate (increase size of) the window
        static void AnimateWindow()
        {
            // This is the first link of the chain AnimateWindow, StartBoarding,
            // ShowCrewNumbersSmoothly, BoardingBattleHandler, AfterBattleHandler. Each handler
            // unsubscribes itself before the next one starts.
            if (windowImage.Scale < 1)
                windowImage.Scale += 0.01f;
            else
            {
                windowImage.Scale = 1;
                Engine.GameUpdated -= AnimateWindow;
                StartBoarding();
            }
        }

        //show crew numbers after window appeared
        static void ShowCrewNumbersSmoothly()
        {
            // Alpha rises by 3 per update from 0, so the battle starts after about 85 updates,
            // once either label reaches 255.
            if (playersPeople.AlphaValue < 255 && opponentsPeople.AlphaValue < 255)
            {
                playersPeople.AlphaValue += 3;
                opponentsPeople.AlphaValue += 3;
            }
            else
            {
                Engine.GameUpdated += BoardingBattleHandler;
                Engine.GameUpdated -= ShowCrewNumbersSmoothly;
            }
        }

        //method which handles the battle between two ships (crews)
        static void BoardingBattleHandler()
        {
            // One exchange of attacks happens for each 1000 ms of game time that accumulates.
            timer += Constants.ContentConsts.gameTimeMilleseconds;
            if (timer > interval)
            {
                if (MainDatabase.EnemyShip.currentCrew > 0)
                    AttackEachOther();

                timer = 0;
            }

            //decide if player won
            if (MainDatabase.PlayerShip.currentCrew == 0)
            {
                GameInterface.ShowGameOver();
                Engine.GameUpdated -= BoardingBattleHandler;
            }

            //if enemy is dismissed and the player is still alive
            if (MainDatabase.EnemyShip.currentCrew == 0 && MainDatabase.PlayerShip.currentCrew != 0)
            {
                Engine.GameUpdated -= BoardingBattleHandler;
                Engine.GameUpdated += AfterBattleHandler;
            }
        }

        //this method show that there is nothing more to wait
        //after all actions are finished and won window opening is called
        private static void AfterBattleHandler()
        {
            // The timer was reset after the last exchange, so the result stays on screen for up to
            // one more interval before the loot window opens.
            timer += Constants.ContentConsts.gameTimeMilleseconds;
            if (timer > interval)
            {
                Engine.GameUpdated -= AfterBattleHandler;
                Hide();
                WindowBooty.OpenUsingBoardedMode();
            }
        }

        //begin boarding, turn on all events that are required for
        //boarding process
        static void StartBoarding()
        {
            playersPeople.Show();
            playersPeople.AlphaValue = 0;
            opponentsPeople.Show();
            opponentsPeople.AlphaValue = 0;

            Engine.GameUpdated += ShowCrewNumbersSmoothly;
        }

        //calculated amount of crew killed each step of battle
        static void AttackEachOther()
        {
            //player attacks
            int playerKilled = KilledPositiveNumPlayer();
            // The same count is taken from both crew and weapons. Weapons are clamped at zero so
            // they never go negative.
            MainDatabase.PlayerShip.currentCrew -= playerKilled;

            //decrease weapons quantity
            if (MainDatabase.CargoGoods.weaponsQuantity - playerKilled >= 0)
                MainDatabase.CargoGoods.weaponsQuantity -= playerKilled;
            else //if decreased the value, and not achieved zero, zero the weapons quantity
                MainDatabase.CargoGoods.weaponsQuantity = 0;

            //opponent attacks
            int enemyKilled = KilledPositiveNumOpponent();
            MainDatabase.EnemyShip.currentCrew -= enemyKilled;

            //update numbers on the screen
            UpdateText();
        }

        #region DIFFICULTY HANDLING
        //this methods decide how much crew will be killed in the battle
        //according to amount of weapons mates are willing to fight
        static byte PlayerCrewKilledRate()
        {
            // This is the weapons per crew ratio. For example, 30 weapons for 40 crew gives 0.75,
            // which is rate 2.
            float weapons = MainDatabase.CargoGoods.weaponsQuantity;
            float crew = MainDatabase.PlayerShip.currentCrew;

            //if enough weapons, the player loses the fewest mates
            if ((weapons / crew) >= 1)
                return 1;

            //if at least half of needed weapons, the player loses more mates
            else if ((weapons / crew) >= 0.5f && (weapons / crew) < 1)
                return 2;

            //if less than half of needed weapons, the player loses even more mates
            else if ((weapons / crew) < 0.5f && MainDatabase.CargoGoods.weaponsQuantity != 0)
                return 3;

            //the player don't have the weapons, so it loses the most mates per step
            else if (MainDatabase.CargoGoods.weaponsQuantity == 0)
                return 4;

            return 1;
        }

        //this methods calculates the amount of crew killed every battle step
        //for enemy crew 
        static byte EnemyCrewKilledRate()
        {
            // The enemy rate mirrors the player's (1 to 4, 2 to 3, 3 to 2, 4 to 1), so more
            // weapons mean fewer own losses and more enemy losses.
            byte playerCrewKilled = PlayerCrewKilledRate();

            switch (playerCrewKilled)
            {
                case 1:
                    return 4;
                case 2:
                    return 3;
                case 3:
                    return 2;
                case 4:
                    return 1;
            }

            return 1;
        }
        #endregion

        //center numbers in the window
        static void CenterText()
        {
            playersPeople.X = 385 - (int)playersPeople.Font.MeasureString(MainDatabase.PlayerShip.currentCrew.ToString()).X / 2;
            opponentsPeople.X = 562 - (int)playersPeople.Font.MeasureString(MainDatabase.EnemyShip.currentCrew.ToString()).X / 2;
        }

        //update crew personel numbers after each step of battle
        static void UpdateText()
        {
            playersPeople.Text = MainDatabase.PlayerShip.currentCrew.ToString();
            opponentsPeople.Text = MainDatabase.EnemyShip.currentCrew.ToString();
            CenterText();
        }

        //generates the amount of killed crew members, depending on weapons quantity
        private static int KilledPositiveNumPlayer()
        {
            // The loss is 0 up to 5 times the rate minus 1. A draw larger than the remaining crew
            // is drawn again, so the crew never goes below zero.
            int i = CollectionOfMethods.RandomNumber(0, 5 * PlayerCrewKilledRate());

            if (MainDatabase.PlayerShip.currentCrew - i < 0)
                return KilledPositiveNumPlayer();

            return i;
        }

        //generates the amount of killed crew members of the enemy
        private static int KilledPositiveNumOpponent()
        {
            // The same redraw rule applies, so with 0 crew left only a draw of 0 passes.
            int i = CollectionOfMethods.RandomNumber(0, 5 * EnemyCrewKilledRate());

            if (MainDatabase.EnemyShip.currentCrew - i < 0)
                return KilledPositiveNumOpponent();

            return i;
        }

        //hide the window
        static void Hide()
        {
            playersPeople.AlphaValue = 0;

            windowImage.Hide();
            playersPeople.Hide();
            opponentsPeople.Hide();
        }

        //the window is shown to the player
        public static void Show()
        {
            UpdateText();

            // Every boarding grows the window again from one tenth of its size.
            windowImage.Scale = 0.1f;
            windowImage.Show();

            //show that locations are unactive
            EnemyShip.Hide();
            PlayerShip.Hide();

            // This starts the window's animation chain.
            Engine.GameUpdated += AnimateWindow;
        }
    }
}
