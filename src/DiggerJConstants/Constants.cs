/*
 * Holds the game's static tuning tables: mine counts, levels and positions, per-mine unlock costs,
 * capacities and mining speeds, special-mine costs and timers, store item arrays, and bonus-level
 * ranges. The per-mine arrays (positions, unlock costs, capacity, mining speed) each have 30
 * entries, matching minesCount. Several fields are plain static rather than readonly, so other
 * code can change them at runtime. Even the readonly arrays and dictionaries keep mutable
 * contents.
 */
using System.Collections.Generic;

namespace DiggerJConstants
{
    public class Constants
    {
        /// <summary>
        /// These three are mutable statics, not constants, so an assignment anywhere changes them
        /// for every reader.
        /// </summary>
        public static int                          minesCount                              = 30;
        public static int                          mineMaxLevel                            = 800;
        public static int                          launchPadMaxLevel                       = 2400;

        /// <summary>
        /// 24 × 60 × 60 = 86400. It is static readonly rather than const, so it must stay declared
        /// above the initializers that use it. Static fields initialize in text order, and a use
        /// placed earlier would read 0.
        /// </summary>
        public static readonly int                               dayInSeconds = 86400;
        public static readonly float                             rocketWaitTime = 50.5f;
        /// <summary>
        /// 30 entries, one per mine. Consecutive values mostly differ by 1400 (−2885, −1485, −85
        /// …).
        /// </summary>
        public static readonly float[]                           mineXPositions = {
                                                                    -2885, -1485, -85, 1315, 2715, 4116, 5515, 6915, 8315, 9715, 11115, 12515, 13915, 
                                                                    15315, 16715, 18115, 19515, 20915, 22315, 23715, 25115, 26515, 27915, 29315, 30715,
                                                                    32115, 33515, 34915, 36315, 37715 };

        /// <summary>
        /// Keys are 5, 10, 15, 20 and 25, and values are seconds; for example, 3 * dayInSeconds =
        /// 259200. The same five values appear in the same order in specialMineUnlockTimeLeft.
        /// </summary>
        public static readonly Dictionary<int, double>           
                                                               specialMinesUnlockTime = new Dictionary<int, double>()
                                                               {    {5, 3600}, {10, 21600}, {15, dayInSeconds},
                                                                    {20, 3 * dayInSeconds}, {25, 630000}     };

        /// <summary>
        /// Integer keys map to float values. Keys must be unique: a duplicate key in this
        /// initializer would throw when the static fields are first initialized.
        /// </summary>
        public static readonly Dictionary<int, float>                
                                                                   shopItemPrices = new Dictionary<int, float>() 
                                                               {    { 300, 1.99f }, { 800, 4.99f }, { 1700, 9.99f},
                                                                    { 3600, 19.99f }, { 9500, 49.99f }, { 20000, 99.99f}     };

        /// <summary>
        /// Each value is a two-element array whose second element is a seconds count built from
        /// dayInSeconds; key 0 gives 5 × 86400 = 432000.
        /// </summary>
        public static readonly Dictionary<int, int[]>            
                                                              storeItemPrices = new Dictionary<int, int[]>() 
                                                               {    { 0, new int[] { 300, 5 * dayInSeconds }},
                                                                    { 1, new int[] { 800, 30 * dayInSeconds }}   };
        
        /// <summary>
        /// Keys continue from storeItemPrices (2–7). In each array the second element is seconds
        /// and the third repeats the hour or day count it was built from: key 3 has 12 * 60 * 60 =
        /// 43200 and 12, and key 4 has 7 * 86400 = 604800 and 7.
        /// </summary>
        public static readonly Dictionary<int, int[]>            
                                                            storeItemWithTimes = new Dictionary<int, int[]>() 
                                                               {    { 2, new int[] { 70, (1 * 60 * 60), 1, 2 }},
                                                                    { 3, new int[] { 400, (12 * 60 * 60), 12, 2 }},
                                                                    { 4, new int[] { 2700, (7 * dayInSeconds), 7, 2 }},
                                                                    { 5, new int[] { 300, (1 * 60 * 60), 1, 10 }},
                                                                    { 6, new int[] { 1800, (12 * 60 * 60), 12, 10 }},
                                                                    { 7, new int[] { 30000, (1 * 60 * 60), 1, 50 }}     };

