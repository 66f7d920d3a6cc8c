/*
 * Formats numbers for display. GetNumberString rewrites large values as a short leading figure
 * plus the name of their power of a thousand, looked up in suffixes. Below its threshold, or
 * outside the table, it falls back to standard numeric formatting. StripZeroDecimal and
 * StripDecimal trim decimals off such strings, and TimeFormat renders seconds as a clock string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Numerics;
public class NumberUtils
	{
        /// <summary>
        /// Keys run from 3 to 306 in steps of 3, and each gives how many trailing digits its name
        /// stands for.
        /// </summary>
        static public Dictionary<int, string> suffixes = new Dictionary<int, string>()
        {
           { 3,  "Thousand"},
            { 6,  "Million" },
            { 9,  "Billion" },
            { 12, "Trillion" },
            { 15, "A1" },
            { 18, "B1" },
            { 21, "C1" },
            { 24, "D1" },
            { 27, "E1" },
            { 30, "F1" },
            { 33, "G1" },
            { 36, "H1" },
            { 39, "I1" },
            { 42, "J1" },
            { 45, "K1" },
            { 48, "L1" },
            { 51, "M1" },
            { 54, "N1" },
            { 57, "O1" },
            { 60, "P1" },
            { 63, "Q1" },
            { 66, "R1" },
            { 69, "S1" },
            { 72, "T1" },
            { 75, "U1" },
            { 78, "V1" },
            { 81, "W1" },
            { 84, "X1" },
            { 87, "Y1" },
            { 90, "Z1" },
            { 93, "A2" },
            { 96, "B2" },
            { 99, "C2" },
            { 102, "D2" },
            { 105, "E2" },
            { 108, "F2" },
            { 111, "G2" },
            { 114, "H2" },
            { 117, "I2" },
            { 120, "J2" },
            { 123, "K2" },
            { 126, "L2" },
            { 129, "M2" },
            { 132, "N2" },
            { 135, "O2" },
            { 138, "P2" },
            { 141, "Q2" },
            { 144, "R2" },
            { 147, "S2" },
            { 150, "T2" },
            { 153, "U2" },
            { 156, "V2" },
            { 159, "W2" },
            { 162, "X2" },
            { 165, "Y2" },
            { 168, "Z2" },
            { 171, "A3" },
            { 174, "B3" },
            { 177, "C3" },
            { 180, "D3" },
            { 183, "E3" },
            { 186, "F3" },
            { 189, "G3" },
            { 192, "H3" },
            { 195, "I3" },
            { 198, "J3" },
            { 201, "K3" },
            { 204, "L3" },
            { 207, "M3" },
            { 210, "N3" },
            { 213, "O3" },
            { 216, "P3" },
            { 219, "Q3" },
            { 222, "R3" },
            { 225, "S3" },
            { 228, "T3" },
            { 231, "U3" },
            { 234, "V3" },
            { 237, "W3" },
            { 240, "X3" },
            { 243, "Y3" },
            { 246, "Z3" },
            { 249, "A4" },
            { 252, "B4" },
            { 255, "C4" },
            { 258, "D4" },
            { 261, "E4" },
            { 264, "F4" },
            { 267, "G4" },
            { 270, "H4" },
            { 273, "I4" },
            { 276, "J4" },
            { 279, "K4" },
            { 282, "L4" },
            { 285, "M4" },
            { 288, "N4" },
            { 291, "O4" },
            { 294, "P4" },
            { 297, "Q4" },
            { 300, "R4" },
            { 303, "S4" },
            { 306, "T4" }
        };
        static public string GetNumberString(double num, bool suffixOnly = false,bool prefixOnly = false, double showSuffixAt = 1E+06)
        {
            // Only positive infinity is greater than Double.MaxValue, so infinity is clamped to
            // the largest finite double and still gets a name.
            if(num > Double.MaxValue)
                num = Double.MaxValue;

            if (num >= showSuffixAt)
            {
                // From 15 significant digits, as Unity's runtime prints a double.
                string numString = BigInteger.Parse(Math.Round(num).ToString("E14"), NumberStyles.Float).ToString();
                // mod is the count of leading digits (1 to 3), and numDiv is the count of digits
                // after them, always a multiple of 3. For 1234567, length 7 gives mod 1 and numDiv
                // 6, the key for Million.
                int mod = numString.Length % 3 == 0 ? 3 : numString.Length % 3;
                int numDiv = numString.Length - mod;
                // Only values with 4 to 309 digits have a name; others fall through to the plain
                // format below.
                if(numDiv <= 306 && numDiv >= 3)
                {
                    string name = suffixes[numDiv];
                    if (suffixOnly)
                        return name;

                    // Trace for 1234567: powerExtra is 234, so a point goes in after the 1, giving
                    // 1.234567. The Remove then keeps three decimals, 1.234, which becomes 1.234
                    // Million. For 3000000 powerExtra is 000, so only the leading 3 is kept: 3
                    // Million.
                    string powerExtra = numString.Substring(mod, 3);
                    if (powerExtra != "000")
                    {
                        numString = numString.Insert(mod, ".");
                        // With numDiv 3 nothing is cut, since exactly three digits follow the
                        // point.
                        if (numDiv > 3)
                        {
                            numString = numString.Remove(numString.Length - (numDiv - 3));
                        }
                    }
                    else
                    {
                        numString = numString.Remove(numString.Length - numDiv);
                    }


                    if (!prefixOnly)
                    {

                        numString = numString + " " + name;

                    }
                    if (prefixOnly)
                    {
                        // No name was appended here, so the figure parses back as a number and is
                        // truncated to two decimals: 1.234 becomes 1.23, and 1.2 prints as 1.2
                        // under 0.##.
                        double prefixNum = Double.Parse(numString, CultureInfo.InvariantCulture);
                        
                        numString = ((Math.Truncate(prefixNum * 100) / 100)).ToString("0.##");


                    }


                    return numString;

                }
                
            }

            if (suffixOnly)
                return string.Empty;


            // N adds group separators and two decimals in the current culture.
            return num.ToString("N");

        }
        /// <summary>
        /// Removes only a trailing .00, so 1,234.00 becomes 1,234 while 1,234.50 is unchanged.
        /// </summary>
        public static string StripZeroDecimal(string num)
        {
            if (num.EndsWith(".00"))
                num = num.Substring(0, num.Length - 3);


            return num;
        }
        /// <summary>
        /// Values of a million or more come back as given, matching GetNumberString's default
        /// naming threshold. Smaller ones lose everything from the first '.', so 1,234.50 gives
        /// 1,234, unless the point is the first character.
        /// </summary>
        public static string StripDecimal(string num, double dubnum)
        {
            if (dubnum >= 1E+06)
                return num;

            int comma = num.IndexOf('.', 0);

            if (comma >= 1)
                return num.Substring(0, comma);

            return num;
        }

        /// <summary>
        /// Without showDays whole days are dropped: 90000 seconds, 1 day and 1 hour, shows as
        /// 01:00:00, or as 01d:01:00:00 with showDays.
        /// </summary>
        public static string TimeFormat(double time, bool showDays = false)
        {
            TimeSpan t = TimeSpan.FromSeconds(time);
            
            string timeString = string.Empty;
            if(showDays)
                timeString = string.Format("{0:D2}d:{1:D2}:{2:D2}:{3:D2}", 
                                                            t.Days,
                                                        t.Hours, 
                                                        t.Minutes, 
                                                        t.Seconds);
            else
                timeString = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
            return timeString;
        }
    



	}
