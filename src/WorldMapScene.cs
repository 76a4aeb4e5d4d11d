/*
 * Runs the world map as static state: a background, a mark for each of the two ports and a route
 * sprite for each direction. ChangeSceneToWorldMap subscribes the per-update click and mark logic
 * and starts a fade; once FadeScene.Faded is true, WorldMapFadeWait shows the map. Clicking the
 * mark of a port other than the current colony freezes further clicks, records the route and
 * subscribes that route's stepper, which on each interval advances the route image and the day
 * until it hands over to the destination's town scene. A random meeting can pause a voyage part
 * way, and routeCount keeps its progress so that WorldMapFadeWait can resume it.
 */
using Microsoft.Xna.Framework;

namespace OpenSea
{
    static class WorldMapScene
    {
        static Sprite sceneBg;

        static Sprite markPortRoyal;
        static Sprite markSantoDomingo;
        static Sprite PortRoyalToSantoDomingoRoute;
        static Sprite SantoDomingoToPortRoyalRoute;
        /// <summary>
        /// Index of the next route frame; zero means no voyage is under way, and any other value
        /// tells WorldMapFadeWait to resume one.
        /// </summary>
        static byte routeCount;

        /// <summary>
        /// Shared by both steppers and zeroed after each step, so time past the interval is
        /// dropped; a step that fires at 840 restarts from 0, not 7.
        /// </summary>
        static float timer;
        /// <summary>
        /// One route step per 833 time units; without a meeting a voyage takes nine steps, eight
        /// that advance the route and a ninth that arrives, about 7500 in all.
        /// </summary>
        static readonly float interval;

        static bool freezeWorldMap;
        static bool lockButtons;
        public static bool LockButtons
        {
            get { return lockButtons; }
            set { lockButtons = value; }
        }

        static WorldMapScene()
        {
            // Starts with no asset; ChangeContentToDefault and ChangeContentToVoid set the
            // background texture by name.
            sceneBg = new Sprite(Constants.Layers.Layer1);

            //marks
            markPortRoyal = new Sprite(400, 492, "Sprites/interface/windows/components/mark", Constants.Layers.Layer3);
            markPortRoyal.Hide();
            markSantoDomingo = new Sprite(511, 470, "Sprites/interface/windows/components/mark", Constants.Layers.Layer3);
            markSantoDomingo.Hide();

            //routes
            PortRoyalToSantoDomingoRoute = new Sprite(Constants.Layers.Layer2);
            // Both route sprites share one position, and the steppers set their textures one frame
            // per step.
            PortRoyalToSantoDomingoRoute.X = 408;
            PortRoyalToSantoDomingoRoute.Y = 500;
            SantoDomingoToPortRoyalRoute = new Sprite(Constants.Layers.Layer2);
            SantoDomingoToPortRoyalRoute.X = 408;
            SantoDomingoToPortRoyalRoute.Y = 500;

            routeCount = 0;
            timer = 0f;
            interval = 833f;

            lockButtons = false;

            freezeWorldMap = false;
        }

