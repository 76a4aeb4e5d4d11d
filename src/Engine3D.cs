/*
 * Builds and runs a fixed 3D harbour scene. The static constructor sets up the camera, a row of
 * walls, a 15 by 15 ground grid, a sea plane, buildings and models, then hooks Update onto
 * Engine.GameUpdated. Activate starts a fade, and once FadeScene.Faded is set, WaitForStart hides
 * the menu and interface and hooks MoveCamera, which pushes the camera along Z and then shows the
 * enter prompt. Update rebuilds the camera matrices each tick and makes the sea and ship bob.
 * Pressing Enter changes the scene and hooks WaitForClose, which restores the interface and
 * unhooks every handler once the fade reports done.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    static class Engine3D
    {
        /// <summary>
        /// Sprite - press enter button (text button).
        /// </summary>
        private static Sprite pressEnter;

        private static Effect effect;

        /// <summary>
        /// rot is the camera yaw in radians applied in SetUp3DCamera; viewAngle, nearClip and
        /// farClip feed the perspective projection.
        /// </summary>
        private static float viewAngle, nearClip, farClip, rot, camX, camY, camZ;

        /// <summary>
        /// Rebuilt on each Update by SetUp3DCamera; the properties let other drawing code read the
        /// current camera.
        /// </summary>
        private static Matrix viewMatrix, projectionMatrix;

        /// <summary>
        /// Each Clip3D registers its own Draw on Engine.Draw3D when built; ship is the only one
        /// changed afterwards, by Update.
        /// </summary>
        private static Clip3D citizen, ship, lmp0, lmp1, lmp2;

        /// <summary>
        /// Terrain elements - vertices 3D.
        /// </summary>
        private static List<Ground> terrain;
        /// <summary>
        /// Wall - vertices 3D.
        /// </summary>
        private static List<Wall> wall;

        private static Sea sea;
        /// <summary>
        /// Int. Used to store the sea status.
        /// </summary>
        private static int waterStatus;

        static private Building b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14, b15, b16, b17, b18, b19, b20, b21;

        /// <summary>
        /// Becomes true after the first Enter press, so holding the key does not change scene again
        /// or hook WaitForClose twice.
        /// </summary>
        static private bool keyLock;

        /// <summary>
        /// Used to set or get a value for 'effects' file in project content.
        /// </summary>
        public static Effect Effect3D
        {
            get { return effect; }
            set { effect = value; }
        }
        /// <summary>
        /// Used to set or get the projection matrix of the camera.
        /// </summary>
        public static Matrix ProjectionMatrix
        {
            get { return projectionMatrix; }
            set { projectionMatrix = value; }
        }
        /// <summary>
        /// Used to set or get the view matrix of the camera.
        /// </summary>
        public static Matrix ViewMatrix
        {
            get { return viewMatrix; }
            set { viewMatrix = value; }
        }

        static Engine3D()
        {
            // With rot = π − 0.5 ≈ 2.64, the forward vector (0,0,10) turns to about (4.8, 0,
            // −8.8), so the camera looks mostly toward −Z.
            rot = (float)Math.PI - 0.5f;
            farClip = 2000;
            nearClip = 1;
            // π/4 gives a 45-degree vertical field of view.
            viewAngle = (float)Math.PI / 4;

            // Hidden until MoveCamera reaches its end point.
            pressEnter = new Sprite(100, 100 * 6, "Textures/" + "enter", Constants.Layers.Layer8);
            pressEnter.Hide();

            terrain = new List<Ground>();
            wall = new List<Wall>();

            camX = 5.0f; //Default = 5.0f.
            camY = 0.0f; //Default = 0.0f.
            camZ = 140.0f; //140f.

            // Loaded first because the walls, sea and buildings below all take this effect.
            effect = Constants.ContentConsts.theContentManager.Load<Effect>("effects");
            // Must run before the Clip3D constructors, which receive copies of the view and
            // projection matrices.
            SetUp3DCamera();

            waterStatus = (int)Constants.Water3DStatus.Up;
            keyLock = false;

            for (int i = 0; i < 15; i++)
            {
                // Fifteen segments, 20 units apart in the first coordinate, from 0 to 280.
                wall.Add(new Wall(20 * i, 130, -30, 0, 15, 1, effect));
            }

            sea = new Sea(130, 230, 15, 30, -4.0f, effect);

            lmp0 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 100, -10, 250);
            lmp1 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 190, -10, 250);
            lmp2 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 30, -10, 250);

            citizen = new Clip3D("citizen", viewMatrix, projectionMatrix, 0.06f, 50, -10, 250);
            ship = new Clip3D("jy", viewMatrix, projectionMatrix, 0.01f, 150, -30, 330);
            b2 = new Building(270, 140, 1, 6, 4, effect, "BuildingsTextures/" + "fr2", "BuildingsTextures/" + "si2");
            b3 = new Building(80, 0, 2, 1, 2, effect, "BuildingsTextures/" + "si3", "BuildingsTextures/" + "fr3");
            b4 = new Building(150, 0, 3, 2, 3, effect, "BuildingsTextures/" + "si4", "BuildingsTextures/" + "fr4");
            b21 = new Building(200, 130, 0, 5, 1, effect, "BuildingsTextures/" + "si12", "BuildingsTextures/" + "fr12");

            b16 = new Building(80, -50, 3, 2, 3, effect, "BuildingsTextures/" + "si4", "BuildingsTextures/" + "fr4");
            b1 = new Building(0, 0, 3, 2, 3, effect, "BuildingsTextures/" + "si1", "BuildingsTextures/" + "fr1");
            b5 = new Building(220, 6, 2, 1, 4, effect, "BuildingsTextures/" + "si5", "BuildingsTextures/" + "fr5");
            b17 = new Building(10, -50, 2, 1, 4, effect, "BuildingsTextures/" + "si5", "BuildingsTextures/" + "fr5");
            b6 = new Building(150, 220, 2, 1, 1, effect, "BuildingsTextures/" + "si7", "BuildingsTextures/" + "fr7");

            b7 = new Building(260, 110, 1, 1, 4, effect, "BuildingsTextures/" + "fr8", "BuildingsTextures/" + "fr8");
            b18 = new Building(200, -50, 1, 1, 4, effect, "BuildingsTextures/" + "fr8", "BuildingsTextures/" + "fr8");
            b20 = new Building(-50, 200, 1, 1, 3, effect, "BuildingsTextures/" + "fr9", "BuildingsTextures/" + "fr9");
            b8 = new Building(60, 100, 1, 0, 1, effect, "BuildingsTextures/" + "si10", "BuildingsTextures/" + "fr10");

            b9 = new Building(-20, 40, 0, 5, 3, effect, "BuildingsTextures/" + "si11", "BuildingsTextures/" + "fr11");
            b10 = new Building(-18, 110, 0, 5, 2, effect, "BuildingsTextures/" + "si12", "BuildingsTextures/" + "fr12");
            b11 = new Building(-17, 180, 0, 5, 2, effect, "BuildingsTextures/" + "si13", "BuildingsTextures/" + "fr13");
            b12 = new Building(-20, 230, 0, 5, 2, effect, "BuildingsTextures/" + "si14", "BuildingsTextures/" + "fr14");
            b13 = new Building(260, 35, 0, 6, 2, effect, "BuildingsTextures/" + "si15", "BuildingsTextures/" + "fr15");
            b14 = new Building(150, 150, 0, 0, 2, effect, "BuildingsTextures/" + "si16", "BuildingsTextures/" + "fr16");
            b15 = new Building(275, 220, 1, 6, 3, effect, "BuildingsTextures/" + "fr17", "BuildingsTextures/" + "si17");
            b19 = new Building(-50, 120, 1, 1, 3, effect, "BuildingsTextures/" + "si18", "BuildingsTextures/" + "fr18");
            //terrain

            for (int i = 0; i < 15; ++i)
            {
                for (int j = 0; j < 15; ++j)
                {
                    // 225 tiles: j steps the first coordinate and i the second, each by 20, so
                    // both span 0 to 280.
                    terrain.Add(new Ground(20 * j, 20 * i, effect));
                }
            }

            // Hooked last, so Update never runs before every object above exists.
            RegisterEvents();
        }
        /// <summary>
        /// Uses to register delegates for the events. 
        /// </summary>
        private static void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }
        /// <summary>
        /// Uses to apply method uses all games' tiks.
        /// </summary>
        private static void Update()
        {
            // The key is read from the live keyboard state each tick; keyLock limits this branch
            // to one run.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) && !keyLock)
            {
                TownScene.ChangeSceneToSantoDomingo();
                keyLock = true;
                Engine.GameUpdated += WaitForClose;
            }

            // Recomputed every tick so camZ changes made by MoveCamera reach the matrices.
            SetUp3DCamera();

            // The ship drifts 0.01 toward −X per tick while the scene runs.
            ship.X -= 0.01f;

            // LengthY climbs 0.001 per tick from −4 and flips to Down once above −3, about 1000
            // ticks; the ship rises 0.01 per tick alongside. On the tick of a flip both branches
            // run, so that tick nets zero.
            if (waterStatus == (int)Constants.Water3DStatus.Up)
            {
                sea.LengthY += 0.001f;
                ship.Y += 0.01f;
                if (sea.LengthY > -3) waterStatus = (int)Constants.Water3DStatus.Down;
            }
            if (waterStatus == (int)Constants.Water3DStatus.Down)
            {
                sea.LengthY -= 0.001f;
                ship.Y -= 0.01f;
                if (sea.LengthY < -4) waterStatus = (int)Constants.Water3DStatus.Up;
            }
        }
        /// <summary>
        /// Uses to wait for closing the window.
        /// </summary>
        private static void WaitForClose()
        {
            // Polled each tick; nothing is restored until the fade finishes.
            if (FadeScene.Faded)
            {
                pressEnter.Hide();
                GameInterface.Show();
                MainDatabase.is3DSceneActive = false;
                // Unhooking Update stops the camera and bobbing; removing MoveCamera covers
                // leaving before the camera reached 400, and removing an absent handler does
                // nothing.
                Engine.GameUpdated -= Update;
                Engine.GameUpdated -= WaitForClose;
                Engine.GameUpdated -= MoveCamera;
            }
        }
        /// <summary>
        /// Calls to start the 3D scene.
        /// </summary>
        public static void Activate()
        {
            FadeScene.Fade();
            // WaitForStart polls each tick until the fade is complete.
            Engine.GameUpdated += WaitForStart;
        }

        private static void WaitForStart()
        {
            if (FadeScene.Faded)
            {
                MainMenuScene.Hide();
                GameInterface.Hide();
                MainDatabase.is3DSceneActive = true;
                Engine.GameUpdated -= WaitForStart;
                // The camera only starts moving once the screen is faded.
                Engine.GameUpdated += MoveCamera;
            }
        }
        private static void MoveCamera()
        {
            // From 140, reaching 400 takes (400 − 140) / 0.3 ≈ 867 ticks.
            camZ += 0.3f;
            if (camZ >= 400.0f)
            {
                // The handler removes itself, so the prompt is shown once per run.
                Engine.GameUpdated -= MoveCamera;
                pressEnter.Show();
            }
        }
        private static void SetUp3DCamera()
        {
            Vector3 cameraPos = new Vector3(camX, camY, camZ);
            Matrix cameraRotate = Matrix.CreateRotationY(rot);
            // The unrotated forward direction; rotating it by rot and adding it to the position
            // gives the look-at target 10 units ahead.
            Vector3 cameraOriginalTarget = new Vector3(0, 0, 10);
            Vector3 cameraRotatedTarget = Vector3.Transform(cameraOriginalTarget, cameraRotate);
            Vector3 cameraFinalTarget = cameraPos + cameraRotatedTarget;
            // Y is up, so the camera yaws about the vertical axis only.
            viewMatrix = Matrix.CreateLookAt(cameraPos, cameraFinalTarget, new Vector3(0.0f, 1.0f, 0.0f));

            // The aspect ratio is read from the device viewport on each call, so a viewport change
            // is picked up on the next tick.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                        viewAngle, Constants.ContentConsts.device.Viewport.AspectRatio, nearClip, farClip);
        }
    }
}
