
/*
 * Places the battle clouds at random positions, redrawing them until no pair collides, and shows
 * or hides them as a group. Randomize fills the cloud array, turns each cloud texture into a color
 * grid, and builds a transform that centres the texture on the sprite position. It then tests each
 * pair with CollectionOfMethods.TexturesCollide, and on a hit it hides the clouds and starts over.
 */
namespace OpenSea
{
    static class CloudsEngine
    {
        static CloudsEngine()
        {
            clouds = new Cloud[Constants.GameObjects.maxCloudsCount];
            mat = new Microsoft.Xna.Framework.Matrix[Constants.GameObjects.maxCloudsCount];
            colors = new Microsoft.Xna.Framework.Graphics.Color[Constants.GameObjects.maxCloudsCount][,];
        }

        /// <summary>
        /// Retries by recursion with no limit. Each rejected layout adds one stack frame until a
        /// layout with no colliding pair is drawn.
        /// </summary>
        public static void Randomize()
        {
            bool needToRandomize = false;
            FillClouds();
            
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = CollectionOfMethods.TextureTo2DArray(clouds[i].CloudSprite.SpriteTexture);                
            }
            for (int i = 0; i < mat.Length; i++)
            {
                // Example: a 200 by 100 texture at (300, 150) is shifted by (-100, -50) and then
                // by (300, 150), so its pixel grid spans (200, 100) to (500, 250).
                mat[i] =
                        Microsoft.Xna.Framework.Matrix.CreateTranslation(
                            -clouds[i].CloudSprite.SpriteTexture.Width / 2, -clouds[i].CloudSprite.SpriteTexture.Height / 2, 0) *
                            Microsoft.Xna.Framework.Matrix.CreateTranslation(clouds[i].CloudSprite.X, clouds[i].CloudSprite.Y, 0);
            }
            // проверим столкновения
            for (int i = 0; i < clouds.Length; i++)
            {
                // Starting j at i + 1 tests each pair once and never tests a cloud against itself.
                for (int j = i + 1; j < clouds.Length; j++)
                {
                    if (CollectionOfMethods.TexturesCollide(colors[i], mat[i], colors[j], mat[j])) // проверяем текущее разделение
                    {
                        // Hides the rejected set before FillClouds replaces it with new Cloud
                        // objects.
                        Hide();
                        needToRandomize = true;
                        break;
                    }
                }
                if (needToRandomize)
                    break;
            }
            if (needToRandomize)
            {
                Randomize();
            }
        }

        private static void FillClouds()
        {
            // Even indices draw from 0–500 by 0–375 and odd indices from 500–1000 by 375–750. The
            // third random value, between 2 and 4, is passed to Cloud unchanged.
            clouds[0] = new Cloud(CollectionOfMethods.RandomNumber(0,500),CollectionOfMethods.RandomNumber(0,375),CollectionOfMethods.RandomNumber(2,4));
            clouds[1] = new Cloud(CollectionOfMethods.RandomNumber(500,1000),CollectionOfMethods.RandomNumber(375,750),CollectionOfMethods.RandomNumber(2,4));
            clouds[2] = new Cloud(CollectionOfMethods.RandomNumber(0, 500), CollectionOfMethods.RandomNumber(0, 375), CollectionOfMethods.RandomNumber(2, 4));
            clouds[3] = new Cloud(CollectionOfMethods.RandomNumber(500, 1000), CollectionOfMethods.RandomNumber(375, 750), CollectionOfMethods.RandomNumber(2, 4));            
        }

        public static void Hide()
        {
            // clouds[0] stays null until the first Randomize, so calling Hide before any Show does
            // nothing.
            if (clouds[0] != null)
            {
                for (int i = 0; i < clouds.Length; i++)
                {
                    clouds[i].Hide();
                }
            }
        }
        /// <summary>
        /// Each Show rolls a fresh layout before showing it.
        /// </summary>
        public static void Show()
        {  
            Randomize();            
            for (int i = 0; i < clouds.Length; i++)
            {
                clouds[i].Show();
            }
        }
        #region FieldsAndProperties
        private static Cloud[] clouds;
        private static Microsoft.Xna.Framework.Graphics.Color[][,] colors;
        private static Microsoft.Xna.Framework.Matrix[] mat;
        #endregion
    }
}
