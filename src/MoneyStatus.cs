/*
 * Shows the player's balance as six digit sprites laid side by side. The static constructor and
 * UpdateBalance both turn MainDatabase.currentBalance into six digits with ConvertMoneyNumToArray,
 * which can also clamp the stored balance. Each sprite takes the texture whose asset name ends in
 * its digit. Each sprite's X is the start position plus the widths of the sprites to its left, and
 * Hide and Show toggle all six together.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    internal class MoneyStatus
    {   
        /// <summary>
        /// Six entries, most significant first; unused leading places hold -1.
        /// </summary>
        static int[] money;

        static Sprite DigitN0;
        static Sprite DigitN1;
        static Sprite DigitN2;
        static Sprite DigitN3;
        static Sprite DigitN4;
        static Sprite DigitN5;

        static int indentX;
        /// <summary>
        /// Read only by UpdateBalance, so a new indent takes effect at the next balance update.
        /// </summary>
        public static int IndentX
        {
            get { return indentX; }
            set { indentX = value; }
        }

        static MoneyStatus()
        {
            money = ConvertMoneyNumToArray(MainDatabase.currentBalance);

            // Digits are placed left to right, each after the summed widths of those before it, so
            // digit textures of differing widths still sit edge to edge.
            DigitN0 = new Sprite(Constants.InterfaceConsts.moneyInfoX, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[0].ToString(), Constants.Layers.Layer3);
            DigitN1 = new Sprite(Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[1].ToString(), Constants.Layers.Layer3);
            DigitN2 = new Sprite(Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[2].ToString(), Constants.Layers.Layer3);
            DigitN3 = new Sprite(Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[3].ToString(), Constants.Layers.Layer3);
            DigitN4 = new Sprite(Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[4].ToString(), Constants.Layers.Layer3);
            DigitN5 = new Sprite(Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width + DigitN4.SpriteTexture.Width, Constants.InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[5].ToString(), Constants.Layers.Layer3);
        }

        public static void UpdateBalance() //Обновляет значение денег
        {
            // The conversion may write a clamped balance back to MainDatabase before the sprites
            // are renamed.
            money = ConvertMoneyNumToArray(MainDatabase.currentBalance);

            DigitN0.AssetName = "Sprites/interface/numbers/" + money[0].ToString();
            DigitN1.AssetName = "Sprites/interface/numbers/" + money[1].ToString();
            DigitN2.AssetName = "Sprites/interface/numbers/" + money[2].ToString();
            DigitN3.AssetName = "Sprites/interface/numbers/" + money[3].ToString();
            DigitN4.AssetName = "Sprites/interface/numbers/" + money[4].ToString();
            DigitN5.AssetName = "Sprites/interface/numbers/" + money[5].ToString();

            // IndentX shifts all six digits.
            DigitN0.X = indentX + Constants.InterfaceConsts.moneyInfoX;
            DigitN1.X = indentX + Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width;
            DigitN2.X = indentX + Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width;
            DigitN3.X = indentX + Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width;
            DigitN4.X = indentX + Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width;
            DigitN5.X = indentX + Constants.InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width + DigitN4.SpriteTexture.Width;
        }

        /// <summary>
        /// Fills six slots with -1, writes the decimal digits starting from the least significant
        /// one, then reverses the array. For 350, the slots become [0,5,3,-1,-1,-1] and then
        /// [-1,-1,-1,3,5,0], so a leading blank slot names the asset ending in -1.
        /// </summary>
        public static int[] ConvertMoneyNumToArray(int _money) //Математика с массивом
        {
            int position = 0;
            int[] array = new int[6];

            for(int i=0; i<array.Length; i++)
            {
                array[i] = -1;
            }

            // A value above moneyMax shows as all nines, and the stored balance is cut to
            // moneyMax; the digit loop below is then skipped.
            if (_money > Constants.InterfaceConsts.moneyMax)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = 9;
                }

                MainDatabase.currentBalance = Constants.InterfaceConsts.moneyMax;
            }

            // Zero or a negative value shows a single 0 in the last place and sets the stored
            // balance to 0.
            if (_money <= 0)
            {
                array[0] = 0;
                MainDatabase.currentBalance = 0;
            }

            if (_money <= Constants.InterfaceConsts.moneyMax)
            {
                // Each decimal digit takes one slot, so a value within moneyMax must have at most
                // six digits to fit the array.
                while (_money > 0)
                {
                    array[position] = _money % 10;
                    _money /= 10;
                    position++;
                }
            }

            Array.Reverse(array);
            
            return array;
        }

        public static void Hide()
        {
            DigitN0.Hide();
            DigitN1.Hide();
            DigitN2.Hide();
            DigitN3.Hide();
            DigitN4.Hide();
            DigitN5.Hide();
        }

        public static void Show()
        {
            DigitN0.Show();
            DigitN1.Show();
            DigitN2.Show();
            DigitN3.Show();
            DigitN4.Show();
            DigitN5.Show();
        }
    }
}
