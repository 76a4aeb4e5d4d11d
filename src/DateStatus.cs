/*
 * Draws the current in-game date from MainDatabase as sprites laid out left to right: two day
 * digits, the month image, then four year digits. UpdateDate rebuilds all of them and first
 * normalizes the stored date, since converting the day can roll it into the next month and a month
 * past 12 rolls into the next year. Each rebuild hides the old sprites and creates new ones placed
 * from the widths of the sprites to their left, so the day sprites must exist before the month and
 * the month before the year. The static constructor runs one UpdateDate, so the sprites exist once
 * the class is first used.
 */
using System;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    class DateStatus
    {
        static int[] year;
        static int[] day;
        static Sprite yearDigitN0;
        static Sprite yearDigitN1;
        static Sprite yearDigitN2;
        static Sprite yearDigitN3;
        static Sprite dayDigitN0;
        static Sprite dayDigitN1;
        static Sprite monthN;
        /// <summary>
        /// Extra x offset added to every date sprite; a new value only takes effect at the next
        /// UpdateDate.
        /// </summary>
        static int indentX;
        public static int IndentX
        {
            get { return indentX; }
            set { indentX = value; }
        }

        static DateStatus()
        {
            indentX = 0;

            UpdateDate();
        }

        public static void UpdateDate()
        {
            // Runs first because ConvertDayNumToArray may reset currentDay and advance
            // currentMonth, which the month check below and the month sprite then read.
            day = ConvertDayNumToArray(MainDatabase.currentDay);
            SetDigitsDay(day[0], day[1]);

            if (monthN != null)
            {
                monthN.Hide();
            }
            // Month 13 wraps to January of the next year.
            if (MainDatabase.currentMonth > 12)
            {
                MainDatabase.currentDay = 1;
                MainDatabase.currentMonth = 1;
                MainDatabase.currentYear++;
            }
            // Placed after both day digits plus the month gap, and created before SetDigitsYear,
            // which reads its width.
            monthN = new Sprite(Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + Constants.InterfaceConsts.monthInfoIndentX + indentX, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/months/" + MainDatabase.currentMonth, Constants.Layers.Layer3);

            year = ConvertYearNumToArray(MainDatabase.currentYear);
            SetDigitsYear(year[0], year[1], year[2], year[3]);
        }

        public static void SetDigitsYear(int n0, int n1, int n2, int n3)
        {
            // The old sprites are hidden so they leave the Engine draw event; the null check
            // covers the first call, when the fields are still unset.
            if (yearDigitN0 != null)
            {
                yearDigitN0.Hide();
                yearDigitN1.Hide();
                yearDigitN2.Hide();
                yearDigitN3.Hide();
            }
            yearDigitN0 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + Constants.InterfaceConsts.yearInfoIndentX, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[0], Constants.Layers.Layer3);
            yearDigitN1 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + Constants.InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[1], Constants.Layers.Layer3);
            yearDigitN2 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + Constants.InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width + yearDigitN1.SpriteTexture.Width, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[2], Constants.Layers.Layer3);
            yearDigitN3 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + Constants.InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width + yearDigitN1.SpriteTexture.Width + yearDigitN2.SpriteTexture.Width, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[3], Constants.Layers.Layer3);
        }
        public static void SetDigitsDay(int n0, int n1)
        {
            if (dayDigitN0 != null)
            {
                dayDigitN0.Hide();
                dayDigitN1.Hide();
            }
            // Each digit becomes an asset name under the numbers folder, taken from the day array
            // that UpdateDate fills just before this call.
            dayDigitN0 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + day[0], Constants.Layers.Layer3);
            dayDigitN1 = new Sprite(indentX + Constants.InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width, Constants.InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + day[1], Constants.Layers.Layer3);
        }

        /// <summary>
        /// Splits c into four digits, most significant first, with unused leading slots left at -1;
        /// for 987 the loop stores 7, 8, 9, -1 and the reverse gives -1, 9, 8, 7. Values above
        /// 9999, zero and negatives leave all four slots at -1.
        /// </summary>
        public static int[] ConvertYearNumToArray(int c)
        {
            int i = 0;
            int[] digitArray = new int[4];
            //fill it with dummy numbers
            for (int n = 0; n < digitArray.Length; n++)
			{
			    digitArray[n] = -1;
			}
            if (c <= 9999)
            {
                while (c > 0)
                {
                    digitArray[i] = c % 10;
                    c /= 10;
                    i++;
                }
            }
            Array.Reverse(digitArray); //most significant digit first
            return digitArray;
        }

        /// <summary>
        /// Before splitting, rolls an overflowing day into the next month: February allows 28 days,
        /// months 4, 6, 9 and 11 allow 30, and the rest 31. For example day 31 in month 4 becomes
        /// day 1 of month 5 in MainDatabase and converts to -1, 1, while day 15 gives 1, 5.
        /// </summary>
        public static int[] ConvertDayNumToArray(int c)
        {
            int i = 0;
            int[] digitArray = new int[2];
            //fill it with dummy numbers
            for (int n = 0; n < digitArray.Length; n++)
            {
                digitArray[n] = -1;
            }
            ////check month overflow
            ////31
            if ((MainDatabase.currentMonth == 1)
                || (MainDatabase.currentMonth == 3)
                || (MainDatabase.currentMonth == 5)
                || (MainDatabase.currentMonth == 7)
                || (MainDatabase.currentMonth == 8)
                || (MainDatabase.currentMonth == 10)
                || (MainDatabase.currentMonth == 12))
            {
                // A rollover from month 12 leaves currentMonth at 13, which UpdateDate then wraps
                // into the next year.
                if (c > 31)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }
            ////30
            if ((MainDatabase.currentMonth == 4)
               || (MainDatabase.currentMonth == 6)
               || (MainDatabase.currentMonth == 9)
               || (MainDatabase.currentMonth == 11))
            {
                if (c > 30)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }
            ////28
            if (MainDatabase.currentMonth == 2)
            {
                if (c > 28)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }

            if (c <= 99)
            {
                while (c > 0)
                {
                    digitArray[i] = c % 10;
                    c /= 10;
                    i++;
                }
            }
            Array.Reverse(digitArray); //most significant digit first
            return digitArray;
        }

        /// <summary>
        /// Every field is set by the static constructor's UpdateDate before any static member runs,
        /// so none of these is null here.
        /// </summary>
        public static void Hide()
        {
            yearDigitN0.Hide();
            yearDigitN1.Hide();
            yearDigitN2.Hide();
            yearDigitN3.Hide();
            dayDigitN0.Hide();
            dayDigitN1.Hide();
            monthN.Hide();
        }
        public static void Show()
        {
            yearDigitN0.Show();
            yearDigitN1.Show();
            yearDigitN2.Show();
            yearDigitN3.Show();
            dayDigitN0.Show();
            dayDigitN1.Show();
            monthN.Show();
        }
    }
}
