
/*
 * Switches the game into its battle view and later hides that view's sea again.
 * ChangeSceneToBattle marks the interface placement as in battle, starts a fade and hooks
 * BattleFadeWait onto the engine's per-update event. Once the fade reports done, BattleFadeWait
 * hides the world map and meeting window, shows the clouds, stats, both ships and the twenty water
 * tiles, and then unhooks itself. The tiles are built once in the static constructor, and after
 * that they are only shown and hidden.
 */
namespace OpenSea
{
    /// <summary>
    /// Draws the battle sea as a grid of 1000-unit water tiles from -2000 to 1000 in X and from
    /// -2000 to 2000 in Y. The grid covers the area the 2D camera can move across.
    /// </summary>
    class BattleScene
    {
        /// <summary>
        /// Runs once, before the first use of any BattleScene member, so the tiles exist before
        /// BattleFadeWait or Hide touches them. The calls are not in grid order. Each X of -2000,
        /// -1000, 0 and 1000 appears exactly once with each Y from -2000 to 2000. When adding or
        /// moving a tile, check all twenty pairs so that no cell is doubled or left empty.
        /// </summary>
        static BattleScene()
        {
            // Every tile uses the same texture path and the Camera2D draw mode, so the tiles
            // differ only in position.
            waterTerrain = new WaterSprite(0, 0, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain1 = new WaterSprite(-1000, 0, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain2 = new WaterSprite(-1000, 1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain3 = new WaterSprite(0, 1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain4 = new WaterSprite(0, -1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain5 = new WaterSprite(-1000, -1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain6 = new WaterSprite(-2000, 1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain7 = new WaterSprite(-2000, -1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain8 = new WaterSprite(-2000, -2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain9 = new WaterSprite(-1000, -2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain10 = new WaterSprite(0, -2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain11 = new WaterSprite(-2000, 0, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain12 = new WaterSprite(1000, -1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain13 = new WaterSprite(1000, 0, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain14 = new WaterSprite(1000, 1000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain15 = new WaterSprite(1000, 2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain16 = new WaterSprite(0, 2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain17 = new WaterSprite(-1000, 2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain18 = new WaterSprite(-2000, 2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
            waterTerrain19 = new WaterSprite(1000, -2000, "Textures/waterTexture", (byte)Constants.WaterSpriteDraws.Camera2D);
        }

        /// <summary>
        /// Does not swap the scene at once. The placement flag and the fade start now, and the
        /// visible switch waits for BattleFadeWait. The StartBattle button calls this.
        /// </summary>
        public static void ChangeSceneToBattle()
        {            
            MainDatabase.InterfaceStatus.placement = (byte)Constants.Placements.DuringBattle;
            FadeScene.Fade();
            // From this point BattleFadeWait runs on every engine update until it removes itself.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(BattleFadeWait);
        }

        /// <summary>
        /// Polled once per engine update. It does nothing until FadeScene.Faded becomes true, so
        /// every show and hide below happens in the first update after the fade completes.
        /// </summary>
        private static void BattleFadeWait()
        {
            if (FadeScene.Faded)
            {
                Camera2D.Activate();
                WindowMeeting.Hide();
                GameInterface.ChangeToBattleMode();
                // CloudsEngine.Show rerolls the cloud positions, so each battle starts with a new
                // cloud layout.
                CloudsEngine.Show();
                WorldMapScene.Hide();
                GameInterface.Stat.Show();
                PlayerShip.Show();
                EnemyShip.Show();
                BattleScene.waterTerrain.Show();
                BattleScene.waterTerrain1.Show();
                BattleScene.waterTerrain2.Show();
                BattleScene.waterTerrain3.Show();
                BattleScene.waterTerrain4.Show();
                BattleScene.waterTerrain5.Show();
                BattleScene.waterTerrain6.Show();
                BattleScene.waterTerrain7.Show();
                BattleScene.waterTerrain8.Show();
                BattleScene.waterTerrain9.Show();
                BattleScene.waterTerrain10.Show();
                BattleScene.waterTerrain11.Show();
                BattleScene.waterTerrain12.Show();
                BattleScene.waterTerrain13.Show();
                BattleScene.waterTerrain14.Show();
                BattleScene.waterTerrain15.Show();
                BattleScene.waterTerrain16.Show();
                BattleScene.waterTerrain17.Show();
                BattleScene.waterTerrain18.Show();
                BattleScene.waterTerrain19.Show();
                // Delegate removal matches on target and method, so a new delegate for this static
                // method drops one matching subscription and polling stops.
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(BattleFadeWait);
            }
        }

        /// <summary>
        /// Hides only the twenty sea tiles and the clouds. The ships, camera, stats and battle
        /// interface that BattleFadeWait showed are not touched here.
        /// </summary>
        public static void Hide()
        {
            BattleScene.waterTerrain.Hide();
            BattleScene.waterTerrain1.Hide();
            BattleScene.waterTerrain2.Hide();
            BattleScene.waterTerrain3.Hide();
            BattleScene.waterTerrain4.Hide();
            BattleScene.waterTerrain5.Hide();
            BattleScene.waterTerrain6.Hide();
            BattleScene.waterTerrain7.Hide();
            BattleScene.waterTerrain8.Hide();
            BattleScene.waterTerrain9.Hide();
            BattleScene.waterTerrain10.Hide();
            BattleScene.waterTerrain11.Hide();
            BattleScene.waterTerrain12.Hide();
            BattleScene.waterTerrain13.Hide();
            BattleScene.waterTerrain14.Hide();
            BattleScene.waterTerrain15.Hide();
            BattleScene.waterTerrain16.Hide();
            BattleScene.waterTerrain17.Hide();
            BattleScene.waterTerrain18.Hide();
            BattleScene.waterTerrain19.Hide();
            CloudsEngine.Hide();
        }

        #region FieldsAndProperties
        /// <summary>
        /// Twenty separately named tiles. Each one must appear in the static constructor,
        /// BattleFadeWait and Hide, or that tile will not be created, shown or hidden.
        /// </summary>
        private static WaterSprite waterTerrain, waterTerrain1, waterTerrain2, waterTerrain3, waterTerrain4,
            waterTerrain5, waterTerrain6, waterTerrain7, waterTerrain8, waterTerrain9, waterTerrain10, waterTerrain11,
            waterTerrain12, waterTerrain13, waterTerrain14, waterTerrain15, waterTerrain16, waterTerrain17, waterTerrain18,
            waterTerrain19;
       #endregion
    }
}
