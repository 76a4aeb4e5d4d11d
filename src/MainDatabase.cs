using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    /// <summary>
    /// Holds the shared game state as static fields and nested types, so every screen reads and
    /// writes the same values with no instance passed around. Nothing here is locked, so all access
    /// is expected to come from the game's update and draw thread.
    /// </summary>
    class MainDatabase
    {
        /// <summary>
        /// Game random generator
        /// </summary>
        public static Random random = new Random();

        /// <summary>
        /// Current balance state
        /// </summary>
        public static int currentBalance = 1000;

        /// <summary>
        /// Current day state
        /// </summary>
        public static int currentDay = 15;

        /// <summary>
        /// Current month state
        /// </summary>
        public static int currentMonth = 3;

        /// <summary>
        /// Current year state
        /// </summary>
        public static int currentYear = 1667;

        /// <summary>
        /// Current colony state
        /// </summary>
        public static byte currentColony = (byte)Constants.Locations.SantoDomingo;

        /// <summary>
        /// Game started state
        /// </summary>
        public static bool gameStarted = false;

        /// <summary>
        /// Respect is a multiplier for tavern recruits, so it is kept at 1 or more. At 0, every
        /// tavern would offer no one.
        /// </summary>
        public static byte playerRespect = 1;

        public static bool is2DCameraActive = false;

        public static bool is3DSceneActive = false;

        /// <summary>
        /// View matrix
        /// </summary>
        public static Matrix viewMatrix;

        /// <summary>
        /// Projection matrix
        /// </summary>
        public static Matrix projectionMatrix;

        /// <summary>
        /// Decreases player respect by 1, down to min value(1)
        /// </summary>
        public static void DecreasePlayerRespect()
        {
            // Respect never falls below 1, so repeated calls at the minimum leave it unchanged.
            if (playerRespect > 1)
            {
                playerRespect--;
            }
        }

        #region Banks initialization

        /// <summary>
        /// Banks database
        /// </summary>
        public struct Banks
        {
            /// <summary>
            /// Santo Domingo bank deposit
            /// </summary>
            public static int depositSantoDomingo;
            /// <summary>
            /// Santo Domingo bank credit
            /// </summary>
            public static int creditSantoDomingo;
            /// <summary>
            /// Port Royal bank deposit
            /// </summary>
            public static int depositPortRoyal;
            /// <summary>
            /// Port Royal bank credit
            /// </summary>
            public static int creditPortRoyal;
        }

        #endregion

        #region Waves initialization

        /// <summary>
        /// Waves database
        /// </summary>
        public struct Waves
        {
            /// <summary>
            /// Santo Domingo current wave level
            /// </summary>
            public static byte santoDomingoBeach;
        }

        #endregion

        #region Cannonballs initialization

        /// <summary>
        /// Cannonballs database
        /// </summary>
        public struct Cannonballs
        {
            /// <summary>
            /// List for intancializing cannonballs
            /// </summary>
            public static List<Cannonball> cannonBalls = new List<Cannonball>();
            /// <summary>
            /// List for removing cannonballs
            /// </summary>
            public static List<Cannonball> ToRemove = new List<Cannonball>();
        }

        #endregion

        #region Quests initialization

        /// <summary>
        /// Quests database
        /// </summary>
        public struct Quests
        {
            /// <summary>
            /// Spanish Letter of Marque state
            /// </summary>
            public static bool spanishLetterOfMarque;
            /// <summary>
            /// English Letter of Marque state
            /// </summary>
            public static bool englishLetterOfMarque;
            /// <summary>
            /// Destroy French ship state
            /// </summary>
            public static bool destroyFrenchShip;
            /// <summary>
            /// Have destroyed French ship state
            /// </summary>
            public static bool destroyedFrenchShip;
        }

        #endregion

        #region News log initialization

        /// <summary>
        /// News log database
        /// </summary>
        public struct News
        {
            /// <summary>
            /// List of news logs
            /// </summary>
            public static List<NewsLog> newsList = new List<NewsLog>();

            /// <summary>
            /// List for removing news logs
            /// </summary>
            public static List<int> toRemove = new List<int>();
            
            /// <summary>
            /// Adds new log to the base
            /// </summary>
            /// <param name="text">Log text</param>
            public static void AddToBase(string text)
            {
                // Each entry counts down its own expiry through NewsLog.Update, which UpdateNews
                // calls.
                newsList.Add(new NewsLog(text));
            }

            /// <summary>
            /// Updates elements in the base
            /// </summary>
            public static void UpdateNews()
            {
                // Expired entries cannot be removed inside the foreach, because changing the list
                // while enumerating it throws. Their indexes are collected first and removed
                // afterwards.
                if (newsList.Count > 0)
                {
                    int iter = 0;
                    // Indexes are added in rising order because iter counts along the list.
                    foreach (NewsLog log in newsList)
                    {
                        log.Update();
                        // An entry is removed only when ExpiryDays is exactly 0 after its update.
                        if (log.ExpiryDays == 0)
                        {
                            toRemove.Add(iter);
                        }
                        iter++;
                    }
                }
                if (toRemove.Count > 0)
                {
                    // Removal runs from the highest collected index down. For example, with
                    // indexes 1 and 3, removing 1 first would shift the old index 3 to 2, and the
                    // wrong entry would go.
                    for (int i = toRemove.Count - 1; i >= 0; i--)
                    {
                        newsList.RemoveAt(toRemove[i]);
                    }
                    // Cleared so the next call starts with no stale indexes.
                    toRemove.Clear();
                }
            }
        }

        #endregion

        #region Cago goods initialization

        /// <summary>
        /// Database with cargo goods
        /// </summary>
        public struct CargoGoods
        {
            /// <summary>
            /// Tobacco quantity
            /// </summary>
            public static int tobaccoQuantity = 0;
            /// <summary>
            /// Rum quantity
            /// </summary>
            public static int rumQuantity = 0;
            /// <summary>
            /// Beef quantity
            /// </summary>
            public static int beefQuantity = 15;
            /// <summary>
            /// Coconut quantity
            /// </summary>
            public static int coconutQuantity = 0;
            /// <summary>
            /// Bricks quantity
            /// </summary>
            public static int bricksQuantity = 0;
            /// <summary>
            /// Fruits quantity
            /// </summary>
            public static int fruitsQuantity = 0;
            /// <summary>
            /// Cannonballs quantity
            /// </summary>
            public static int cannonballsQuantity = 10;
            /// <summary>
            /// Weapons quantity
            /// </summary>
            public static int weaponsQuantity = 20;
        }

        #endregion

        #region Tavern initialization

        /// <summary>
        /// Tavern Database
        /// </summary>
        public struct Taverns
        {
            /// <summary>
            /// Willing to serve(hire) in Santo Domingo
            /// </summary>
            public static int willingToServeSantoDomingo;
            /// <summary>
            /// Willing to serve(hire) in Port Royal
            /// </summary>
            public static int willingToServePortRoyal;

            /// <summary>
            /// Rerolls how many sailors will sign on in each port. The roll is scaled by respect,
            /// so with respect 3 a roll of 4 gives 12 recruits.
            /// </summary>
            public static void Update()
            {
                // The range limits depend on CollectionOfMethods.RandomNumber. The result is
                // always a positive multiple of playerRespect.
                willingToServeSantoDomingo = CollectionOfMethods.RandomNumber(1, 15) * playerRespect;
                willingToServePortRoyal = CollectionOfMethods.RandomNumber(1, 15) * playerRespect;
            }
        }

        #endregion

        #region Store initialization
        
        /// <summary>
        /// Stores Databse
        /// </summary>
        public struct Stores
        {
            /// <summary>
            /// Santo Domingo Store database
            /// </summary>
            public struct SantoDomingoStore
            {
                /// <summary>
                /// Tobacco quantity
                /// </summary>
                public static int tobaccoQuantity;
                /// <summary>
                /// Rum quantity
                /// </summary>
                public static int rumQuantity;
                /// <summary>
                /// Beef quantity
                /// </summary>
                public static int beefQuantity;
                /// <summary>
                /// Coconut quantity
                /// </summary>
                public static int coconutQuantity;
                /// <summary>
                /// Bricks quantity
                /// </summary>
                public static int bricksQuantity;
                /// <summary>
                /// Fruits quantity
                /// </summary>
                public static int fruitsQuantity;
                /// <summary>
                /// Cannonballs quantity
                /// </summary>
                public static int cannonballsQuantity;
                /// <summary>
                /// Weapons quantity
                /// </summary>
                public static int weaponsQuantity;

                /// <summary>
                /// Tobacco price
                /// </summary>
                public static int tobaccoPrice;
                /// <summary>
                /// Rum price
                /// </summary>
                public static int rumPrice;
                /// <summary>
                /// Beef price
                /// </summary>
                public static int beefPrice;
                /// <summary>
                /// Coconut price
                /// </summary>
                public static int coconutPrice;
                /// <summary>
                /// Bricks price
                /// </summary>
                public static int bricksPrice;
                /// <summary>
                /// Fruits price
                /// </summary>
                public static int fruitsPrice;
                /// <summary>
                /// Cannonballs price
                /// </summary>
                public static int cannonballsPrice;
                /// <summary>
                /// Weapons price
                /// </summary>
                public static int weaponsPrice;

                /// <summary>
                /// Restocks the Santo Domingo store with new random quantities, then derives each
                /// price from its quantity. Quantities must be set before prices because each price
                /// divides by its quantity.
                /// </summary>
                public static void Update()
                {
                    // Every lower bound is at least 1, so the divisions below never divide by
                    // zero.
                    tobaccoQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    rumQuantity = CollectionOfMethods.RandomNumber(50, 100);
                    beefQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    coconutQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    bricksQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    fruitsQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    cannonballsQuantity = CollectionOfMethods.RandomNumber(70, 200);
                    weaponsQuantity = CollectionOfMethods.RandomNumber(50, 150);

                    // Integer division runs before the multiply and truncates. A quantity of 10
                    // gives 50 / 10 * 5 = 25, a quantity of 30 gives 1 * 5 = 5, and any quantity
                    // above 50 gives 0.
                    tobaccoPrice = 50 / tobaccoQuantity * 5;
                    // With a quantity from 50 upward, 100 / quantity gives 2 at 50, then 1 up to
                    // 100.
                    rumPrice = 100 / rumQuantity;
                    beefPrice = 50 / beefQuantity * 5;
                    // Coconuts and fruits can roll as low as 1. That gives the top price of 50 / 1
                    // * 10 = 500, while 26 or more gives 10.
                    coconutPrice = 50 / coconutQuantity * 10;
                    bricksPrice = 50 / bricksQuantity * 5;
                    fruitsPrice = 50 / fruitsQuantity * 10;
                    // A quantity of 70 to 100 gives 200 / q = 2, so 4. A quantity of 101 to 200
                    // gives 1, so 2.
                    cannonballsPrice = 200 / cannonballsQuantity * 2;
                    // A quantity of 50 to 75 gives 150 / q = 2, so 4. A quantity of 76 to 150
                    // gives 1, so 2.
                    weaponsPrice = 150 / weaponsQuantity * 2;
                }
            }

            /// <summary>
            /// Port Royal Store database
            /// </summary>
            public struct PortRoyalStore
            {
                /// <summary>
                /// Tobacco quantity
                /// </summary>
                public static int tobaccoQuantity;
                /// <summary>
                /// Rum quantity
                /// </summary>
                public static int rumQuantity;
                /// <summary>
                /// Beef quantity
                /// </summary>
                public static int beefQuantity;
                /// <summary>
                /// Coconut quantity
                /// </summary>
                public static int coconutQuantity;
                /// <summary>
                /// Bricks quantity
                /// </summary>
                public static int bricksQuantity;
                /// <summary>
                /// Fruits quantity
                /// </summary>
                public static int fruitsQuantity;
                /// <summary>
                /// Cannonballs quantity
                /// </summary>
                public static int cannonballsQuantity;
                /// <summary>
                /// Weapons quantity
                /// </summary>
                public static int weaponsQuantity;

                /// <summary>
                /// Tobacco price
                /// </summary>
                public static int tobaccoPrice;
                /// <summary>
                /// Rum price
                /// </summary>
                public static int rumPrice;
                /// <summary>
                /// Beef price
                /// </summary>
                public static int beefPrice;
                /// <summary>
                /// Coconut price
                /// </summary>
                public static int coconutPrice;
                /// <summary>
                /// Bricks price
                /// </summary>
                public static int bricksPrice;
                /// <summary>
                /// Fruits price
                /// </summary>
                public static int fruitsPrice;
                /// <summary>
                /// Cannonballs price
                /// </summary>
                public static int cannonballsPrice;
                /// <summary>
                /// Weapons price
                /// </summary>
                public static int weaponsPrice;

                /// <summary>
                /// Same restock and pricing rules as the Santo Domingo store, rolled independently,
                /// so the two ports usually differ in stock and price.
                /// </summary>
                public static void Update()
                {
                    // Quantities must be assigned before the prices below, which divide by them.
                    // Every lower bound is at least 1, so no division by zero occurs.
                    tobaccoQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    rumQuantity = CollectionOfMethods.RandomNumber(50, 100);
                    beefQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    coconutQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    bricksQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    fruitsQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    cannonballsQuantity = CollectionOfMethods.RandomNumber(70, 200);
                    weaponsQuantity = CollectionOfMethods.RandomNumber(50, 150);

                    // The divide truncates before the multiply. For example, 50 / 20 * 5 = 2 * 5 =
                    // 10.
                    tobaccoPrice = 50 / tobaccoQuantity * 5;
                    rumPrice = 100 / rumQuantity;
                    beefPrice = 50 / beefQuantity * 5;
                    coconutPrice = 50 / coconutQuantity * 10;
                    bricksPrice = 50 / bricksQuantity * 5;
                    fruitsPrice = 50 / fruitsQuantity * 10;
                    cannonballsPrice = 200 / cannonballsQuantity * 2;
                    weaponsPrice = 150 / weaponsQuantity * 2;
                }
            }
        }
        #endregion

        #region Relations

        /// <summary>
        /// Relations database
        /// </summary>
        public struct Relations
        {
            /// <summary>
            /// France relations, possible choices: War/Peace
            /// </summary>
            public static string France = "War";
            /// <summary>
            /// England relations, possible choices: War/Peace
            /// </summary>
            public static string England = "Peace";
            /// <summary>
            /// Spain relations, possible choices: War/Peace
            /// </summary>
            public static string Spain = "Peace";
            /// <summary>
            /// Holland relations, possible choices: War/Peace
            /// </summary>
            public static string Holland = "War";
        }

        #endregion

        #region Player ship initialization

        /// <summary>
        /// Player ship Database
        /// </summary>
        public struct PlayerShip
        {
            /// <summary>
            /// Max cargo size
            /// </summary>
            public static int maxCargo;
            /// <summary>
            /// Cannons power
            /// </summary>
            public static int cannonsPower;
            /// <summary>
            /// Current cargo size
            /// </summary>
            public static int currentCargo = CargoGoods.beefQuantity +
                                                CargoGoods.tobaccoQuantity +
                                                CargoGoods.rumQuantity +
                                                CargoGoods.coconutQuantity +
                                                CargoGoods.fruitsQuantity +
                                                CargoGoods.bricksQuantity +
                                                CargoGoods.weaponsQuantity +
                                                CargoGoods.cannonballsQuantity;
            /// <summary>
            /// Max crew size
            /// </summary>
            public static int maxCrew;
            /// <summary>
            /// Current crew size
            /// </summary>
            public static int currentCrew = 50;
            /// <summary>
            /// Max health amount
            /// </summary>
            public static int maxHealth;
            /// <summary>
            /// Acceleration rate
            /// </summary>
            public static float accelerationRate;
            /// <summary>
            /// Max speed
            /// </summary>
            public static float maxSpeed;
            /// <summary>
            /// Ship type
            /// </summary>
            public static string shipType;

            /// <summary>
            /// Must be called after any change to CargoGoods. currentCargo is a stored sum and does
            /// not follow the quantities by itself.
            /// </summary>
            public static void CalculateCurrentCargo()
            {
                // Any new cargo good has to be added both here and in the field initializer above,
                // or the two totals will disagree.
                currentCargo = CargoGoods.beefQuantity +
                                                CargoGoods.tobaccoQuantity +
                                                CargoGoods.rumQuantity +
                                                CargoGoods.coconutQuantity +
                                                CargoGoods.fruitsQuantity +
                                                CargoGoods.bricksQuantity +
                                                CargoGoods.weaponsQuantity +
                                                CargoGoods.cannonballsQuantity;
            }

            /// <summary>
            /// Each ChangePlayerShipTo method overwrites all of the ship's stats. currentCrew and
            /// currentCargo are left alone, so they can exceed the new maxima after switching to a
            /// smaller ship.
            /// </summary>
            public static void ChangePlayerShipToGalleon()
            {
                accelerationRate = Constants.ShipTypes.Galleon.accelerationRate;
                maxSpeed = Constants.ShipTypes.Galleon.maxSpeed;
                maxCargo = Constants.ShipTypes.Galleon.maxCargo;
                cannonsPower = Constants.ShipTypes.Galleon.cannonsPower;
                maxCrew = Constants.ShipTypes.Galleon.maxCrew;
                maxHealth = Constants.ShipTypes.Galleon.maxHealth;
                // shipType is a lowercase string that other code may compare against, so the
                // spelling matters.
                shipType = Constants.ShipTypes.Galleon.name;
            }

            /// <summary>
            /// Sets the fleut stats: the most cargo (300) but slow acceleration and a small crew
            /// limit.
            /// </summary>
            public static void ChangePlayerShipToFleut()
            {
                accelerationRate = Constants.ShipTypes.Fleut.accelerationRate;
                maxSpeed = Constants.ShipTypes.Fleut.maxSpeed;
                maxCargo = Constants.ShipTypes.Fleut.maxCargo;
                cannonsPower = Constants.ShipTypes.Fleut.cannonsPower;
                maxCrew = Constants.ShipTypes.Fleut.maxCrew;
                maxHealth = Constants.ShipTypes.Fleut.maxHealth;
                shipType = Constants.ShipTypes.Fleut.name;
            }

            /// <summary>
            /// Sets the caravel stats: the fastest acceleration and top speed, with cargo limited
            /// to 100.
            /// </summary>
            public static void ChangePlayerShipToCaravel()
            {
                accelerationRate = Constants.ShipTypes.Caravel.accelerationRate;
                maxSpeed = Constants.ShipTypes.Caravel.maxSpeed;
                maxCargo = Constants.ShipTypes.Caravel.maxCargo;
                cannonsPower = Constants.ShipTypes.Caravel.cannonsPower;
                maxCrew = Constants.ShipTypes.Caravel.maxCrew;
                maxHealth = Constants.ShipTypes.Caravel.maxHealth;
                shipType = Constants.ShipTypes.Caravel.name;
            }

            /// <summary>
            /// Sets the barque stats: the smallest ship on every stat except top speed.
            /// </summary>
            public static void ChangePlayerShipToBarque()
            {
                accelerationRate = Constants.ShipTypes.Barque.accelerationRate;
                maxSpeed = Constants.ShipTypes.Barque.maxSpeed;
                maxCargo = Constants.ShipTypes.Barque.maxCargo;
                cannonsPower = Constants.ShipTypes.Barque.cannonsPower;
                maxCrew = Constants.ShipTypes.Barque.maxCrew;
                maxHealth = Constants.ShipTypes.Barque.maxHealth;
                shipType = Constants.ShipTypes.Barque.name;
            }
        }

        #endregion

        #region Enemy ship initialization

        /// <summary>
        /// Enemy ship Database
        /// </summary>
        public struct EnemyShip
        {

            /// <summary>
            /// Max cargo size
            /// </summary>
            public static int maxCargo;
            /// <summary>
            /// Cannons power
            /// </summary>
            public static int cannonsPower;
            /// <summary>
            /// Current crew size
            /// </summary>
            public static int currentCrew;
            /// <summary>
            /// Max crew size
            /// </summary>
            public static int maxCrew;
            /// <summary>
            /// Max health
            /// </summary>
            public static int maxHealth;
            /// <summary>
            /// Acceleration rate
            /// </summary>
            public static float accelerationRate;
            /// <summary>
            /// Max speed
            /// </summary>
            public static float maxSpeed;
            /// <summary>
            /// Ship type
            /// </summary>
            public static string shipType;

            /// <summary>
            /// Generates crew for the ship
            /// </summary>
            public static void GenerateCrew()
            {
                // The crew size depends on maxCrew, so a ship type must be chosen first. While
                // maxCrew is still 0, the range is 0 to 1.
                currentCrew = CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1);
            }

            /// <summary>
            /// Each ChangeEnemyShipTo method sets maxCrew before rolling the crew, because the roll
            /// reads it. For a galleon the range runs from 100 to 201, with bound handling as
            /// RandomNumber defines it.
            /// </summary>
            public static void ChangeEnemyShipToGalleon()
            {
                accelerationRate = Constants.ShipTypes.Galleon.accelerationRate;
                maxSpeed = Constants.ShipTypes.Galleon.maxSpeed;
                maxCargo = Constants.ShipTypes.Galleon.maxCargo;
                cannonsPower = Constants.ShipTypes.Galleon.cannonsPower;
                maxCrew = Constants.ShipTypes.Galleon.maxCrew;
                maxHealth = Constants.ShipTypes.Galleon.maxHealth;
                shipType = Constants.ShipTypes.Galleon.name;
                // Rolls the crew for the galleon. It is the same roll as GenerateCrew, using the
                // maxCrew set just above.
                currentCrew = CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1);
            }

            /// <summary>
            /// Sets the fleut stats for the enemy ship. maxCrew of 80 gives a crew range starting
            /// at 40.
            /// </summary>
            public static void ChangeEnemyShipToFleut()
            {
                accelerationRate = Constants.ShipTypes.Fleut.accelerationRate;
                maxSpeed = Constants.ShipTypes.Fleut.maxSpeed;
                maxCargo = Constants.ShipTypes.Fleut.maxCargo;
                cannonsPower = Constants.ShipTypes.Fleut.cannonsPower;
                maxCrew = Constants.ShipTypes.Fleut.maxCrew;
                maxHealth = Constants.ShipTypes.Fleut.maxHealth;
                shipType = Constants.ShipTypes.Fleut.name;
                // Rolls the crew from the new maxCrew. Moving this line above the maxCrew
                // assignment would use the previous ship's limit.
                currentCrew = CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1);
            }

            /// <summary>
            /// Sets the caravel stats for the enemy ship. maxCrew of 100 gives a crew range
            /// starting at 50.
            /// </summary>
            public static void ChangeEnemyShipToCaravel()
            {
                accelerationRate = Constants.ShipTypes.Caravel.accelerationRate;
                maxSpeed = Constants.ShipTypes.Caravel.maxSpeed;
                maxCargo = Constants.ShipTypes.Caravel.maxCargo;
                cannonsPower = Constants.ShipTypes.Caravel.cannonsPower;
                maxCrew = Constants.ShipTypes.Caravel.maxCrew;
                maxHealth = Constants.ShipTypes.Caravel.maxHealth;
                shipType = Constants.ShipTypes.Caravel.name;
                // Rolls the crew from the new maxCrew. Moving this line above the maxCrew
                // assignment would use the previous ship's limit.
                currentCrew = CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1);
            }

            /// <summary>
            /// Sets the barque stats for the enemy ship. maxCrew of 50 gives a crew range starting
            /// at 25.
            /// </summary>
            public static void ChangeEnemyShipToBarque()
            {
                accelerationRate = Constants.ShipTypes.Barque.accelerationRate;
                maxSpeed = Constants.ShipTypes.Barque.maxSpeed;
                maxCargo = Constants.ShipTypes.Barque.maxCargo;
                cannonsPower = Constants.ShipTypes.Barque.cannonsPower;
                maxCrew = Constants.ShipTypes.Barque.maxCrew;
                maxHealth = Constants.ShipTypes.Barque.maxHealth;
                shipType = Constants.ShipTypes.Barque.name;
                // Rolls the crew from the new maxCrew. Moving this line above the maxCrew
                // assignment would use the previous ship's limit.
                currentCrew = CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1);
            }
        }

        #endregion

        #region Interface state
        /// <summary>
        /// Interface database
        /// </summary>
        public struct InterfaceStatus
        {
            /// <summary>
            /// Cargo dialog state
            /// </summary>
            public static bool windowCargoActive;
            /// <summary>
            /// Relations state
            /// </summary>
            public static bool windowRelationsActive;
            /// <summary>
            /// Main menu state
            /// </summary>
            public static bool mainMenuActive;
            /// <summary>
            /// Logbook state
            /// </summary>
            public static bool windowLogbookActive;
            /// <summary>
            /// Ship dialog state
            /// </summary>
            public static bool windowShipActive;
            /// <summary>
            /// Inventory dialog state
            /// </summary>
            public static bool windowInventoryActive;
            /// <summary>
            /// Tavern dialog state
            /// </summary>
            public static bool windowTavernActive;
            /// <summary>
            /// Shipyard dialog state
            /// </summary>
            public static bool windowShipyardActive;
            /// <summary>
            /// Store dialog state
            /// </summary>
            public static bool windowStoreActive;
            /// <summary>
            /// Governor dialog state
            /// </summary>
            public static bool windowGovernorActive;
            /// <summary>
            /// Church dialog state
            /// </summary>
            public static bool windowChurchActive;
            /// <summary>
            /// Bank dialog state
            /// </summary>
            public static bool windowBankActive;
            /// <summary>
            /// Prison dialog state
            /// </summary>
            public static bool windowPrisonActive;
            /// <summary>
            /// Menu placement state
            /// </summary>
            public static byte placement = 0;
        }
        #endregion

        #region Logbook initialization
        /// <summary>
        /// Logbook database
        /// </summary>
        public struct Logbook
        {
            /// <summary>
            /// List of log elements
            /// </summary>
            public static List<LogbookSubject> noteBase = new List<LogbookSubject>();
            /// <summary>
            /// Number of log elements
            /// </summary>
            public static short logQuantity = -1;
        }
        #endregion

        #region Items initialization
        /// <summary>
        /// Items database
        /// </summary>
        public static class Items
        {
            /// <summary>
            /// List of items
            /// </summary>
            public static List<InventoryItem> inventoryBase;
            /// <summary>
            /// Number of items
            /// </summary>
            public static short itemsQuantity;

            /// <summary>
            /// The inventory is a fixed row of 8 slots that starts filled with "Empty"
            /// placeholders. itemsQuantity starts at -1, meaning no real item is held yet.
            /// </summary>
            static Items()
            {
                inventoryBase = new List<InventoryItem>();
                itemsQuantity = -1;
                // The slot count of 8 must be kept. AddToBase replaces slots in place, and
                // RemoveFromBase appends one placeholder for each slot it removes.
                for (int i = 0; i < 8; ++i)
                {
                    // Placeholders use the title "Empty", which RemoveFromBase matches by title
                    // like any other item.
                    inventoryBase.Add(new InventoryItem("Empty", "", "Sprites/interface/items/empty", "Sprites/interface/items/emptyOverlay"));
                }
            }

            /// <summary>
            /// Add item to the base
            /// </summary>
            /// <param name="title">Item title</param>
            /// <param name="text">Item descriprion text</param>
            /// <param name="loc">Location of the item sprite</param>
            /// <param name="overlayLoc">Location of the item overlay sprite</param>
            public static void AddToBase(string title, string text, string loc, string overlayLoc)
            {
                // Writes into the slot at index itemsQuantity, replacing whatever is there.
                // itemsQuantity is not changed here, so it must already point at a slot from 0 to
                // 7. At the starting value of -1, RemoveAt throws.
                InventoryItem item = new InventoryItem(title, text, loc, overlayLoc);
                // Remove then insert at the same index keeps the list at 8 entries.
                inventoryBase.RemoveAt(itemsQuantity);
                inventoryBase.Insert(itemsQuantity, item);
            }

            /// <summary>
            /// Removes item from the base
            /// </summary>
            /// <param name="title"></param>
            public static void RemoveFromBase(string title)
            {
                // If several items share the title, the last match wins. Its Order is used as the
                // list index, so Order must equal the item's position.
                int ID = -1;
                foreach (InventoryItem item in inventoryBase)
                {
                    if (item.Title.Text.Equals(title))
                    {
                        ID = item.Order;
                    }
                }
                // Nothing changes when no item has the title.
                if (ID > -1)
                {
                    inventoryBase.RemoveAt(ID);
                    // Items after the removed one move up one position, so their Order drops by
                    // one to stay equal to their index.
                    foreach (InventoryItem item in inventoryBase)
                    {
                        if (item.Order >= ID)
                        {
                            item.Order -= 1;
                        }
                    }
                    // A placeholder is appended to keep the 8 slots, and the count of held items
                    // goes down by one.
                    inventoryBase.Add(new InventoryItem("Empty", "", "Sprites/interface/items/empty", "Sprites/interface/items/emptyOverlay"));
                    itemsQuantity--;
                }
            }
        }
        #endregion

        #region Nature initialization
        /// <summary>
        /// Nature database
        /// </summary>
        public struct Nature
        {
            /// <summary>
            /// Current wind direction
            /// </summary>
            public static float windDirection;
        }

        #endregion

        #region Route initiazliation
        /// <summary>
        /// Route database
        /// </summary>
        public struct Route
        {
            /// <summary>
            /// Route state
            /// </summary>
            public static byte route;
        }
        #endregion
    }
}
