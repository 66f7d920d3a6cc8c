/*
 * Drives a sliding on/off switch. A UI Toggle's value tweens a circle to one side, swaps which of
 * two texts is shown, passes the value to the AudioManager singleton under a serialized parameter
 * name, then raises ToggleValueChangedEvent. User clicks reach SetToggleValue through the listener
 * added in Awake, and SetValue reaches it too.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using PlayFab.Internal;

public class AnimatedTextToggle : MonoBehaviour
{
    public delegate void ToggleValueChangedDelegate(bool isOn);

    public event ToggleValueChangedDelegate ToggleValueChangedEvent;

    [SerializeField]
    private Text           text1;
    [SerializeField]
    private Text           text2;
    [SerializeField]
    private Toggle         toggle;
    [SerializeField]
    private RectTransform  circleToggleRect;
    [SerializeField]
    private string         m_ExpositParameterName;

    public bool IsOn
    {
        get { return toggle.isOn; }

    }

    public void SetValue(bool isOn)
    {
        // Unity's Toggle raises onValueChanged only when isOn actually changes, so an unchanged
        // value would skip the listener. Calling SetToggleValue directly keeps visuals and audio
        // in step either way.
        bool changed = toggle.isOn != isOn;
        toggle.isOn = isOn;
        if (!changed)
            SetToggleValue(isOn);
    }

    void MoveCircleRight()
    {
        // With toggle width 200 and circle width 50 the target is −(100 − 30) = −70, reached over
        // 0.5 s. MoveCircleLeft uses +70.
        circleToggleRect.DOLocalMoveX(-((transform as RectTransform).sizeDelta.x / 2 - circleToggleRect.sizeDelta.x * 0.6f),
                                      0.5f);
        text1.gameObject.SetActive(false);
        text2.gameObject.SetActive(true);
    }

    void MoveCircleLeft()
    {
        circleToggleRect.DOLocalMoveX((transform as RectTransform).sizeDelta.x / 2 - circleToggleRect.sizeDelta.x * 0.6f, 
                                      0.5f);
        text2.gameObject.SetActive(false);
        text1.gameObject.SetActive(true);
    }

    void SetToggleValue(bool isOn)
    {
        SingletonMonoBehaviour<AudioManager>.instance.SetMuteMixerVolume(m_ExpositParameterName, isOn);

        if (isOn)
            MoveCircleLeft();
        else 
            MoveCircleRight();

        if (ToggleValueChangedEvent != null)
        {
            ToggleValueChangedEvent(isOn);
        }

    }


    void OnToggleValueChanged(bool isOn)
    {
        SetToggleValue(isOn);
    }

    void Awake()
    {
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }
}
