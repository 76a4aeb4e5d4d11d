using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace OpenSea
{
    //this class contains some basic methods, which are handling
    //some specific game tasks
    static class CollectionOfMethods
    {
        //generate random number and return it
        public static int RandomNumber(int min, int max)
        {
            // max is exclusive, so RandomNumber(0, 20) gives 0 to 19. All callers share
            // MainDatabase.random.
            return MainDatabase.random.Next(min, max);
        }

        //overload method: generate random number (from 0 to max) and return it
        public static int RandomNumber(int max)
        {
            // The result ranges from 0 up to max minus 1.
            return MainDatabase.random.Next(max);
        }

        //generate a random number from 0 to 1
        public static double RandomRationalNumber()
        {
            return MainDatabase.random.NextDouble();
        }

        //collide two textures method
        //check whether non-transparent pixels of both textures overlap
        public static bool TexturesCollide(Color[,] tex1, Matrix mat1, Color[,] tex2, Matrix mat2)
        {
            // This maps texture 1 pixel coordinates into texture 2 space. Only tex1 pixels are
            // walked, so the cost is width1 times height1.
            Matrix mat1to2 = mat1 * Matrix.Invert(mat2);
            int width1 = tex1.GetLength(0);
            int height1 = tex1.GetLength(1);
            int width2 = tex2.GetLength(0);
            int height2 = tex2.GetLength(1);
            for (int x1 = 0; x1 < width1; x1++)
            {
                for (int y1 = 0; y1 < height1; y1++)
                {
                    Vector2 pos1 = new Vector2(x1, y1);
                    Vector2 pos2 = Vector2.Transform(pos1, mat1to2);
                    
                    // The cast truncates toward zero, so -0.5 becomes 0 and counts as inside
                    // texture 2.
                    int x2 = (int)pos2.X; 
                    int y2 = (int)pos2.Y;


                    if ((x2 >= 0) && (x2 < width2) &&
                    (y2 >= 0) && (y2 < height2))
                    {
                        // A hit needs both pixels to have any alpha above zero.
                        if ((tex1[x1, y1].A > 0) && (tex2[x2, y2].A > 0))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        //this is some semi-weird method to transform a texture to
        //an two-dimensional colors array 
        //used for colliding two textures
        public static Color[,] TextureTo2DArray(Texture2D texture)
        {
            // GetData fills the pixels row by row, so pixel (x, y) is at x + y * width. In a 64
            // wide texture, (3, 2) is at index 131.
            Color[] linearArray = new Color[texture.Width * texture.Height];
            texture.GetData<Color>(linearArray);
            // The array is indexed [x, y] to match how TexturesCollide reads it.
            Color[,] array2D = new Color[texture.Width, texture.Height];

            for (int x = 0; x < texture.Width; ++x)
                for (int y = 0; y < texture.Height; ++y)
                    array2D[x, y] = linearArray[x + y * texture.Width];

            return array2D;
        }

    }//CollectionOfMethods
}