        public static readonly double[]                          mineUnlockCosts = new double[] 
                                                               {    10, 1000, 30000, 600000, 12000000, 2.4E+9, 48.0E+9, 960.0E+9, 19.2E+12, 384E+12, 
                                                                    768E+15, 30.7E+18, 1.53E+21, 30.7E+21, 61.4E+22, 1.22E+28, 2.45E+29, 4.91E+30, 
                                                                    9.83E+31, 1.96E+33, 1.96E+37, 1.96E+40, 1.96E+43, 1.96E+46, 1.96E+49, 1.96E+53,
                                                                    1.96E+56, 1.96E+59, 1.96E+62, 1.96E+65     };

        /// <summary>
        /// Not readonly, so the whole array can be replaced as well as edited.
        /// </summary>
        public static double[]                                      mineCapacity = new double[] 
                                                               {    20, 1000, 10000, 100000, 1000000, 300E+6, 3E+9, 30E+9, 300E+9, 3E+12, 
                                                                    30E+15, 300E+15, 3E+18, 30E+18, 300E+18, 6E+24, 60E+24, 600E+24, 6E+27, 60E+27, 
                                                                    6E+32, 4.5E+35, 3.375E+38, 2.53125E+41, 1.8984375E+44, 1.8984375E+48, 1.423828125E+51, 1.067871094E+54, 
                                                                    8.009033203E+56, 6.006774902E+59       };

        /// <summary>
        /// Each entry is exactly a quarter of the mineCapacity entry at the same index: 20 → 5,
        /// 300E+6 → 75E+6, 4.5E+35 → 1.125E+35.
        /// </summary>
        public static double[]                                   mineMiningSpeed = new double[] 
                                                               {    5, 250, 2500, 25000, 250000, 75E+6, 750E+6, 7.5E+9, 75E+9, 750E+9, 
                                                                    7.5E+15, 75E+15, 750E+15, 7.5E+18, 75E+18, 1.5E+24, 15E+24, 150E+24, 1.5E+27, 15E+27, 
                                                                    1.5E+32, 1.125E+35, 8.4375E+37, 6.328125E+40, 4.74609375E+43, 4.74609375E+47, 3.559570313E+50, 2.669677734E+53, 
                                                                    2.002258301E+56, 1.501693726E+59       };

        public static readonly double[]                          specialMineCosts = new double[] { 240.0E+6, 15.3E+15, 36.8E+24, 17.6E+36, 147.0E+51 };
        public static readonly double[]                          specialMineUnlockTimeLeft = new double[] { 3600, 21600, dayInSeconds, 3 * dayInSeconds, 630000 };
        public static readonly int[]                             specialMineIndexes = new int[] { 5, 10, 15, 20, 25, 30 };

        /// <summary>
        /// 22 entries, one per bonusLevelAmounts key. 20/3f uses float division and gives about
        /// 6.667; written as 20/3 it would be the integer 6.
        /// </summary>
        public static readonly float[]                           bonusLevelfillerAmounts = 
                                                                        new float[] { 20/3f, 4f, 2f, 1f, .5f, .25f, 1f, 1f, 1f, 1f, 1f, 
                                                                                        1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };

        /// <summary>
        /// Keys 0–21 hold [low, high] pairs that chain: each high equals the next key's low (25,
        /// 50, 100 … 2300). The ranges therefore cover 10 to 2400 with no gaps, ending at the same
        /// value as launchPadMaxLevel.
        /// </summary>
        public static readonly Dictionary<int, int[]>            bonusLevelAmounts = new Dictionary<int, int[]>() 
                                                               {    { 0, new int[] { 10,  25 }},  { 1, new int[] { 25,  50 }},
                                                                    { 2, new int[] { 50,  100 }}, { 3, new int[] { 100, 200 }},
                                                                    { 4, new int[] { 200, 400 }}, { 5, new int[] { 400, 800 }},
                                                                    { 6, new int[] { 800, 900 }}, { 7, new int[] { 900, 1000 }},
                                                                    { 8, new int[] { 1000,1100 }}, { 9, new int[] { 1100,1200 }},
                                                                    { 10, new int[] { 1200,1300 }}, { 11, new int[] { 1300,1400 }},
                                                                    { 12, new int[] { 1400,1500 }}, { 13, new int[] { 1500,1600 }},
                                                                    { 14, new int[] { 1600,1700 }}, { 15, new int[] { 1700,1800 }},
                                                                    { 16, new int[] { 1800,1900 }}, { 17, new int[] { 1900, 2000 }},
                                                                    { 18, new int[] { 2000,2100 }}, { 19, new int[] { 2100,2200 }},
                                                                    { 20, new int[] { 2200,2300 }}, { 21, new int[] { 2300,2400 }},     };
    }
}
