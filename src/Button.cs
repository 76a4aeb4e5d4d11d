using System;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    /// <summary>
    /// A clickable sprite that swaps between idle, active and optional hover images and, on a fresh
    /// click, runs the action picked by functionNum. Each instance hooks Engine.GameUpdated when it
    /// is built, so it keeps polling the mouse until it is hidden.
    /// </summary>
    class Button
    {
        public Sprite ButtonImage
        {
            get
            {
                return buttonImage;
            }
            set
            {
                buttonImage = value;
            }
        }
        public bool OnClick
        {
            get
            {
                return onClick;
            }
            set
            {
                onClick = value;
            }
        }
        public string ActiveLoc
        {
            get
            {
                return activeLoc;
            }
            set
            {
                activeLoc = value;
            }
        }
        public string IdleLoc
        {
            get
            {
                return idleLoc;
            }
            set
            {
                idleLoc = value;
            }
        }

        /// <summary>
        /// Buttons built without functionNum keep the default 0, which opens the cargo window when
        /// clicked.
        /// </summary>
        public Button(string idleLoc, string activeLoc, string overlayLoc, int x, int y, byte functionNum)
        {
            InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y, functionNum);
            RegisterEventsAtFirstTime();
        }

        public Button(string idleLoc, string activeLoc, int x,int y,byte functionNum)
        {
            InitDataMembers(idleLoc, activeLoc, x, y, functionNum);
            RegisterEventsAtFirstTime();
        }

        protected Button(string idleLoc,string activeLoc, int x, int y)
        {
            InitDataMembers(idleLoc, activeLoc, x,y);
            RegisterEventsAtFirstTime();
        }

        protected Button(string idleLoc, string activeLoc, string overlayLoc, int x, int y)
        {
            InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y);
            RegisterEventsAtFirstTime();
        }

        /// <summary>
        /// Every overload ends in one of the two base initialisers, so visible is always true and
        /// the sprite always starts with the idle image.
        /// </summary>
        private void InitDataMembers(string idleLoc, string activeLoc, string overlayLoc, int x, int y, byte functionNum)
        {
            InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y);
            this.functionNum = functionNum;
        }
        private void InitDataMembers(string idleLoc, string activeLoc, int x, int y, byte functionNum)
        {
            InitDataMembers(idleLoc, activeLoc, x, y);
            this.functionNum = functionNum;
        }
        private void InitDataMembers(string idleLoc, string activeLoc, int x, int y)
        {
            this.visible = true;
            this.activeLoc = activeLoc;
            this.idleLoc = idleLoc;

            buttonImage = new Sprite(x, y, this.idleLoc, 0.06f);
            mouseLock = false;
            // The literal "null" marks "no hover image"; ClickHandler compares against this
            // string, not against a null reference.
            this.overlayLoc = "null";
        }
        private void InitDataMembers(string idleLoc, string activeLoc, string overlayLoc, int x, int y)
        {
            this.visible = true;
            this.activeLoc = activeLoc;
            this.idleLoc = idleLoc;

            buttonImage = new Sprite(x, y, this.idleLoc, 0.06f);
            mouseLock = false;
            this.overlayLoc = overlayLoc;
        }

        /// <summary>
        /// Called once from each constructor, matching visible being set to true in the
        /// initialisers.
        /// </summary>
        private void RegisterEventsAtFirstTime() 
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(ClickHandler); 
        }
        /// <summary>
        /// Subscribes again only when hidden, because Hide is the only place that unsubscribes;
        /// subscribing while visible would run ClickHandler twice per update.
        /// </summary>
        private void RegisterEvents()
        {
            if (!visible) RegisterEventsAtFirstTime();
        }
        /// <summary>
        /// The removal uses a new delegate over the same method, which equals the one added, so the
        /// earlier subscription is the one removed.
        /// </summary>
        private void KillEvents()
        {
            if (visible) Engine.GameUpdated -= new Engine.DelegateGameUpdated(ClickHandler);
        }

        /// <summary>
        /// Runs once per game update. Actions fire only on the first update of a press: onClick
        /// blocks repeats on the same button, onClickStatic blocks every other button until the
        /// left mouse button is released, and mouseLock blocks a button that was just shown while
        /// the mouse was still down.
        /// </summary>
        protected virtual void ClickHandler()
        {
            if (buttonImage.OnClick())
            {
                // Without these three checks, holding the mouse over a button would run its action
                // on every frame.
                if (!onClick && !Button.onClickStatic && !mouseLock)
                {
                    buttonImage.AssetName = activeLoc;
                    onClick = true;
                    // Set before the switch so that a button shown by this action cannot react to
                    // the same press.
                    Button.onClickStatic = true;

                    switch (functionNum)
                    {
                        #region funcitonNums

                        case 5:
                            {
                                //closeWindow
                                TownScene.NoAccess = true;
                                break;
                            }
                        case 0:
                            {
                                //windowCargo
                                if (!MainDatabase.InterfaceStatus.windowCargoActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowCargo.OpenAnimated();
                                }
                                break;
                            }
                        case 1:
                            {
                                //windowRelations
                                if (!MainDatabase.InterfaceStatus.windowRelationsActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowRelations.OpenAnimated();
                                }
                                break;
                            }
                        case 2:
                            {
                                //windowLogbook
                                if (!MainDatabase.InterfaceStatus.windowLogbookActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowLogbook.OpenAnimated();
                                }
                                break;
                            }
                        case 22:
                            {
                                //startBattle
                                BattleScene.ChangeSceneToBattle();
                                WindowMeeting.Hide();
                                break;
                            }
                        case 23:
                            {
                                //escapeMeetingWindow
                                WorldMapScene.ChangeContentToDefalut();
                                WorldMapScene.ContinueSailingRoute();
                                WindowMeeting.Hide();
                                break;
                            }
                        case 3:
                            {
                                //windowShip
                                if (!MainDatabase.InterfaceStatus.windowShipActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowShip.OpenAnimated();
                                }
                                break;
                            }
                        case 8:
                            {
                                //windowInventory
                                if (!MainDatabase.InterfaceStatus.windowInventoryActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowInventory.OpenAnimated();                                    
                                }
                                break;
                            }
                        // Only colonies 0 and 1 have a scene; any other value still sets
                        // LockButtons without changing the scene.
                        case 21:
                            {
                                //exitTown
                                if(!WorldMapScene.LockButtons)
                                {
                                    switch (MainDatabase.currentColony)
                                    { 
                                        //Santo Domingo
                                        case 0:
                                            {
                                                TownScene.ChangeSceneToSantoDomingoButKeepInfo();
                                                break;
                                            }
                                        //Port Royal
                                        case 1:
                                            {
                                                TownScene.ChangeSceneToPortRoyalButKeepInfo();
                                                break;
                                            }
                                    }
                                    // Locks the world map buttons so that further clicks during
                                    // the scene change cannot start it again.
                                    WorldMapScene.LockButtons = true;
                                }
                                break;
                            }
                        case 4:
                            {
                                //exitInGame
                                if (!mouseLock)
                                {
                                    GameInterface.HideAllWindows();
                                    // This lock is normally already cleared by the outer check; it
                                    // stays set afterwards, so this button cannot repeat the exit
                                    // until it is shown again.
                                    mouseLock = true;
                                    MainMenuScene.ChangeSceneToMainMenu();
                                }
                                break;
                            }
                        case 7:
                            {
                                //showSubjectsList
                                WindowLogbook.ShowSubjectsList();
                                break;
                            }
                        case 10:
                            {
                                //showInventoryList
                                WindowInventory.ShowInventoryList();
                                break;
                            }
                        // These only move the window bounds by one; range limits are left to the
                        // logbook window.
                        case 11:
                            {
                                //Logbook up
                                WindowLogbook.indexFinish--;
                                WindowLogbook.indexStart--;
                                break;
                            }
                        case 12:
                            {
                                //Logbook down
                                WindowLogbook.indexFinish++;
                                WindowLogbook.indexStart++;
                                break;
                            }
                        case 13:
                            {
                                //Withdrawal
                                WindowBank.Withdrawal();
                                break;
                            }
                        // The bank, store, church, tavern and shipyard cases forward the click
                        // directly; any amount checks are made inside those windows.
                        case 14:
                            WindowBank.IncreaseCredit();
                            break;
                        case 15:
                            WindowBank.DecreaseCredit();
                            break;
                        case 16:
                            WindowBank.TakeCredit();
                            break;
                        case 17:
                            WindowBank.ReturnCredit();
                            break;
                        case 18:
                            WindowBank.IncreaseDeposit();
                            break;
                        case 19:
                            WindowBank.DecreaseDeposit();
                            break;
                        case 20:
                            WindowBank.DepositSum();
                            break;
                        case 24:
                            //showPirateNews
                            WindowMeeting.ShowNews();
                            break;
                        case 26:
                            WindowStore.CoconutTradeMode();
                            break;
                        case 27:
                            WindowStore.RumTradeMode();
                            break;
                        case 31:
                            WindowStore.FruitsTradeMode();
                            break;
                        case 29:
                            WindowStore.BeefTradeMode();
                            break;
                        case 28:
                            WindowStore.TobaccoTradeMode();
                            break;
                        case 30:
                            WindowStore.BricksTradeMode();
                            break;
                        case 32:
                            WindowStore.CannonballsTradeMode();
                            break;
                        case 33:
                            WindowStore.WeaponsTradeMode();
                            break;
                        // The cargo total is recalculated before trading so that the store works
                        // with the current hold.
                        case 34:
                            {
                                //buy
                                MainDatabase.PlayerShip.ClaculateCurrentCargo();
                                WindowStore.Buy();
                                break;
                            }
                        case 35:
                            {
                                //sell
                                MainDatabase.PlayerShip.ClaculateCurrentCargo();
                                WindowStore.Sell();
                                break;
                            }
                        case 36:
                            WindowStore.GoBackToStore();
                            break;
                        case 39:
                            WindowChurch.IncreaseDonationSum();
                            break;
                        case 40:
                            WindowChurch.DecreaseDonationSum();
                            break;
                        case 41:
                            WindowChurch.DonateDonationSum();
                            break;
                        case 25:
                            WindowBooty.Hide();
                            WorldMapScene.ChangeSceneToWorldMap();
                            break;
                        case 44:
                            WindowTavern.IncreaseHiring();
                            break;
                        case 45:
                            WindowTavern.DecreaseHiring();
                            break;
                        case 42:
                            WindowTavern.HireCrew();
                            break;
                        case 43:
                            WindowTavern.HearTheNews();
                            break;
                        case 46:
                            WindowShipyard.RepairShip();
                            break;
                        case 47:
                            WindowShipyard.GalleonTradeMode();
                            break;
                        case 48:
                            WindowShipyard.FleutTradeMode();
                            break;
                        case 49:
                            WindowShipyard.CaravelTradeMode();
                            break;
                        case 50:
                            WindowShipyard.BarqueTradeMode();
                            break;
                        case 53:
                            WindowShipyard.BackToShipyard();
                            break;
                        case 51:
                            WindowShipyard.BuyShip();
                            break;
                        case 37:
                            WindowChurch.Pray();
                            break;
                        case 56:
                            Engine.QuitGame();
                            break;
                        // The start and continue buttons check and set MainMenuScene.LockButtons
                        // so that only one press begins loading the game.
                        case 54:
                            if (!MainMenuScene.LockButtons)
                            {
                                Engine3D.Activate();
                                MainDatabase.gameStarted = true;
                                MainMenuScene.LockButtons = true;
                            }
                            break;
                        case 55:
                            if (!MainMenuScene.LockButtons)
                            {
                                switch (MainDatabase.currentColony)
                                {
                                    //Santo Domingo
                                    case 0:
                                        {
                                            TownScene.ChangeSceneToSantoDomingoButKeepInfo();
                                            break;
                                        }
                                    //Port Royal
                                    case 1:
                                        {
                                            TownScene.ChangeSceneToPortRoyalButKeepInfo();
                                            break;
                                        }
                                }
                                MainMenuScene.LockButtons = true;
                            }
                            break;
                        // A logbook entry is added on every press; nothing here stops the same
                        // quest from being taken twice.
                        case 57:
                            //sink a french ship for the governor of Santo Domingo
                            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Santo Domingo\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
                            GameInterface.AlertNewEntry();
                            WindowGovernor.Acquired();
                            MainDatabase.Quests.destoryFrenchShip = true;
                            break;
                        case 58:
                            //sink a french ship for the governor of Port Royal
                            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Port Royal\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
                            GameInterface.AlertNewEntry();
                            WindowGovernor.Acquired();
                            MainDatabase.Quests.destoryFrenchShip = true;
                            break;
                        // The 1000 gold is taken without a balance check here, so the balance can
                        // go negative.
                        case 59:
                            //obtain a letter of marque spanish         
                            WindowGovernor.HasLetter();
                            MainDatabase.currentBalance -= 1000;
                            MoneyStatus.UpdateBalance();
                            MainDatabase.Quests.spanishLetterOfMarque = true;

                            GameInterface.AlertNewItem();
                            MainDatabase.Items.AddToBase("Document", "A Spanish letter of marque. Allows you\r\n to work for the governor and to\r\n sink enemy ships.", "Sprites/interface/items/document", "Sprites/interface/items/documentOverlay");
                            MainDatabase.News.AddToBase("Heard that you became\r\na Spanish privateer.");
                            break;
                        case 60:
                            //obtain a letter of marque english
                            WindowGovernor.HasLetter();
                            MainDatabase.currentBalance -= 1000;
                            MoneyStatus.UpdateBalance();
                            MainDatabase.Quests.englishLetterOfMarque = true;

                            GameInterface.AlertNewItem();
                            MainDatabase.Items.AddToBase("Document", "An English letter of marque. Allows you\r\n to work for the governor and to\r\n sink enemy ships.", "Sprites/interface/items/document", "Sprites/interface/items/documentOverlay");
                            MainDatabase.News.AddToBase("Heard that you became\r\nan English privateer.");
                            break;
                        #endregion

                        default:
                            break;
                    }
                }

                // The global press flag clears on release even if the cursor stays over this
                // button.
                if (Mouse.GetState().LeftButton == ButtonState.Released)
                {
                    Button.onClickStatic = false;
                }
            }
            else
            {
                // Hover and idle images are chosen only while not pressed, and onClick is reset
                // here so that the next press counts as new.
                if (buttonImage.MouseOver() && !overlayLoc.Equals("null")) buttonImage.AssetName = overlayLoc;
                else buttonImage.AssetName = idleLoc;

                onClick = false;

                if (Mouse.GetState().LeftButton == ButtonState.Released)
                {
                    Button.onClickStatic = false;
                }
            }
        }

        /// <summary>
        /// A newly shown button ignores the mouse until the left button is released, so the press
        /// that opened a window cannot also click a button inside it.
        /// </summary>
        public virtual void Show()
        {            
            if (!visible)
            {
                RegisterEvents();
                buttonImage.Show();
                visible = true;
                mouseLock = true;
                Engine.GameUpdated += new Engine.DelegateGameUpdated(MouseReleaseWait);
            }
        }

        /// <summary>
        /// Removes itself after the first released frame so that it runs only until the mouse is
        /// let go.
        /// </summary>
        private void MouseReleaseWait()
        {
            if (Mouse.GetState().LeftButton == ButtonState.Released)
            {
                mouseLock = false;
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(MouseReleaseWait);
            }
        }   

        /// <summary>
        /// Resets to the idle image so that the button does not reappear looking pressed.
        /// </summary>
        public virtual void Hide()
        {
            if (visible)
            {
                KillEvents();
                buttonImage.Hide();
                visible = false;
                buttonImage.AssetName = idleLoc;
            }
        }

        protected string overlayLoc;

        protected string activeLoc;
        protected string idleLoc;
        protected byte functionNum;

        protected bool visible;
        private bool onClick;
        protected Sprite buttonImage;
        private bool mouseLock;

        /// <summary>
        /// Shared by all buttons: true while any button's press has been handled and the mouse has
        /// not yet been released.
        /// </summary>
        public static bool onClickStatic = false;
    }
}
