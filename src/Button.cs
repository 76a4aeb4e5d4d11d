/*
 * Implements a clickable image button that is polled on every engine update and sends each click
 * to a game action chosen by a function number. Each constructor stores the idle, active and
 * optional hover image paths, creates the sprite on Layer6 at the given point and subscribes
 * ClickHandler to Engine.GameUpdated. On a fresh press ClickHandler swaps to the active image,
 * raises the button's own press flag and the shared press flag, and runs the action. Otherwise it
 * shows the hover or idle image. Show and Hide toggle the sprite and the subscription together,
 * and Show also blocks clicks until the mouse button is released.
 */
using System;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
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
        /// <summary>
        /// True from the update in which this button fired until an update where its sprite no
        /// longer reports a click. WindowPrison polls it to close itself.
        /// </summary>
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
        /// <summary>
        /// Setting this only stores the path. The sprite changes at the next image swap in
        /// ClickHandler.
        /// </summary>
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
        /// <summary>
        /// Like ActiveLoc, a new value shows only when ClickHandler or Hide next assigns the idle
        /// image.
        /// </summary>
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
        /// The public constructors take a function number for the switch in ClickHandler. The
        /// protected ones leave functionNum at zero so a subclass can assign it, as LogbookSubject
        /// does.
        /// </summary>
        public Button(string idleLoc, string activeLoc, string overlayLoc, int x, int y, byte functionNum)
        {
            InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y, functionNum);
            // visible is already true here, so a new button handles clicks at once. A caller that
            // wants it hidden must call Hide, as WindowPrison and LogbookSubject do.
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
        /// Both overloads that take a function number reuse the matching four- or five-argument
        /// overload, then add the number.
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
        /// <summary>
        /// visible is set to true before RegisterEventsAtFirstTime subscribes. This keeps the flag
        /// in step with the subscription that Show and Hide rely on.
        /// </summary>
        private void InitDataMembers(string idleLoc, string activeLoc, int x, int y)
        {
            this.visible = true;
            this.activeLoc = activeLoc;
            this.idleLoc = idleLoc;

            // The sprite starts with the idle image. Later state changes only reassign AssetName
            // on this same sprite.
            buttonImage = new Sprite(x, y, this.idleLoc, Constants.Layers.Layer6);
            mouseLock = false;
            // The literal text "null" marks a button without a hover image. ClickHandler compares
            // against it before using overlayLoc.
            this.overlayLoc = "null";
        }
        private void InitDataMembers(string idleLoc, string activeLoc, string overlayLoc, int x, int y)
        {
            this.visible = true;
            this.activeLoc = activeLoc;
            this.idleLoc = idleLoc;

            buttonImage = new Sprite(x, y, this.idleLoc, Constants.Layers.Layer6);
            mouseLock = false;
            this.overlayLoc = overlayLoc;
        }

        /// <summary>
        /// Adds ClickHandler with no check. A second call would add a second subscription, so after
        /// construction subscriptions go through RegisterEvents.
        /// </summary>
        private void RegisterEventsAtFirstTime() 
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(ClickHandler); 
        }
        /// <summary>
        /// Subscribes only while visible is false. Paired with KillEvents, this means each Show
        /// after a Hide restores exactly one subscription.
        /// </summary>
        private void RegisterEvents()
        {
            if (!visible) RegisterEventsAtFirstTime();
        }
        /// <summary>
        /// Removes the handler only while visible is true, so Hide must call this before clearing
        /// visible.
        /// </summary>
        private void KillEvents()
        {
            if (visible) Engine.GameUpdated -= new Engine.DelegateGameUpdated(ClickHandler);
        }

        /// <summary>
        /// Runs every engine update for each subscribed button. A press fires the action only if
        /// three things hold: this button has not already fired for the current press (onClick), no
        /// other button has claimed the press (onClickStatic), and the lock set by Show has cleared
        /// (mouseLock).
        /// </summary>
        protected virtual void ClickHandler()
        {
            if (buttonImage.OnClick())
            {
                if (!onClick && !Button.onClickStatic && !mouseLock)
                {
                    // The active image stays until an update where the sprite stops reporting a
                    // click. Then the else branch restores the hover or idle image.
                    buttonImage.AssetName = activeLoc;
                    onClick = true;
                    Button.onClickStatic = true;

                    // functionNum picks the action. A value with no matching case reaches default,
                    // and only the image and flags above change.
                    switch (functionNum)
                    {
                        #region functionNums

                        // Only sets TownScene.NoAccess. Any window closing is done by the owner
                        // polling OnClick, as WindowPrison does.
                        case (byte)Constants.Buttons.CloseButton:
                            {
                                //closeWindow
                                TownScene.NoAccess = true;
                                break;
                            }
                        // Each window button does nothing if its window is already active.
                        // Otherwise it hides every window first, so only the requested one opens.
                        case (byte)Constants.Buttons.Cargo:
                            {
                                //windowCargo
                                if (!MainDatabase.InterfaceStatus.windowCargoActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowCargo.OpenAnimated();
                                }
                                break;
                            }
                        case (byte)Constants.Buttons.Relations:
                            {
                                //windowRelations
                                if (!MainDatabase.InterfaceStatus.windowRelationsActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowRelations.OpenAnimated();
                                }
                                break;
                            }
                        case (byte)Constants.Buttons.Logbook:
                            {
                                //windowLogbook
                                if (!MainDatabase.InterfaceStatus.windowLogbookActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowLogbook.OpenAnimated();
                                }
                                break;
                            }
                        // Hides the meeting window now. BattleFadeWait hides it again once the
                        // fade ends.
                        case (byte)Constants.Buttons.StartBattle:
                            {
                                //startBattle
                                BattleScene.ChangeSceneToBattle();
                                WindowMeeting.Hide();
                                break;
                            }
                        // Restores the world map content, resumes the route and closes the meeting
                        // window in the same update.
                        case (byte)Constants.Buttons.KeepSailing:
                            {
                                //escapeMeetingWindow
                                WorldMapScene.ChangeContentToDefault();
                                WorldMapScene.ContinueSailingRoute();
                                WindowMeeting.Hide();
                                break;
                            }
                        case (byte)Constants.Buttons.Ship:
                            {
                                //windowShip
                                if (!MainDatabase.InterfaceStatus.windowShipActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowShip.OpenAnimated();
                                }
                                break;
                            }
                        case (byte)Constants.Buttons.Inventory:
                            {
                                //windowInventory
                                if (!MainDatabase.InterfaceStatus.windowInventoryActive)
                                {
                                    GameInterface.HideAllWindows();
                                    WindowInventory.OpenAnimated();                                    
                                }
                                break;
                            }
                        // WorldMapScene.LockButtons is checked and then set, so only the first
                        // press after it was last cleared acts. If currentColony matches neither
                        // town, no scene changes but the lock is still set.
                        case (byte)Constants.Buttons.CloseMap:
                            {
                                //exitTown
                                if(!WorldMapScene.LockButtons)
                                {
                                    switch (MainDatabase.currentColony)
                                    { 
                                        //Santo Domingo
                                        case (byte)Constants.Locations.SantoDomingo:
                                            {
                                                TownScene.ChangeSceneToSantoDomingoButKeepInfo();
                                                break;
                                            }
                                        //Port Royal
                                        case (byte)Constants.Locations.PortRoyal:
                                            {
                                                TownScene.ChangeSceneToPortRoyalButKeepInfo();
                                                break;
                                            }
                                    }
                                    WorldMapScene.LockButtons = true;
                                }
                                break;
                            }
                        // Setting mouseLock blocks this button until a later Hide and Show,
                        // followed by a mouse release, clears the lock in MouseReleaseWait.
                        case (byte)Constants.Buttons.MainMenu:
                            {
                                //exitInGame
                                if (!mouseLock)
                                {
                                    GameInterface.HideAllWindows();
                                    mouseLock = true;
                                    MainMenuScene.ChangeSceneToMainMenu();
                                }
                                break;
                            }
                        case (byte)Constants.Buttons.BackToLogbook:
                            {
                                //showSubjectsList
                                WindowLogbook.ShowSubjectsList();
                                break;
                            }
                        case (byte)Constants.Buttons.BackToInventory:
                            {
                                //showInventoryList
                                WindowInventory.ShowInventoryList();
                                break;
                            }
                        // Moves both ends of the logbook range by one, so the range keeps its
                        // length. For example, indexStart 3 and indexFinish 7 become 2 and 6.
                        case (byte)Constants.Buttons.LogbookBackward:
                            {
                                //Logbook up
                                WindowLogbook.indexFinish--;
                                WindowLogbook.indexStart--;
                                break;
                            }
                        // The mirror of LogbookBackward. For example, 3 and 7 become 4 and 8.
                        case (byte)Constants.Buttons.LogbookForward:
                            {
                                //Logbook down
                                WindowLogbook.indexFinish++;
                                WindowLogbook.indexStart++;
                                break;
                            }
                        case (byte)Constants.Buttons.Withdrawal:
                            {
                                //Withdrawal
                                WindowBank.Withdrawal();
                                break;
                            }
                        // The bank, store, church, tavern and shipyard buttons each call one
                        // static method on their window class. The amounts they change are handled
                        // there.
                        case (byte)Constants.Buttons.IncreaseCredit:
                            WindowBank.IncreaseCredit();
                            break;
                        case (byte)Constants.Buttons.DecreaseCredit:
                            WindowBank.DecreaseCredit();
                            break;
                        case (byte)Constants.Buttons.TakeCredit:
                            WindowBank.TakeCredit();
                            break;
                        case (byte)Constants.Buttons.ReturnCredit:
                            WindowBank.ReturnCredit();
                            break;
                        case (byte)Constants.Buttons.IncreaseDeposit:
                            WindowBank.IncreaseDeposit();
                            break;
                        case (byte)Constants.Buttons.DecreaseDeposit:
                            WindowBank.DecreaseDeposit();
                            break;
                        case (byte)Constants.Buttons.PutOnDeposit:
                            WindowBank.DepositSum();
                            break;
                        case (byte)Constants.Buttons.AskForNews:
                            //showPirateNews
                            WindowMeeting.ShowNews();
                            break;
                        case (byte)Constants.Buttons.CoconutTrade:
                            WindowStore.CoconutTradeMode();
                            break;
                        case (byte)Constants.Buttons.RumTrade:
                            WindowStore.RumTradeMode();
                            break;
                        case (byte)Constants.Buttons.FruitsTrade:
                            WindowStore.FruitsTradeMode();
                            break;
                        case (byte)Constants.Buttons.BeefTrade:
                            WindowStore.BeefTradeMode();
                            break;
                        case (byte)Constants.Buttons.TobaccoTrade:
                            WindowStore.TobaccoTradeMode();
                            break;
                        case (byte)Constants.Buttons.BricksTrade:
                            WindowStore.BricksTradeMode();
                            break;
                        case (byte)Constants.Buttons.CannonballsTrade:
                            WindowStore.CannonballsTradeMode();
                            break;
                        case (byte)Constants.Buttons.WeaponsTrade:
                            WindowStore.WeaponsTradeMode();
                            break;
                        // The player's cargo total is recalculated before WindowStore.Buy runs.
                        // Sell below does the same.
                        case (byte)Constants.Buttons.Buy:
                            {
                                //buy
                                MainDatabase.PlayerShip.CalculateCurrentCargo();
                                WindowStore.Buy();
                                break;
                            }
                        case (byte)Constants.Buttons.Sell:
                            {
                                //sell
                                MainDatabase.PlayerShip.CalculateCurrentCargo();
                                WindowStore.Sell();
                                break;
                            }
                        case (byte)Constants.Buttons.BackToStore:
                            WindowStore.GoBackToStore();
                            break;
                        case (byte)Constants.Buttons.IncreaseChurchDonation:
                            WindowChurch.IncreaseDonationSum();
                            break;
                        case (byte)Constants.Buttons.DecreaseChurchDonation:
                            WindowChurch.DecreaseDonationSum();
                            break;
                        case (byte)Constants.Buttons.ChurchDonate:
                            WindowChurch.DonateDonationSum();
                            break;
                        // Closes the booty window before switching to the world map scene.
                        case (byte)Constants.Buttons.ContinueSailingAfterBooty:
                            WindowBooty.Hide();
                            WorldMapScene.ChangeSceneToWorldMap();
                            break;
                        case (byte)Constants.Buttons.IncreaseHiring:
                            WindowTavern.IncreaseHiring();
                            break;
                        case (byte)Constants.Buttons.DecreaseHiring:
                            WindowTavern.DecreaseHiring();
                            break;
                        case (byte)Constants.Buttons.HireCrew:
                            WindowTavern.HireCrew();
                            break;
                        case (byte)Constants.Buttons.HearTavernNews:
                            WindowTavern.HearTheNews();
                            break;
                        case (byte)Constants.Buttons.RepairShip:
                            WindowShipyard.RepairShip();
                            break;
                        case (byte)Constants.Buttons.ShipyardGalleon:
                            WindowShipyard.GalleonTradeMode();
                            break;
                        case (byte)Constants.Buttons.ShipyardFleut:
                            WindowShipyard.FleutTradeMode();
                            break;
                        case (byte)Constants.Buttons.ShipyardCaravel:
                            WindowShipyard.CaravelTradeMode();
                            break;
                        case (byte)Constants.Buttons.ShipyardBarque:
                            WindowShipyard.BarqueTradeMode();
                            break;
                        case (byte)Constants.Buttons.BackToShipyard:
                            WindowShipyard.BackToShipyard();
                            break;
                        case (byte)Constants.Buttons.BuyShip:
                            WindowShipyard.BuyShip();
                            break;
                        case (byte)Constants.Buttons.Pray:
                            WindowChurch.Pray();
                            break;
                        case (byte)Constants.Buttons.QuitGame:
                            Engine.QuitGame();
                            break;
                        // MainMenuScene.LockButtons guards both StartGame and ResumeGame. Once
                        // either fires, both ignore clicks until the lock is cleared.
                        case (byte)Constants.Buttons.StartGame:
                            if (!MainMenuScene.LockButtons)
                            {
                                Engine3D.Activate();
                                MainDatabase.gameStarted = true;
                                MainMenuScene.LockButtons = true;
                            }
                            break;
                        // Picks the town scene from currentColony in the same way as CloseMap. Any
                        // other value changes no scene but still sets the lock.
                        case (byte)Constants.Buttons.ResumeGame:
                            if (!MainMenuScene.LockButtons)
                            {
                                switch (MainDatabase.currentColony)
                                {
                                    //Santo Domingo
                                    case (byte)Constants.Locations.SantoDomingo:
                                        {
                                            TownScene.ChangeSceneToSantoDomingoButKeepInfo();
                                            break;
                                        }
                                    //Port Royal
                                    case (byte)Constants.Locations.PortRoyal:
                                        {
                                            TownScene.ChangeSceneToPortRoyalButKeepInfo();
                                            break;
                                        }
                                }
                                MainMenuScene.LockButtons = true;
                            }
                            break;
                        // Creating a LogbookSubject also increments
                        // MainDatabase.Logbook.logQuantity for its order and subscribes its own
                        // click handler. The Spain and England missions differ only in the entry
                        // text, and both set destroyFrenchShip.
                        case (byte)Constants.Buttons.AcquireMissionSpain:
                            //sink a french ship for the governor of Santo Domingo
                            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Santo Domingo\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
                            GameInterface.AlertNewEntry();
                            WindowGovernor.Acquired();
                            MainDatabase.Quests.destroyFrenchShip = true;
                            break;
                        case (byte)Constants.Buttons.AcquireMissionEngland:
                            //sink a french ship for the governor of Port Royal
                            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Port Royal\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
                            GameInterface.AlertNewEntry();
                            WindowGovernor.Acquired();
                            MainDatabase.Quests.destroyFrenchShip = true;
                            break;
                        // The 1000 is subtracted with no condition in this case. For example, a
                        // balance of 2500 becomes 1500, and UpdateBalance then refreshes the shown
                        // amount. The England case below does the same with its own quest flag and
                        // texts.
                        case (byte)Constants.Buttons.IssueLetterOfMarqueSpain:
                            //obtain a letter of marque spanish         
                            WindowGovernor.HasLetter();
                            MainDatabase.currentBalance -= 1000;
                            MoneyStatus.UpdateBalance();
                            MainDatabase.Quests.spanishLetterOfMarque = true;

                            GameInterface.AlertNewItem();
                            MainDatabase.Items.AddToBase("Document", "A Spanish letter of marque. Allows you\r\n to work for the governor and to\r\n sink enemy ships.", "Sprites/interface/items/document", "Sprites/interface/items/documentOverlay");
                            MainDatabase.News.AddToBase("Heard that you became\r\na Spanish privateer.");
                            break;
                        case (byte)Constants.Buttons.IssueLetterOfMarqueEngland:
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

                // Clearing the shared flag on release lets the next press reach any button. While
                // the button is held, the flag stays set, so no other button fires for the same
                // press.
                if (Mouse.GetState().LeftButton == ButtonState.Released)
                {
                    Button.onClickStatic = false;
                }
            }
            else
            {
                // Shows the hover image only when one was supplied. The "null" marker falls back
                // to the idle image.
                if (buttonImage.MouseOver() && !overlayLoc.Equals("null")) buttonImage.AssetName = overlayLoc;
                else buttonImage.AssetName = idleLoc;

                // Clearing onClick here re-arms this button for its next press.
                onClick = false;

                // This release check also runs for buttons that are not clicked. The shared flag
                // therefore clears even when the cursor is over no button.
                if (Mouse.GetState().LeftButton == ButtonState.Released)
                {
                    Button.onClickStatic = false;
                }
            }
        }

        /// <summary>
        /// Does nothing when the button is already visible. mouseLock stops a press that is still
        /// held from the click that revealed this button from firing it.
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
        /// Lifts the lock on the first update with the left button up, then unsubscribes itself so
        /// it runs only once per Show.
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
        /// Resets the sprite to the idle image so the button reappears unpressed. onClick is left
        /// as it is until ClickHandler next runs.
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

        /// <summary>
        /// The hover image path, or the literal "null" when the button has none.
        /// </summary>
        protected string overlayLoc;

        protected string activeLoc;
        protected string idleLoc;
        protected byte functionNum;

        /// <summary>
        /// Must match whether ClickHandler is subscribed, because Show, Hide, RegisterEvents and
        /// KillEvents all branch on it.
        /// </summary>
        protected bool visible;
        private bool onClick;
        protected Sprite buttonImage;
        /// <summary>
        /// True from Show until the first update with the left button released. It also stays true
        /// after a MainMenu click.
        /// </summary>
        private bool mouseLock;

        /// <summary>
        /// Static, so it is shared by every button whose handler checks it. LogbookSubject's
        /// handler ignores it.
        /// </summary>
        public static bool onClickStatic = false;
    }
}
