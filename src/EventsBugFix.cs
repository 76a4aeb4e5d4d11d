/*
 * Attaches one empty static handler to each of the eight Engine draw and update events, so that
 * after Activate each of those events has at least one subscriber. The handlers accept the
 * SpriteBatch, or no argument, that each delegate type requires and do nothing with it.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class EventsBugFix
    {
        /// <summary>
        /// Calling this again adds another copy of every handler, as nothing checks for an earlier
        /// subscription; the copies do no work but are still invoked on every event.
        /// </summary>
        public static void Activate()
        {
            Engine.Draw2D += new Engine.DelegateDraw2D(Engine_Draw2D);
            Engine.Draw2DImmediateSorting += new Engine.DelegateDraw2D(Engine_Draw2DImmediateSorting);
            Engine.Draw2DImmediateSortingCamera += new Engine.DelegateDraw2D(Engine_Draw2DImmediateSortingCamera);
            Engine.Draw2DImmediateSortingExtra += new Engine.DelegateDraw2D(Engine_Draw2DImmediateSortingExtra);
            Engine.Draw3D += new Engine.DelegateDraw3D(Engine_Draw3D);
            Engine.DrawCamera2D += new Engine.DelegateDrawCamera2D(Engine_DrawCamera2D);
            Engine.DrawCameraAdditiveBlending2D += new Engine.DelegateDrawCameraAdditiveBlending2D(Engine_DrawCameraAdditiveBlending2D);
            Engine.GameUpdated += new Engine.DelegateGameUpdated(Engine_GameUpdated);
        }

        static void Engine_GameUpdated()
        {
            //nothing
        }

        static void Engine_DrawCameraAdditiveBlending2D(SpriteBatch cameraSpriteBatch2D)
        {
            //nothing
        }

        static void Engine_DrawCamera2D(SpriteBatch cameraSpriteBatch2D)
        {
            //nothing
        }

        static void Engine_Draw2DImmediateSortingExtra(SpriteBatch spriteBatch)
        {
            //nothing
        }

        static void Engine_Draw2DImmediateSortingCamera(SpriteBatch spriteBatch)
        {
            //nothing
        }

        static void Engine_Draw2DImmediateSorting(SpriteBatch spriteBatch)
        {
            //nothing
        }

        static void Engine_Draw2D(SpriteBatch spriteBatch)
        {
            //nothing
        }

        static void Engine_Draw3D()
        {
            //nothing 
        }
    }
}
