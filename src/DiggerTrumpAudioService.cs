/*
 * Maps game events to fixed audio clip paths. Each method loads its clip through the shared
 * resource service with caching on, so Resources.Load runs only on the first request for a path,
 * and then passes the clip to the base class playFX. The intro is delayed by two seconds and the
 * drilling sound by a tenth of a second. Every other sound plays in the same call.
 */
using UnityEngine;

public class DiggerTrumpAudioService : AudioService
{
    public void GameBeginsSound()
    {
        // With the delay of 2, playFX starts its waiting coroutine and returns at once, so the
        // intro begins two seconds after this method has finished.
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/DBGS4B_Intro", true);
        playFX(audioClip, 2f);
    }

    public void GameLoopSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/DBGS4B_Loop", true);
        // Plays once like the other effects; this method sets no looping on the source that playFX
        // creates.
        playFX(audioClip);
    }

    public void MoneyIncreaseSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Money_Increase_01", true);
        playFX(audioClip);
    }

    public void MoneyDecreaseSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Money_Decrease_01", true);
        playFX(audioClip);
    }

    public void BeforeRocketFireSound()
    {
        // Resources paths are taken as written, so the spaces and hyphen in this name have to
        // match the asset in a Resources folder, without its file extension.
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Announcer - Countdown", true);
        playFX(audioClip);
    }

    public void UnlockMineSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Building_Collected_01", true);
        playFX(audioClip);
    }

    public void UnlockManagerSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Building_Place_01", true);
        playFX(audioClip);
    }

    public void HireManagerSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Droid_Collected_01", true);
        playFX(audioClip);
    }

    public void StatsPopupOpenSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Building_Rotate_LP_01", true);
        playFX(audioClip);
    }

    public void LevelUpTheLaunchPadSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/GOFU-shield-animation", true);
        playFX(audioClip);
    }

    public void DrillBotIsDrillingSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/Watu_Attack_01", true);
        // Even this short delay goes through the coroutine path, since playFX plays inline only
        // when the delay is exactly zero.
        playFX(audioClip, .1f);
    }

    public void UnlockANewPlanetInGalaxyMapSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/MUS_Objective_01", true);
        playFX(audioClip);
    }

    public void SimpleClickSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/UI_Click_01", true);
        playFX(audioClip);
    }

    public void EarnGoldCoinBuyCoinSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/UI_Collect_Resource_01", true);
        playFX(audioClip);
    }

    public void DoingFirstBlowUpSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/UI_PowerUp_Jingle_LP_01", true);
        playFX(audioClip);
    }

    public void DoingSecondBlowUpSound()
    {
        AudioClip audioClip = Facade.I.Resources.LoadResource<AudioClip>("Audio/UI_PowerUp_Jingle_LP_02", true);
        playFX(audioClip);
    }
}
