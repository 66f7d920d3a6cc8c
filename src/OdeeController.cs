/*
 * Moves the collecting character along the mine: from the launch pad it walks to each unlocked
 * shaft in turn, takes that shaft's profit, shakes in place while extracting, then turns and walks
 * back to the pad and starts the next trip, each tween's completion starting the next step. Trip
 * speeds are chosen so a full round fits inside the rocket wait time. Progress goes to the handler
 * set by SetHandler, and GameController's static events start the loop and stop it for the loading
 * panel. indexOfBusinessList is the shared cursor of the next shaft, and the carried profit builds
 * up in odeeProfit.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class OdeeController : MonoBehaviour
{
    [SerializeField]
    private GameObject odeeProfitPanel;

    [SerializeField]
    private UnityEngine.UI.Text odeeProfitLabel;

    [SerializeField]
    private GameController gameController;

    [SerializeField]
    private float m_OdeeDefaultMoveSpeed = 1.8f;

    [SerializeField]
    private float m_OdeeDefaultExtactsSpeed = 3f;

    /// <summary>
    /// Holds a time budget in seconds for one full trip, set from the rocket wait time minus the
    /// move time.
    /// </summary>
    [SerializeField]
    private float m_RocketSpeed = 30f;

    private float _odeeMoveSpeed;

    private float _odeeExtactsSpeed;

    private Vector3 _startPos;

    private float _comebackTime;

    private AnimController anim;

    private int unlockedBusinessesCount = 1;

    private int indexOfBusinessList = 0;

    private double odeeCapacity;

    private double odeeProfit;

    private bool firstTime = true;

    private List<float> businessXPositions = new List<float>();

    private Handler handler;

    public delegate bool Handler(Result result, int shaftIndex);

    public enum Result
    {
        OdeeIsOnShaft,
        OdeeIsOnLaunchPad,
        OdeeContinues
    }

    public double OdeeProfit
    {
        get { return odeeProfit; }
    }

    public void InitializeBusinessPositions(List<float> businessXPositions, int unlockedBusinessesCount, float odeeMoveTime)
    {
        this.businessXPositions = businessXPositions;
        this.unlockedBusinessesCount = unlockedBusinessesCount;
        // The time budget is the rocket wait less the given move time; the positions list is
        // stored, but shaft targets are read from the constant mine positions.
        m_RocketSpeed = DiggerJConstants.Constants.rocketWaitTime - odeeMoveTime;
    }

    public void UpdateOdeeMoveTime(float odeeMoveTime)
    {
        m_RocketSpeed = DiggerJConstants.Constants.rocketWaitTime - odeeMoveTime;
    }

    /// <summary>
    /// A newly unlocked shaft extends the route; a trip under way keeps its place and goes on to it.
    /// </summary>
    public void IncreseIndexOfBusiness()
    {
        unlockedBusinessesCount++;
    }

    public void ResetOdeePosition()
    {
        unlockedBusinessesCount = 1;
        // Only the depth coordinate, shaft count and profit change here; the x position and any
        // running tween are left as they are.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -30);
        this.odeeProfit = 0;
        odeeProfitLabel.text = "0";
    }

    public void SetHandler(Handler handler)
    {
        this.handler = handler;
    }

    public double GetOdeeCapacity()
    {
        return this.odeeCapacity;
    }

    public void EnableOdeeprofitPanel(bool enable)
    {
        odeeProfitPanel.SetActive(enable);
    }

    public void IncreasOdeeProfit(double profitToAdd)
    {
        odeeProfit += profitToAdd;
    }

    public void ShowOdeeProfitPanel()
    {
        odeeProfitLabel.text = NumberUtils.GetNumberString(odeeProfit, false, false, 1e+06);
    }

    public void ResetOdeeProfitLabel()
    {
        odeeProfitLabel.text = "0";
    }

    public void ResetOdeeProfit()
    {
        odeeProfit = 0;
    }

    private void SetResult(Result result, int shaftIndex)
    {
        if (handler != null)
        {
            handler(result, shaftIndex);
        }
    }

    private void OdeeGoesToShaftAnimation()
    {
        // Default timings cost move plus extract seconds per shaft: 1.8 and 3 give 4.8, so five
        // shafts take 24 seconds and fit a 30-second budget. Seven take 33.6, reaching budget
        // minus 1, so extraction drops to 0.75 and moving takes 30 / 7 - 0.75 - 0.05, about 3.49,
        // making a round about 29.65 seconds.
        float tripTime = m_OdeeDefaultMoveSpeed * GameController.Instance.GetUnlockedShaftCount() + m_OdeeDefaultExtactsSpeed * GameController.Instance.GetUnlockedShaftCount();
        if (tripTime >= m_RocketSpeed - 1)
        {
            _odeeExtactsSpeed = m_OdeeDefaultExtactsSpeed / 4f;
            _odeeMoveSpeed = m_RocketSpeed / GameController.Instance.GetUnlockedShaftCount() - _odeeExtactsSpeed - 0.05f;
        }
        else
        {
            _odeeExtactsSpeed = m_OdeeDefaultExtactsSpeed;
            _odeeMoveSpeed = m_OdeeDefaultMoveSpeed;
        }

        transform.DOLocalMoveX(DiggerJConstants.Constants.mineXPositions[indexOfBusinessList], _odeeMoveSpeed)
            .OnComplete(() =>
            {
                anim.setAnimation("still", "loop", 1);
                gameController.Businesses[indexOfBusinessList].ProvideShaftProfit(this);
                OdeeExtacts();
                // The increment comes after the shake has started; the shake's completion runs
                // later and so already reads the next shaft's index.
                indexOfBusinessList++;
            });
    }

    private void OdeeReset()
    {
        anim.setAnimation("still", "loop", 1);
        transform.DOKill();
        // A zero comeback time makes the next walk back to the pad instant, until
        // OdeeGoesToLaunchPad sets it to 1 again.
        _comebackTime = 0;
    }

	private void OdeeExtacts()
	{
        transform.DOShakePosition(_odeeExtactsSpeed, new Vector3(1f, 1f, 1f), 1, 1f, true, false)
        .OnComplete(() =>
            {
                // If more unlocked shafts remain, the next index is reported and the walk goes on;
                // otherwise the character turns around and heads for the pad.
                if (indexOfBusinessList < unlockedBusinessesCount)
                {
                    SetResult(Result.OdeeContinues, indexOfBusinessList);
                    OdeeGoesToShaftAnimation();
                    anim.setAnimation("run", "loop", 1);
                }
                else
                {
                    transform.DORotate(new Vector3(transform.rotation.x, 180, transform.rotation.z), 0.002f, RotateMode.Fast)
                    .OnComplete(() =>
                        {
                            OdeeGoesToLaunchPadAnimation();
                        });
                }
            });
	}

    private void OdeeGoesToLaunchPadAnimation()
    {
        odeeProfitPanel.transform.rotation = new Quaternion(transform.rotation.x, 0, transform.rotation.z, 1);
        anim.setAnimation("run", "loop", 1);
        Sequence sequence = DOTween.Sequence();
        // On arrival the cursor is set to 0 before the handler hears OdeeIsOnLaunchPad, so the
        // handler always receives index 0, and a new trip starts at once.
        sequence.Append(transform.DOLocalMoveX(-3400, _comebackTime)).OnComplete(() =>
        {
            anim.setAnimation("still", "loop", 1);
            indexOfBusinessList = 0;
            OdeeRotatesAnimation();
            SetResult(Result.OdeeIsOnLaunchPad, indexOfBusinessList);
            OdeeGoesToShaftAnimation();
        });
    }

    /// <summary>
    /// Jumps to the pad almost at once, for every start after the first, and sets the walk-back
    /// time to 1 second for later trips.
    /// </summary>
    private void OdeeGoesToLaunchPad()
    {
        odeeProfitPanel.transform.rotation = new Quaternion(transform.rotation.x, 0, transform.rotation.z, 1);
        anim.setAnimation("run", "loop", 1);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMoveX(-3400, 0.001f)).OnComplete(() =>
        {
            anim.setAnimation("still", "loop", 1);
            _comebackTime = 1;
            indexOfBusinessList = 0;
            OdeeRotatesAnimation();
            SetResult(Result.OdeeIsOnLaunchPad, indexOfBusinessList);
            OdeeGoesToShaftAnimation();
        });
    }

    private void OdeeRotatesAnimation()
    {
        odeeProfitPanel.transform.rotation = new Quaternion(transform.rotation.x, 180, transform.rotation.z, 1);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DORotate(new Vector3(transform.rotation.x, 0, transform.rotation.z), 0.002f, RotateMode.Fast)).OnComplete(() =>
        {
            anim.setAnimation("run", "loop", 1);
        }); 
    }

    private void Start()
    {
        _odeeMoveSpeed = m_OdeeDefaultMoveSpeed;
        _odeeExtactsSpeed = m_OdeeDefaultExtactsSpeed;
        _comebackTime = 1;
        _startPos = transform.position;
        unlockedBusinessesCount = gameController.GetUnlockedShaftCount();
        anim = new AnimController(AnimManager.instance.odee, GetComponent<MeshFilter>(), 15);
        int animID = UnityEngine.Random.Range(1, anim.anim.animations[1]);
        anim.setAnimation("run", "loop", 1);
    }

    private void Update()
    {
        anim.animate(-1f);
    }

    /// <summary>
    /// Clears the cursor and profit and kills running tweens so no trip carries on behind the
    /// loading panel.
    /// </summary>
    private void LoadingPanelEventListener()
    {
        indexOfBusinessList = 0;
        odeeProfit = 0;
        odeeProfitLabel.text = "0";
        OdeeReset();
    }

    /// <summary>
    /// The first start walks on from wherever the character stands; later starts jump to the pad
    /// first. anim can still be null if this event arrives before Start.
    /// </summary>
    private void StartOdeeMoveEventListener()
    {
        if (firstTime)
        {
            firstTime = false;
            if (anim != null)
            {
                anim.setAnimation("run", "loop", 1);
            }
            OdeeGoesToShaftAnimation();
        }
        else
        {
            OdeeGoesToLaunchPad();
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static events from reaching a
    /// disabled character.
    /// </summary>
    private void OnEnable()
    {
        GameController.ShowLoadingPanelEvent += LoadingPanelEventListener;
        GameController.StartOdeeMoveDelegate += StartOdeeMoveEventListener;
    }

    private void OnDisable()
    {
        GameController.ShowLoadingPanelEvent -= LoadingPanelEventListener;
        GameController.StartOdeeMoveDelegate -= StartOdeeMoveEventListener;
    }
}
