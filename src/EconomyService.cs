/*
 * Turns a level count into a fill percentage for a tiered progress bar whose tiers end at 10, 25,
 * 50, 100, 200, 400 and 800. Within a tier each level adds a fixed step, chosen so that the tier's
 * span times the step equals 100. Once the fill reaches 100 past a tier's end, SetBonusLevel moves
 * the fields to the next tier and the fill restarts from that tier's start. The fields carry the
 * tier from call to call, so a result depends on earlier calls.
 */
using UnityEngine;

public class EconomyService : AbstractService
{
    /// <summary>
    /// Percent per level in the current tier, for example 10 / 1.5 for the 15 levels from 11 to 25.
    /// </summary>
    private float fillerBarMultiplyer = 10f;
    private float fillerBarAmount;
    /// <summary>
    /// Upper level of the current tier.
    /// </summary>
    private int currentUnlockIndex = 10;
    private int counter;
    /// <summary>
    /// Lower level of the current tier; it stays 0 until the first tier is left.
    /// </summary>
    private int previousIndex;

    public EconomyService()
    {
    }

    public float SetFillerBarAmount(int amountHas)
    {
        float result = 0;
        counter = amountHas - previousIndex;
        if (currentUnlockIndex >= 0)
        {
            // Up to 10 the raw count is used directly, because the first tier starts at 0.
            if (amountHas <= 10)
            {
                result = amountHas * fillerBarMultiplyer;
            }
            else
            {
                result = (counter) * fillerBarMultiplyer;
            }

            // Worked case: from the starting state, 11 gives 11 * 10 = 110, and 11 > 10 moves to
            // the 25 tier, so counter becomes 1 and the result becomes 10 / 1.5, about 6.67. A
            // call at exactly 10 gives 100 but moves to no new tier.
            if (result >= 100)
            {
                fillerBarAmount = 0;
                if (counter + previousIndex > currentUnlockIndex)
                {
                    SetBonusLevel(amountHas);
                    counter = (amountHas - previousIndex);
                    result = counter * fillerBarMultiplyer;
                    fillerBarAmount = result;
                }
                else
                {
                    counter = 0;
                }

                SetBonusLevel(amountHas);
            }
        }

        return result;
    }

    /// <summary>
    /// Chooses the tier whose range holds the level; above 800 no branch matches and the fields
    /// keep their previous tier.
    /// </summary>
    private void SetBonusLevel(int currentLevel)
    {
        if (currentLevel <= 10)
        {
            currentUnlockIndex = 10;
        }

        if (currentLevel > 10 && currentLevel <= 25)
        {
            currentUnlockIndex = 25;
            previousIndex = 10;
            fillerBarMultiplyer = (10f / 1.5f);
        }

        if (currentLevel > 25 && currentLevel <= 50)
        {
            currentUnlockIndex = 50;
            previousIndex = 25;
            fillerBarMultiplyer = 4f;
        }

        if (currentLevel > 50 && currentLevel <= 100)
        {
            currentUnlockIndex = 100;
            fillerBarMultiplyer = 2f;
            previousIndex = 50;
        }

        if (currentLevel > 100 && currentLevel <= 200)
        {
            currentUnlockIndex = 200;
            previousIndex = 100;
            fillerBarMultiplyer = 1f;
        }

        if (currentLevel > 200 && currentLevel <= 400)
        {
            currentUnlockIndex = 400;
            previousIndex = 200;
            fillerBarMultiplyer = 0.5f;
        }

        if (currentLevel > 400 && currentLevel <= 800)
        {
            currentUnlockIndex = 800;
            previousIndex = 400;
            fillerBarMultiplyer = 0.25f;
        }
    }
}
