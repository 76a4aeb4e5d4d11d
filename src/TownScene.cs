/*
 * Runs the colony town view as one static scene: a single set of background, building, flag and
 * wave sprites is reused and re-skinned for whichever colony is entered. A public ChangeSceneTo...
 * call starts a fade and hooks a one-shot handler on Engine.GameUpdated; once the fade reports
 * done, the handler can load that colony's assets, coordinates and hover-box positions and refresh
 * its data, then ShowContent registers Update. Each Update moves the waves, lifts the click block
 * after the mouse button is released, and handles hovering and clicking buildings to open their
 * windows. Open windows pause these entries through FreezeSubinterface, and NoAccess can block
 * them too.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    class TownScene
    {
        #region Sprites

        /// <summary>
        /// Background on the lowest layer used here; its asset changes with the colony.
        /// </summary>
        static Sprite townBg;
        /// <summary>
        /// Both flags get the same nation's animation folder on each colony change; only their
        /// positions differ.
        /// </summary>
        static AnimatedSprite nationFlag1, nationFlag2;
        /// <summary>
        /// Clickable strip that bobs up and down; clicking it leaves the town for the world map.
        /// </summary>
        static Sprite waves;

        //Buildings sprites:
        static Sprite bank, church, cityHall, decoration, prison, shipyard, store, tavern;


        /// <summary>
        /// One hover box shared by every building: SplashBoxAndEntry swaps its asset and moves it
        /// to the hovered building's stored coordinates, on a higher layer than the buildings.
        /// </summary>
        static Sprite splashBox;

        #endregion
        #region Fields

        //subinterfaces freeze
        static bool freezeSubinterface;

        //Town mode entrys area X and Y fields:
        static int bankSplashBoxX, bankSplashBoxY, churchSplashBoxX, churchSplashBoxY, cityHallSplashBoxX, cityHallSplashBoxY, prisonSplashBoxX, prisonSplashBoxY, shipyardSplashBoxX, shipyardSplashBoxY, storeSplashBoxX, storeSplashBoxY, tavernSplashBoxX, tavernSplashBoxY;

        //Timers to control various movements;
        static float waveTimer, waveInterval;

        //No acees fields
        static bool noAccess;
        #endregion

        #region Sync - props

        /// <summary>
        /// Set true by the logbook and relations windows while they are open, and by Hide; while
        /// true, SplashBoxAndEntry ignores hovering and clicks. ShowContent clears it.
        /// </summary>
        public static bool FreezeSubinterface
        {
            get
            {
                return freezeSubinterface;
            }
            set
            {
                freezeSubinterface = value;
            }
        }
        /// <summary>
        /// While true, building entries are ignored; SetAccess clears it only on an update where
        /// the left mouse button is up, so entries stay blocked until the button is let go.
        /// </summary>
        public static bool NoAccess
        {
            get
            {
                return noAccess;
            }
            set
            {
                noAccess = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Runs once, before the first use of TownScene. It builds every sprite with no asset yet,
        /// then ends by calling Hide, so the scene starts hidden, Update is not subscribed, and
        /// freezeSubinterface ends up true despite the false set below.
        /// </summary>
        static TownScene()
        {
            #region Instancies

            //Sprites:
            townBg = new Sprite(Constants.Layers.Layer1);

            bank = new Sprite(Constants.Layers.Layer2);
            church = new Sprite(Constants.Layers.Layer2);
            cityHall = new Sprite(Constants.Layers.Layer2);
            decoration = new Sprite(Constants.Layers.Layer2);
            prison = new Sprite(Constants.Layers.Layer2);
            shipyard = new Sprite(Constants.Layers.Layer2);
            store = new Sprite(Constants.Layers.Layer2);
            tavern = new Sprite(Constants.Layers.Layer2);

            nationFlag1 = new AnimatedSprite(Constants.Layers.Layer3, 1);
            nationFlag2 = new AnimatedSprite(Constants.Layers.Layer3, 1);

            waves = new Sprite(Constants.Layers.Layer2);

            splashBox = new Sprite(Constants.Layers.Layer5);

            #endregion
            #region Fields declararion

            noAccess = false;
            // splashBox is hidden here because Hide at the end of this constructor does not touch
            // it.
            splashBox.Hide();

            waveTimer = 0;
            // Threshold for a wave step: Waves moves the strip one pixel each time the accumulated
            // timer exceeds 19.
            waveInterval = 19;


            freezeSubinterface = false;

            #endregion

            // Starts at the 500 end that Waves tests for, so the first step sets the direction to
            // Ebb.
            waveHeight = 500;

            // Leaves the scene hidden until a ChangeSceneTo... call; this also sets
            // freezeSubinterface back to true.
            Hide();
        }
        #endregion
        #region Private subproccess - events update and waves

        /// <summary>
        /// ShowContent calls this on every show and Hide removes the handler, so shows and hides
        /// should alternate for Update to run once per engine update.
        /// </summary>
        static void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }

        /// <summary>
        /// Removing a handler that is not subscribed does nothing, so Hide can run from the
        /// constructor before any subscription.
        /// </summary>
        static void KillEvents()
        {
            Engine.GameUpdated -= Update;
        }

        /// <summary>
        /// Vertical position of the wave strip, moving between 500 and 530; kept apart from waves.Y
        /// and copied into it on every step.
        /// </summary>
        static short waveHeight;

        /// <summary>
        /// Called once per Update. Adds the elapsed game time to waveTimer; once the timer passes
        /// waveInterval, it moves the strip one pixel and resets the timer. Example: with 16 added
        /// per update, the timer reads 16, then 32, which is over 19, so the strip steps every
        /// second update and a full 500 to 530 to 500 cycle of 60 steps takes 120 updates.
        /// </summary>
        static void Waves()
        {
            waveTimer += Constants.ContentConsts.gameTimeMilleseconds;

            if (waveTimer > waveInterval)
            {
                // The direction flips only at the two ends; between them the stored direction
                // carries on, so the height climbs from 500 to 530 and then comes back.
                if (waveHeight == 500)
                {
                    // The direction is stored in MainDatabase.Waves.santoDomingoBeach and is read
                    // and written there for whichever colony is shown.
                    MainDatabase.Waves.santoDomingoBeach = (byte)Constants.Waves.Ebb;
                }
                else if (waveHeight == 530)
                {
                    MainDatabase.Waves.santoDomingoBeach = (byte)Constants.Waves.Flood;
                }

                // Flood counts the height down and Ebb counts it up by one; any other stored value
                // leaves the strip where it is.
                switch (MainDatabase.Waves.santoDomingoBeach)
                {

                    case (byte)Constants.Waves.Flood:

                        waveHeight -= 1;
                        waves.Y = waveHeight;

                        break;

                    case (byte)Constants.Waves.Ebb:

                        waveHeight += 1;
                        waves.Y = waveHeight;

                        break;

                }

                // The timer is reset to 0 instead of having the interval subtracted, so any time
                // left over above 19 is dropped.
                waveTimer = 0;
            }
        }
        #endregion
        #region Santo Domingo change scene proccess
        /// <summary>
        /// Full path: the fade handler reloads all Santo Domingo sprites, hover-box positions and
        /// store, tavern and church data before showing the town. Placement is set at once, before
        /// the fade ends.
        /// </summary>
        public static void ChangeSceneToSantoDomingo()
        {/*Use ChangeSceneToSantoDomingoButKeepInfo to keep info. */

            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.InColony;
            // Starts the fade; the handler added next polls FadeScene.Faded on each update and
            // acts only once it is true.
            FadeScene.Fade();

            Engine.GameUpdated += SantoDomingoFadeWait;
        }

        /// <summary>
        /// Same fade, but the handler only switches to the scene. It reuses whatever sprites, boxes
        /// and data the last Set... and Update... calls left in place, so it shows Santo Domingo
        /// only if that colony was the last one loaded.
        /// </summary>
        public static void ChangeSceneToSantoDomingoButKeepInfo()
        {
           
            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.InColony;
            FadeScene.Fade();

            Engine.GameUpdated += SantoDomingoFadeWaitKeepInfo;
        }

        /// <summary>
        /// One-shot handler: does nothing until the fade is done, then runs the full setup and
        /// unsubscribes itself. Assets and boxes are set before SantoDomingoChangeBase calls
        /// ShowContent, so the sprites are already re-skinned when they are shown.
        /// </summary>
        static void SantoDomingoFadeWait()
        {
            if (FadeScene.Faded)
            {
                SetSantoDomingoObjects();
                SetSantoDomingoSplashBoxes();
                UpdateSantoDomingoInfo();
                SantoDomingoChangeBase();
                // Removing itself stops the setup from running again on later updates.
                Engine.GameUpdated -= SantoDomingoFadeWait;
            }
        }

        static void SantoDomingoFadeWaitKeepInfo()
        {
            if (FadeScene.Faded)
            {
                SantoDomingoChangeBase();
                Engine.GameUpdated -= SantoDomingoFadeWaitKeepInfo;
            }
        }

        /// <summary>
        /// Shared tail of both Santo Domingo paths: records the colony, switches the interface to
        /// town mode, shows the name badge and the scene, then hides the world map and main menu.
        /// </summary>
        static void SantoDomingoChangeBase()
        {
            MainDatabase.currentColony = (byte)Constants.Locations.SantoDomingo;

            GameInterface.ChangeToTownMode();

            GameInterface.locationNameBadge.AssetName = "Sprites/interface/names/Santo_Domingo";
            GameInterface.locationNameBadge.Show();

            ShowContent();

            WorldMapScene.Hide();
            MainMenuScene.Hide();
        }

        /// <summary>
        /// Re-skins the shared sprites for Santo Domingo with the building assets ending in 1, the
        /// Spanish flag animation and the first wave texture, each placed from the colony's
        /// coordinate constants. The waves sprite goes back to Y 500, the end of its range that
        /// Waves tests for.
        /// </summary>
        static void SetSantoDomingoObjects()
        {
            townBg.AssetName = "Sprites/scenes/santoDomingo";

            bank.AssetName = "Sprites/scenes/colonyObjects/buildings/bank1";
            bank.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoBankX;
            bank.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoBankY;

            church.AssetName = "Sprites/scenes/colonyObjects/buildings/church1";
            church.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoChurchX;
            church.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoChurchY;

            cityHall.AssetName = "Sprites/scenes/colonyObjects/buildings/cityHall1";
            cityHall.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoCityHallX;
            cityHall.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoCityHallY;

            decoration.AssetName = "Sprites/scenes/colonyObjects/buildings/decoration1";
            decoration.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoDecorationX;
            decoration.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoDecorationY;

            prison.AssetName = "Sprites/scenes/colonyObjects/buildings/prison1";
            prison.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoPrisonX;
            prison.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoPrisonY;

            shipyard.AssetName = "Sprites/scenes/colonyObjects/buildings/shipyard1";
            shipyard.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoShipyardX;
            shipyard.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoShipyardY;

            store.AssetName = "Sprites/scenes/colonyObjects/buildings/store1";
            store.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoStoreX;
            store.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoStoreY;

            tavern.AssetName = "Sprites/scenes/colonyObjects/buildings/tavern1";
            tavern.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoTavernX;
            tavern.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoTavernY;

            nationFlag1.AnimationFolderName = "Sprites/scenes/colonyObjects/spanishFlag/";
            nationFlag1.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoFlag1X;
            nationFlag1.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoFlag1Y;

            nationFlag2.AnimationFolderName = "Sprites/scenes/colonyObjects/spanishFlag/";
            nationFlag2.X = Constants.BuildingCoordinates.SantoDomingo.santoDomingoFlag2X;
            nationFlag2.Y = Constants.BuildingCoordinates.SantoDomingo.santoDomingoFlag2Y;

            waves.AssetName = "Textures/wave";
            waves.X = -5;
            waves.Y = 500;
        }

        /// <summary>
        /// Copies Santo Domingo's hover-box coordinates into the shared fields that
        /// SplashBoxAndEntry reads. Each building with an entry gets a pair; the decoration has
        /// none.
        /// </summary>
        static void SetSantoDomingoSplashBoxes()
        {
            bankSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoBankSplashBoxX;
            bankSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoBankSplashBoxY;

            churchSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoChurchSplashBoxX;
            churchSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoChurchSplashBoxY;

            cityHallSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoCityHallSplashBoxX;
            cityHallSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoCityHallSplashBoxY;

            shipyardSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoShipyardSplashBoxX;
            shipyardSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoShipyardSplashBoxY;

            storeSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoStoreSplashBoxX;
            storeSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoStoreSplashBoxY;

            tavernSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoTavernSplashBoxX;
            tavernSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoTavernSplashBoxY;

            prisonSplashBoxX = Constants.SplashBoxes.SantoDomingo.santoDomingoPrisonSplashBoxX;
            prisonSplashBoxY = Constants.SplashBoxes.SantoDomingo.santoDomingoPrisonSplashBoxY;
        }

        /// <summary>
        /// On each full entry (not the keep-info path), refreshes this colony's store and the
        /// taverns, and resumes praying through WindowChurch.
        /// </summary>
        static void UpdateSantoDomingoInfo()
        {
            MainDatabase.Stores.SantoDomingoStore.Update();
            MainDatabase.Taverns.Update();
            
            WindowChurch.ResumePray();
        }
         #endregion
        #region Port Royal Scene Change proccess


        /// <summary>
        /// Port Royal counterpart of ChangeSceneToSantoDomingo, with the same fade-then-setup flow.
        /// </summary>
        public static void ChangeSceneToPortRoyal()
        {/*Use ChangeSceneToPortRoyalButKeepInfo to keep info. */
            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.InColony;

            FadeScene.Fade();

            Engine.GameUpdated += PortRoyalFadeWait;
        }

        /// <summary>
        /// Port Royal counterpart that switches scene without reloading assets, boxes or data.
        /// </summary>
        public static void ChangeSceneToPortRoyalButKeepInfo()
        {
            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.InColony;

            FadeScene.Fade();

            Engine.GameUpdated += PortRoyalFadeWaitKeepInfo;
        }

        /// <summary>
        /// Same one-shot pattern: waits for the fade, loads Port Royal in full, then unsubscribes.
        /// </summary>
        static void PortRoyalFadeWait()
        {
            if (FadeScene.Faded)
            {
                SetPortRoyalObjects();
                SetPortRoyalSplashBoxes();
                UpdatePortRoyalInfo();
                PortRoyalChangeBase();

                Engine.GameUpdated -= PortRoyalFadeWait;
            }
        }

        static void PortRoyalFadeWaitKeepInfo()
        {
            if (FadeScene.Faded)
            {
                PortRoyalChangeBase();

                Engine.GameUpdated -= PortRoyalFadeWaitKeepInfo;
            }
        }

        /// <summary>
        /// Same as SantoDomingoChangeBase with Port Royal's colony id and badge; the two Hide calls
        /// come in the other order, but both run within this call.
        /// </summary>
        static void PortRoyalChangeBase()
        {
            MainDatabase.currentColony = (byte)Constants.Locations.PortRoyal;

            GameInterface.ChangeToTownMode();

            GameInterface.locationNameBadge.AssetName = "Sprites/interface/names/portRoyalBadge";
            GameInterface.locationNameBadge.Show();

            ShowContent();

            MainMenuScene.Hide();
            WorldMapScene.Hide();
        }

        /// <summary>
        /// Port Royal uses the building assets ending in 2, except that the decoration keeps
        /// decoration1, plus the English flag folder and the second wave texture.
        /// </summary>
        static void SetPortRoyalObjects()
        {
            townBg.AssetName = "Sprites/scenes/portRoyal";

            bank.AssetName = "Sprites/scenes/colonyObjects/buildings/bank2";
            bank.X = Constants.BuildingCoordinates.PortRoyal.portRoyalBankX;
            bank.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalBankY;

            church.AssetName = "Sprites/scenes/colonyObjects/buildings/church2";
            church.X = Constants.BuildingCoordinates.PortRoyal.portRoyalChurchX;
            church.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalChurchY;

            cityHall.AssetName = "Sprites/scenes/colonyObjects/buildings/cityHall2";
            cityHall.X = Constants.BuildingCoordinates.PortRoyal.portRoyalCityHallX;
            cityHall.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalCityHallY;

            decoration.AssetName = "Sprites/scenes/colonyObjects/buildings/decoration1";
            decoration.X = Constants.BuildingCoordinates.PortRoyal.portRoyalDecorationX;
            decoration.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalDecorationY;

            prison.AssetName = "Sprites/scenes/colonyObjects/buildings/prison2";
            prison.X = Constants.BuildingCoordinates.PortRoyal.portRoyalPrisonX;
            prison.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalPrisonY;

            shipyard.AssetName = "Sprites/scenes/colonyObjects/buildings/shipyard2";
            shipyard.X = Constants.BuildingCoordinates.PortRoyal.portRoyalShipyardX;
            shipyard.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalShipyardY;

            store.AssetName = "Sprites/scenes/colonyObjects/buildings/store2";
            store.X = Constants.BuildingCoordinates.PortRoyal.portRoyalStoreX;
            store.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalStoreY;

            tavern.AssetName = "Sprites/scenes/colonyObjects/buildings/tavern2";
            tavern.X = Constants.BuildingCoordinates.PortRoyal.portRoyalTavernX;
            tavern.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalTavernY;

            nationFlag1.AnimationFolderName = "Sprites/scenes/colonyObjects/englishFlag/";
            nationFlag1.X = Constants.BuildingCoordinates.PortRoyal.portRoyalFlag1X;
            nationFlag1.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalFlag1Y;

            nationFlag2.AnimationFolderName = "Sprites/scenes/colonyObjects/englishFlag/";
            nationFlag2.X = Constants.BuildingCoordinates.PortRoyal.portRoyalFlag2X;
            nationFlag2.Y = Constants.BuildingCoordinates.PortRoyal.portRoyalFlag2Y;

            waves.AssetName = "Textures/wave2";
            waves.X = -5;
            waves.Y = 500;
        }

        /// <summary>
        /// Port Royal hover-box coordinates, written to the same shared fields as Santo Domingo's.
        /// </summary>
        static void SetPortRoyalSplashBoxes()
        {
            bankSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalBankSplashBoxX;
            bankSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalBankSplashBoxY;

            churchSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalChurchSplashBoxX;
            churchSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalChurchSplashBoxY;

            cityHallSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalCityHallSplashBoxX;
            cityHallSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalCityHallSplashBoxY;

            shipyardSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalShipyardSplashBoxX;
            shipyardSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalShipyardSplashBoxY;

            storeSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalStoreSplashBoxX;
            storeSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalStoreSplashBoxY;

            tavernSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalTavernSplashBoxX;
            tavernSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalTavernSplashBoxY;

            prisonSplashBoxX = Constants.SplashBoxes.PortRoyal.portRoyalPrisonSplashBoxX;
            prisonSplashBoxY = Constants.SplashBoxes.PortRoyal.portRoyalPrisonSplashBoxY;
        }

        /// <summary>
        /// Same refresh as for Santo Domingo, but for the Port Royal store.
        /// </summary>
        static void UpdatePortRoyalInfo()
        {
            MainDatabase.Stores.PortRoyalStore.Update();
            MainDatabase.Taverns.Update();

            WindowChurch.ResumePray();
        }
        #endregion
        #region Town scene Entries

        /// <summary>
        /// Update calls this before SplashBoxAndEntry, so a release seen on this update already
        /// allows entries on the same update.
        /// </summary>
        static void SetAccess()
        {
            if (Mouse.GetState().LeftButton == ButtonState.Released)
            {
                noAccess = false;
            }
        }

        /// <summary>
        /// Hover and click handling for each update, skipped entirely while frozen or blocked. Each
        /// building has its own if, not else-if, so when several report the mouse over them, the
        /// last one checked (prison) sets the box's asset and position. A click opens a building's
        /// window only if its active flag in MainDatabase.InterfaceStatus is false, and it hides
        /// the hover box.
        /// </summary>
        static void SplashBoxAndEntry()
        {
            if (!freezeSubinterface && !noAccess)
            {
                if (bank.MouseOver())
                { // Bank

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/bank";
                    splashBox.X = bankSplashBoxX;
                    splashBox.Y = bankSplashBoxY;

                    // Shown only when hidden, so the box is not shown again on every update while
                    // the pointer stays; its asset and position above are still reset each time.
                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    // The click is checked only inside the hover branch, so a click counts only
                    // while this building reports the mouse over it.
                    if (bank.OnClick() && !MainDatabase.InterfaceStatus.windowBankActive)
                    {
                        WindowBank.Show();
                        splashBox.Hide();
                    }
                }

                if (church.MouseOver())
                { //Church

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/church";
                    splashBox.X = churchSplashBoxX;
                    splashBox.Y = churchSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (church.OnClick() && !MainDatabase.InterfaceStatus.windowChurchActive)
                    {
                        WindowChurch.Show();
                        splashBox.Hide();
                    }
                }

                if (cityHall.MouseOver())
                { // City hall

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/hall";
                    splashBox.X = cityHallSplashBoxX;
                    splashBox.Y = cityHallSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (cityHall.OnClick() && !MainDatabase.InterfaceStatus.windowGovernorActive)
                    {
                        WindowGovernor.Show();
                        splashBox.Hide();
                    }
                }

                if (shipyard.MouseOver())
                { // Shipyard

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/shipyard";
                    splashBox.X = shipyardSplashBoxX;
                    splashBox.Y = shipyardSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (shipyard.OnClick() && !MainDatabase.InterfaceStatus.windowShipyardActive)
                    {
                        WindowShipyard.Show();
                        splashBox.Hide();
                    }
                }

                if (store.MouseOver())
                { // Store

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/store";
                    splashBox.X = storeSplashBoxX;
                    splashBox.Y = storeSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (store.OnClick() && !MainDatabase.InterfaceStatus.windowStoreActive)
                    {
                        WindowStore.Show();
                        splashBox.Hide();
                    }
                }

                if (tavern.MouseOver())
                { // Tavern

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/tavern";
                    splashBox.X = tavernSplashBoxX;
                    splashBox.Y = tavernSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (tavern.OnClick() && !MainDatabase.InterfaceStatus.windowTavernActive)
                    {
                        WindowTavern.Show();
                        splashBox.Hide();
                    }
                }

                if (prison.MouseOver())
                { // Prison

                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/prison";
                    splashBox.X = prisonSplashBoxX;
                    splashBox.Y = prisonSplashBoxY;

                    if (!splashBox.Visible && !freezeSubinterface)
                    {
                        splashBox.Show();
                    }

                    if (prison.OnClick() && !MainDatabase.InterfaceStatus.windowPrisonActive)
                    {
                        WindowPrison.Show();
                        splashBox.Hide();
                    }
                }

                // The waves strip has no hover box; clicking it leaves for the world map.
                if (waves.OnClick() && !freezeSubinterface)
                {
                    WorldMapScene.ChangeSceneToWorldMap();
                }
                //Hide splash box
                if (!church.MouseOver() && !prison.MouseOver() && !tavern.MouseOver() && !store.MouseOver() && !shipyard.MouseOver() && !bank.MouseOver() && !cityHall.MouseOver() && splashBox.Visible)
                {

                    // Runs after all the checks above, so the box disappears on the first update
                    // where the pointer is over none of the buildings; hovering the decoration or
                    // the waves does not keep it shown.
                    splashBox.Hide();
                }
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Handler on Engine.GameUpdated while the scene is shown. Order matters: the waves move
        /// first, then SetAccess may lift the block before SplashBoxAndEntry reads noAccess.
        /// </summary>
        static void Update()
        {
            Waves();
            SetAccess();
            SplashBoxAndEntry();
        }
        #endregion
        #region Show/Hide
        /// <summary>
        /// Registers Update, shows every scene sprite except the hover box, and clears
        /// freezeSubinterface so entries work at once. Both ChangeBase methods call this after the
        /// assets have been set.
        /// </summary>
        public static void ShowContent()
        {
            RegisterEvents();

            bank.Show();
            church.Show();
            cityHall.Show();
            decoration.Show();
            prison.Show();
            shipyard.Show();
            store.Show();
            tavern.Show();

            nationFlag1.Show();
            nationFlag2.Show();

            waves.Show();

            townBg.Show();

            freezeSubinterface = false;
        }

        /// <summary>
        /// Unsubscribes Update, hides the scene sprites (splashBox is not touched here), and sets
        /// freezeSubinterface so SplashBoxAndEntry ignores input.
        /// </summary>
        public static void Hide()
        {
            KillEvents();

            townBg.Hide();

            bank.Hide();
            church.Hide();
            cityHall.Hide();
            decoration.Hide();
            prison.Hide();
            shipyard.Hide();
            store.Hide();
            tavern.Hide();

            nationFlag1.Hide();
            nationFlag2.Hide();

            waves.Hide();

            freezeSubinterface = true;
        }
        #endregion
        
    }
}