        static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(GameUpdated);
        }
        static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(GameUpdated);
        }

        static void GameUpdated()
        {
            // Clicks are handled before the marks are refreshed, so a click that changes
            // currentColony updates the marks in the same update.
            MarkClick();
            ChangeMarks();
        }

        static void MarkClick()
        {
            // A voyage starts only toward a port that is not the current colony and only while
            // freezeWorldMap is false; setting it here also stops the second check below from
            // starting another voyage in the same update.
            if (markPortRoyal.OnClick() && MainDatabase.currentColony != (byte)Constants.Locations.PortRoyal && !freezeWorldMap)
            {
                freezeWorldMap = true;
                MainDatabase.currentColony = 255;
                SantoDomingoToPortRoyalRoute.Show();
                MainDatabase.Route.route = (byte)Constants.Routes.SantoDomingoToPortRoyal;
                Engine.GameUpdated += new Engine.DelegateGameUpdated(FromSantoDomingoToPortRoyal);
            }
            if (markSantoDomingo.OnClick() && MainDatabase.currentColony != (byte)Constants.Locations.SantoDomingo && !freezeWorldMap)
            {
                freezeWorldMap = true;
                MainDatabase.currentColony = 255;
                PortRoyalToSantoDomingoRoute.Show();
                MainDatabase.Route.route = (byte)Constants.Routes.PortRoyalToSantoDomingo;
                Engine.GameUpdated += new Engine.DelegateGameUpdated(FromPortRoyalToSantoDomingo);
            }
        }

        /// <summary>
        /// Runs on every update and reassigns both mark textures each time, so the active mark
        /// always follows currentColony.
        /// </summary>
        static void ChangeMarks()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.PortRoyal:
                    {
                        markPortRoyal.AssetName = "Sprites/interface/windows/components/activeMark";
                        markSantoDomingo.AssetName = "Sprites/interface/windows/components/mark";
                    }
                    break;
                case (byte)Constants.Locations.SantoDomingo:
                    {
                        markSantoDomingo.AssetName = "Sprites/interface/windows/components/activeMark";
                        markPortRoyal.AssetName = "Sprites/interface/windows/components/mark";
                    }
                    break;
                default:
                    {
                        markSantoDomingo.AssetName = "Sprites/interface/windows/components/mark";
                        markPortRoyal.AssetName = "Sprites/interface/windows/components/mark";
                    }
                    break;
            }
        }

        public static void ChangeSceneToWorldMap()
        {
            // Registered before the fade, but hidden marks fail OnClick because MouseOver requires
            // a visible sprite, so clicks do nothing until ChangeContentToDefault shows the marks.
            RegisterEvents();
            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.OnMap;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(WorldMapFadeWait);
        }

        /// <summary>
        /// Polled on each update until the fade completes, then removes itself.
        /// </summary>
        static void WorldMapFadeWait()
        {
            if (FadeScene.Faded)
            {
                BattleScene.Hide();
                TownScene.Hide();
                GameInterface.ChangeToSeaMapMode();
                ChangeContentToDefault();
                sceneBg.Show();
                // Cleared so the map accepts clicks; the check below sets it again when a voyage
                // is pending.
                freezeWorldMap = false;
                lockButtons = false;
                // A voyage left at a meeting is resumed here, and the marks stay frozen until it
                // arrives.
                if (routeCount > 0)
                {
                    freezeWorldMap = true;
                    ContinueSailingRoute();
                }
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(WorldMapFadeWait);
            }
        }

        public static void ChangeContentToDefault()
        {
            sceneBg.AssetName = "Sprites/scenes/worldMap";
            markPortRoyal.Show();
            markSantoDomingo.Show();
            switch (MainDatabase.Route.route)
            {
                case (byte)Constants.Routes.SantoDomingoToPortRoyal:
                    {
                        SantoDomingoToPortRoyalRoute.Show();
                    } break;
                case (byte)Constants.Routes.PortRoyalToSantoDomingo:
                    {
                        PortRoyalToSantoDomingoRoute.Show();
                    } break;
            }
        }
        /// <summary>
        /// Used when a meeting interrupts a voyage: swaps in another background and hides the marks
        /// and both routes until the map is shown again.
        /// </summary>
        static void ChangeContentToVoid()
        {
            sceneBg.AssetName = "Textures/mapPassive";
            markPortRoyal.Hide();
            markSantoDomingo.Hide();
            SantoDomingoToPortRoyalRoute.Hide();
            PortRoyalToSantoDomingoRoute.Hide();
        }

        /// <summary>
        /// Re-subscribes the stepper for the stored route without touching routeCount or timer, so
        /// the voyage continues from the frame it had reached.
        /// </summary>
        public static void ContinueSailingRoute()
        {
            switch (MainDatabase.Route.route)
            {
                case (byte)Constants.Routes.SantoDomingoToPortRoyal:
                    {
                        SantoDomingoToPortRoyalRoute.Show();
                        Engine.GameUpdated += new Engine.DelegateGameUpdated(FromSantoDomingoToPortRoyal);
                    } break;
                case (byte)Constants.Routes.PortRoyalToSantoDomingo:
                    {
                        PortRoyalToSantoDomingoRoute.Show();
                        Engine.GameUpdated += new Engine.DelegateGameUpdated(FromPortRoyalToSantoDomingo);
                    } break;
            }
        }

        static void FromSantoDomingoToPortRoyal()
        {
            timer += Constants.ContentConsts.gameTimeMilleseconds;
            if (timer > interval)
            {
                // Respect drops once per step, including the step that arrives.
                MainDatabase.DecreasePlayerRespect();
                //meeting
                if (CollectionOfMethods.RandomNumber(1, 4) == 1 && routeCount <= 6 && routeCount > 1)
                {
                    // A meeting can only start when routeCount is 2 to 6 at the start of the step.
                    // The stepper is removed and the map emptied, but the route block below still
                    // runs in this step, so the meeting step still advances the frame and the day.
                    WindowMeeting.Show();
                    Engine.GameUpdated -= new Engine.DelegateGameUpdated(FromSantoDomingoToPortRoyal);
                    ChangeContentToVoid();
                }

                //route
                if (routeCount <= 7)
                {
                    GameInterface.DisableCloseMapButton();
                    // Frames 0 to 7 load in turn, and each step adds a day and refreshes the news
                    // and the date display, so a full voyage adds eight days.
                    SantoDomingoToPortRoyalRoute.AssetName = "Sprites/scenes/map/routes/SantoDomingoToPortRoyal/sd2pr" + routeCount;
                    routeCount++;
                    MainDatabase.currentDay++;

                    MainDatabase.News.UpdateNews();
                    DateStatus.UpdateDate();
                }
                else
                {
                    // On arrival the route is hidden and reset to frame 0 so the next voyage
                    // starts from its first image, and the stepper removes itself before the town
                    // scene takes over.
                    GameInterface.EnableCloseMapButton();
                    SantoDomingoToPortRoyalRoute.Hide();
                    routeCount = 0;
                    SantoDomingoToPortRoyalRoute.AssetName = "Sprites/scenes/map/routes/SantoDomingoToPortRoyal/sd2pr" + routeCount;
                    Engine.GameUpdated -= new Engine.DelegateGameUpdated(FromSantoDomingoToPortRoyal);
                    TownScene.ChangeSceneToPortRoyal();
                }
                timer = 0f;
            }
        }
        /// <summary>
        /// Mirrors FromSantoDomingoToPortRoyal for the other direction and ends in the Santo
        /// Domingo town scene.
        /// </summary>
        static void FromPortRoyalToSantoDomingo()
        {
            timer += Constants.ContentConsts.gameTimeMilleseconds;
            if (timer > interval)
            {
                MainDatabase.DecreasePlayerRespect();
                //meeting
                if (CollectionOfMethods.RandomNumber(1, 4) == 1 && routeCount <= 6 && routeCount > 1)
                {
                    WindowMeeting.Show();
                    Engine.GameUpdated -= new Engine.DelegateGameUpdated(FromPortRoyalToSantoDomingo);
                    ChangeContentToVoid();
                }

                //route
                if (routeCount <= 7)
                {
                    GameInterface.DisableCloseMapButton();
                    PortRoyalToSantoDomingoRoute.AssetName = "Sprites/scenes/map/routes/PortRoyalToSantoDomingo/pr2sd" + routeCount;
                    routeCount++;
                    MainDatabase.currentDay++;

                    MainDatabase.News.UpdateNews();
                    DateStatus.UpdateDate();
                }
                else
                {
                    GameInterface.EnableCloseMapButton();
                    PortRoyalToSantoDomingoRoute.Hide();
                    routeCount = 0;
                    PortRoyalToSantoDomingoRoute.AssetName = "Sprites/scenes/map/routes/PortRoyalToSantoDomingo/pr2sd" + routeCount;
                    Engine.GameUpdated -= new Engine.DelegateGameUpdated(FromPortRoyalToSantoDomingo);
                    TownScene.ChangeSceneToSantoDomingo();
                }
                timer = 0f;
            }
        }

        /// <summary>
        /// KillEvents removes only the click and mark handler; a route stepper or fade wait
        /// subscribed to Engine.GameUpdated is not removed here.
        /// </summary>
        public static void Hide()
        {
            markPortRoyal.Hide();
            markSantoDomingo.Hide();
            PortRoyalToSantoDomingoRoute.Hide();
            SantoDomingoToPortRoyalRoute.Hide();
            sceneBg.Hide();
            KillEvents();
        }
    }
}
