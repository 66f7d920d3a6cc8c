/*
 * Maps a level number to one of eight BonusLevel tiers, and maps each tier to two integers: a tier
 * index from 1 to 8 and a coin amount that doubles from tier to tier. All three methods are pure
 * lookups with no state. The two switch methods each accept a tier, such as the one SetBonusLevel
 * returns.
 */
using static Business;
using UnityEngine;

public class BonusLevelController : MonoBehaviour
{
    /// <summary>
    /// Tiers use half-open ranges whose upper bound is exclusive, so 9 gives Ten, 10 and 24 give
    /// TwentyFive, and 25 gives Fifty. Zero and negative levels give Ten, and 800 or more gives
    /// Maximum. Each lower-bound check is already implied by the return before it.
    /// </summary>
    public BonusLevel SetBonusLevel(int currentLevel)
    {
        if (currentLevel < 10)
        {
            return BonusLevel.Ten;
        }

        if (currentLevel >= 10 && currentLevel < 25)
        {
            return BonusLevel.TwentyFive;
        }

        if (currentLevel >= 25 && currentLevel < 50)
        {
            return BonusLevel.Fifty;
        }

        if (currentLevel >= 50 && currentLevel < 100)
        {
            return BonusLevel.Hundred;
        }

        if (currentLevel >= 100 && currentLevel < 200)
        {
            return BonusLevel.TwoHundred;
        }

        if (currentLevel >= 200 && currentLevel < 400)
        {
            return BonusLevel.FourHundred;
        }

        if (currentLevel >= 400 && currentLevel < 800)
        {
            return BonusLevel.EightHundred;
        }
        return BonusLevel.Maximum;
    }

    /// <summary>
    /// Returns the tier's position, from 1 to 8. A value outside the listed cases falls through to
    /// 8, the same as Maximum.
    /// </summary>
    public int UpdateBonusLevel(BonusLevel bonusLevel)
    {
        switch (bonusLevel)
        {
            case BonusLevel.Ten:
                return 1;
            case BonusLevel.TwentyFive:
                return 2;
            case BonusLevel.Fifty:
                return 3;
            case BonusLevel.Hundred:
                return 4;
            case BonusLevel.TwoHundred:
                return 5;
            case BonusLevel.FourHundred:
                return 6;
            case BonusLevel.EightHundred:
                return 7;
            case BonusLevel.Maximum:
                return 8;
        }
        return 8;
    }

    /// <summary>
    /// Returns 2 to the power of (index minus 1), from 1 up to 128. For example, Hundred is tier 4
    /// and gives 8. Unlisted values give 128.
    /// </summary>
    public int updateBonusCoin(BonusLevel bonusLevel)
    {
        switch (bonusLevel)
        {
            case BonusLevel.Ten:
                return 1;
            case BonusLevel.TwentyFive:
                return 2;
            case BonusLevel.Fifty:
                return 4;
            case BonusLevel.Hundred:
                return 8;
            case BonusLevel.TwoHundred:
                return 16;
            case BonusLevel.FourHundred:
                return 32;
            case BonusLevel.EightHundred:
                return 64;
            case BonusLevel.Maximum:
                return 128;
        }
        return 128;
    }
}
