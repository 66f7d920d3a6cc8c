/*
 * Runs a clickable bot through a repeating dig cycle built from chained DOTween callbacks. A tap
 * or a manager hire moves the bot down to a fixed Y. It then shakes for the digging time while
 * dust particles play, and rises to 270 with a profit label before profit is credited on the
 * BusinessUI. With a manager set, each rise starts the next descent; without one, the bot waits
 * for another tap. The flags drillButtClickEnable, animationStart and riseOnEnable coordinate
 * taps, hires and deactivation across these callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static Business;

public class DrillButtController : MonoBehaviour
{
    public delegate bool Handler(Result result);
    public enum Result { DrillButtAnimComplete = 0, DrillButtIsInBottom = 1, DrillButtClicked = 2 }

    [SerializeField] BusinessUI businessUi;
    [SerializeField] GameObject drillButtProfitPanel;
    [SerializeField] Text drillButtProfiText;
    [SerializeField] GameObject particleContainer;

    AnimController anim;

    /// <summary>
    /// The local Y the bot digs at. The top position, 270, is written directly in the rise tween.
    /// </summary>
    float drillBotBottomPosY = -450f;
    bool drillButtClickEnable = true;
    /// <summary>
    /// These are the defaults that SetShaftManager restores before it applies a boost, so boosts do
    /// not stack. Two DrillingSpeedBoost hires still give 4 / 1.5 ≈ 2.67 s.
    /// </summary>
    float diggingTime = 4.0f;
    float movementSpeedTime = 1.0f;
    bool ShaftManagerIsOn;
    bool animationStart;
    bool riseOnEnable;

    Handler handler;
    GameController gameController;

    public void SetHandler(Handler handler)
    {
        this.handler = handler;
    }
    /// <summary>
    /// A hire later resets diggingTime to 4.0, which replaces the value set here.
    /// </summary>
    public void Init(float diggingTime)
    {
        this.diggingTime = diggingTime;
    }
    public void SetShaftManager(ManagerType type)
    {
        // Kills running tweens on this transform, so a cycle in progress stops without paying out
        // and a new one starts below.
        transform.DOKill();
        animationStart = false;
        riseOnEnable = false;
        diggingTime = 4.0f;
        movementSpeedTime = 1.0f;
        switch (type)
        {
            case ManagerType.DrillingSpeedBoost:
                diggingTime /= 1.5f;

                break;
            case ManagerType.MovementSpeedBoost:
                // Each move leg drops from 1 s to about 0.33 s.
                movementSpeedTime /= 3.0f;

                break;
            case ManagerType.UpgradeCostBoost:
                break;
            default:
                break;
        }
        // Nothing in this class sets this back to false, so after a hire every rise goes straight
        // into the next descent.
        ShaftManagerIsOn = true;
        // The flag was cleared above with the killed cycle, so a new one always starts here.
        if (!animationStart)
        {
            DrillButtMovingDownAndShakeAnimation();
        }
        // Taps stay ignored while a manager runs the cycle.
        drillButtClickEnable = false;
    }
    public void EnableDrillButt(bool enable)
    {
        // Unity raises OnMouseDown only through a collider, so turning it off also blocks taps.
        GetComponent<BoxCollider2D>().enabled = enable;
    }
    /// <summary>
    /// The handler's bool return value is not used.
    /// </summary>
    void SetResult(Result result)
    {
        if (handler != null)
        {
            handler(result);
        }
    }
    void EnableParticleContainer(bool enable)
    {
        if (enable)
        {
            CreateDrillParticles();
        }
        else
        {
            DestroDrillparticles();
        }

        particleContainer.SetActive(enable);
    }
    void CreateDrillParticles()
    {
        Facade.I.Resources.InstantiatePrefab<ParticleSystem>
            ("Particle Effects/DustParticle", particleContainer.transform, true);
    }
    void DestroDrillparticles()
    {
        // Destroy is deferred to the end of the frame, so removing children while iterating them
        // is fine here.
        foreach (Transform oneParticle in particleContainer.transform)
        {
            Destroy(oneParticle.gameObject);
        }
    }
    void EnableProfitPanel(bool enable)
    {
        drillButtProfitPanel.SetActive(enable);
    }
    void OnMouseDown()
    {
        // Set before the enable check, even for an ignored tap; a hire clears it before reading
        // it.
        animationStart = true;
        if (drillButtClickEnable)
        {
            if (gameController == null)
            {
                gameController = GameController.Instance;
            }

            // Both tutorial steps hide the same driller tutorial on Businesses[0].
            if (gameController.gameState.tutorialStep == GameController.TutorialStep.Digger_Bot) 
            {
                gameController.Businesses[0].ShowDrillerTutorial(false, 0);
            }

            if (gameController.gameState.tutorialStep == GameController.TutorialStep.Digger_Bot2)
            {
                gameController.Businesses[0].ShowDrillerTutorial(false, 0);
            }

            DrillButtMovingDownAndShakeAnimation();
        }
    }
    public void DrillButtMovingDownAndShakeAnimation()
    {
        drillButtClickEnable = false;
        SetMoving();
        // Each leg starts the next in OnComplete: descent, then particles and shake, then rise.
        transform.DOLocalMoveY(drillBotBottomPosY, movementSpeedTime)
            .OnComplete(() =>
            {
                EnableParticleContainer(true);
                DrillButtShakeAnimation();
            });
    }
    void DrillButtShakeAnimation()
    {
        // Arguments: duration, a mostly vertical strength, vibrato 10, randomness 3, snapping on
        // and no fade-out.
        transform.DOShakePosition(diggingTime, new Vector3(1, 50, 1), 10, 3, true, false)
            .OnComplete(() =>
            {
                EnableParticleContainer(false);
                // The label is refreshed before the rise so that the panel shows the new value.
                drillButtProfiText.text = businessUi.UpdateProfitLabel();
                // Skips the rise while inactive; OnEnable starts it once the bot is shown again.
                if (gameObject.activeInHierarchy)
                {
                    DrillButtMovingUpAnimation();
                }
                else
                {
                    riseOnEnable = true;
                }
            });
    }
    void DrillButtMovingUpAnimation()
    {
        EnableProfitPanel(true);
        transform.DOLocalMoveY(270, movementSpeedTime)
            .OnComplete(() =>
            {
                EnableProfitPanel(false);
                // Profit is credited only when the rise completes, so a rise killed by a hire pays
                // nothing.
                businessUi.IncreaseShaftProfit();
                if (ShaftManagerIsOn)
                {
                    DrillButtMovingDownAndShakeAnimation();
                }
                else
                {
                    SetWaiting();
                    drillButtClickEnable = true;
                }

                if (gameController == null)
                {
                    gameController = GameController.Instance;
                }

                // Only Digger_Bot advances the tutorial here; Digger_Bot2 does not.
                if (gameController.gameState.tutorialStep == GameController.TutorialStep.Digger_Bot)
                {
                    gameController.NextTutorial(false);
                }
            });

        // Cleared when the rise is scheduled, not when it ends; a hire during the rise kills it
        // and starts a new cycle.
        animationStart = false;
    }

    void OnEnable()
    {
        if (riseOnEnable)
        {
            riseOnEnable = false;
            DrillButtMovingUpAnimation();
        }
    }

    void Start()
    {
        anim = new AnimController(AnimManager.instance.drillbutt, GetComponent<MeshFilter>(), 15);
        SetWaiting();
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -10);
    }

    public void SetWaiting()
    {
        anim.setAnimation("stun", "loop", 1);
    }

    public void SetMoving()
    {
        // SetMoving can run before Start, for example through a hire, so the controller is created
        // here when needed.
        if (anim == null)
            anim = new AnimController(AnimManager.instance.drillbutt, GetComponent<MeshFilter>(), 15);
        // Random.Range on ints excludes the upper bound, so if animations[1] is 4 the skin is 1, 2
        // or 3.
        int skin = Random.Range(1, anim.anim.animations[1]);
        anim.setAnimation("still", "loop", skin);
    }

    void Update()
    {
        // This relies on Start, which Unity runs before the first Update, having created anim.
        anim.animate(-1);
    }
}
