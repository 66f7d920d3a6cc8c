/*
 * Shows an on-screen hint panel whose text is fetched from GameText by field name, with %name%
 * placeholders replaced by the bound keyboard key or controller button from SaveLoad. init must
 * run before Update, since it sets the RectTransform, animation and text, and it adds the panel to
 * a static list so languageControllerChanged can redraw every live panel. Each frame after the
 * delay runs out, Update eases position, anchor and scale a tenth of the way toward their goals,
 * using unscaled time so the panel still moves while paused. done retargets the panel to the
 * left-edge position used by fromSide and switches it to blinking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OverlayPanel : MonoBehaviour {

    AnimController anim;
    public Text theText;
    SaveLoad saveload;
    string myString;
    public float goalY;
    public float goalX;
    public float anchorGoalX;
    public float anchorGoalY;
    public float scaleGoal;
    public string type;
    public float delay;
    int id;
    public bool timeout;
    bool onRight;

    RectTransform rect;

    public static List<OverlayPanel> panels;
    static Dictionary<string, int> pq;

    // Use this for initialization
    public void init(string text, bool fromSide = false) {

        rect = GetComponent<RectTransform>();

        // A side panel goes to the middle of the left edge at offset 80 with scale 37. Otherwise
        // the panel heads for the bottom centre at height 60 with scale 70, and its anchors are
        // not set here, so Update eases them from wherever they start.
        if (fromSide) {
            goalX = 80;
            goalY = 0;
            anchorGoalX = 0;
            anchorGoalY = 0.5f;
            scaleGoal = 37;
            rect.anchorMax = rect.anchorMin = new Vector2(0, 0.5f);
            onRight = true;
        }
        else
        {
            goalX = 0;
            goalY = 60;
            scaleGoal = 70;
            anchorGoalX = 0.5f;
            anchorGoalY = 0;
        }

        saveload = GameObject.Find("GameManager").GetComponent<SaveLoad>();
        anim = new AnimController(AnimManager.instance.overlayPanel, GetComponent<MeshFilter>(), 15);
        anim.animateOnPause = true;
        anim.setAnimation("spin", "loop");
        theText = gameObject.transform.Find("Text").GetComponent<Text>();

        // The key is kept so updateText can rebuild the field name whenever the input setting
        // changes.
        myString = type = text;

        updateText();

        // One static list holds every panel so languageControllerChanged can refresh them all;
        // a panel leaves it when destroyed.
        if (panels == null) {
            panels = new List<OverlayPanel>();
        }

        panels.Add(this);
    }

    void OnDestroy()
    {
        if (panels != null) {
            panels.Remove(this);
        }
    }

    public void blink()
    {
        anim.setAnimation("blink", "loop");
    }

    public static void languageControllerChanged() {
        if (panels != null) {
            for (int i = 0; i < panels.Count; i++) {
                panels[i].updateText();
            }
        }
    }

    public void updateText() {
        if (theText != null) {
            string endString = string.Empty;

            // For example, the Spawn key with a keyboard reads the field keyboardSpawnQueue.
            if (myString == "Spawn") {
                endString = "Queue";
            }

            string theString = "keyboard" + myString + endString;

            if (saveload.useController) {
                theString = "controller" + myString + endString;
            }

            // Reads a public static field by name; if no field matches, GetField returns null and
            // this line throws.
            theText.text = (string)typeof(GameText).GetField(theString).GetValue(null);

            // Placeholders can only be substituted after the raw text is in place.
            setText(theText);
        }
    }

    public void done()
    {
        anchorGoalX = 0;
        anchorGoalY = 0.5f;
        scaleGoal = 37;
        goalX = 80;
        goalY = 0;
        onRight = true;
        blink();
    }

    // Update is called once per frame
    void Update() {
        anim.animate();

        // Because unscaled time is used, the countdown and easing still run while the game is
        // paused.
        delay -= Time.unscaledDeltaTime;

        if (delay < 0) {
            // Each frame moves a tenth of the remaining distance; from 0 toward 80 the steps are
            // 8, then 7.2, and so on, closing in without landing exactly.
            rect.anchoredPosition3D +=
            new Vector3((goalX - rect.anchoredPosition.x) / 10,
            (goalY - rect.anchoredPosition.y) / 10, 0);
            rect.anchorMin += new Vector2((anchorGoalX - rect.anchorMin.x) / 10, (anchorGoalY - rect.anchorMin.y) / 10);
            // Keeping anchorMax equal to anchorMin makes the anchor a single point, so
            // anchoredPosition is measured from it.
            rect.anchorMax = rect.anchorMin;
            rect.localScale += new Vector3((scaleGoal - rect.localScale.x) / 10, (scaleGoal - rect.localScale.y) / 10, 0);
            // The reset stops delay from growing ever more negative; the next frame's subtraction
            // takes it below zero again, so easing goes on every frame.
            delay = 0;

        }
    }


    void setText(Text theText) {
        string originalMessage = theText.text;

        // With paired % marks, the odd indices are placeholder names: "Press %left% now" splits
        // into "Press ", "left", " now", and the loop adds "Press " plus the key, then the final
        // piece is added.
        string[] words = originalMessage.Split('%');

        if (words.Length > 1) {
            originalMessage = string.Empty;

            for (int i = 1; i < words.Length; i += 2) {
                originalMessage += words[i - 1];
                originalMessage += controlKey(words[i]);
            }
            originalMessage += words[words.Length - 1];
        }

        theText.text = originalMessage;
    }

    /// <summary>
    /// Names ending in controller return SaveLoad's button text as is, and the others turn a
    /// KeyCode into display text; any unknown name yields "XMLError".
    /// </summary>
    string controlKey(string key) {
        switch (key) {
            case ("left"): {
                    return getKeyString(saveload.leftKey);
                }
            case ("right"): {
                    return getKeyString(saveload.rightKey);
                }
            case ("cameraspin"): {
                    return getKeyString(saveload.cameraSpin);
                }
            case ("cameraspincontroller"): {
                    return saveload.cameraButton;
                }
            case ("togglezoom"): {
                    return getKeyString(saveload.downKey);
                }
            case ("up"): {
                    return getKeyString(saveload.upKey);
                }
            case ("hook"): {
                    return getKeyString(saveload.launchHook);
                }
            case ("spinner"): {
                    return getKeyString(saveload.spinnerKey);
                }

            case ("hookcontroller"): {
                    return saveload.hookButton;
                }
            case ("spinnercontroller"): {
                    return saveload.spinnerButton;
                }
            case ("cancelbuilding"): {
                    return getKeyString(saveload.cancelBuilding);
                }
            case ("cancelbuildingcontroller"): {
                    return saveload.cancelButton;
                }
            case ("stratcam"): {
                    return getKeyString(saveload.stratCamKey);
                }
            case ("stratcamcontroller"): {
                    return saveload.stratCamButton;
                }
            case ("help"): {
                    return getKeyString(saveload.menuKey);
                }
            case ("confirm"): {
                    return saveload.confirmButton;
                }
        }

        return "XMLError";
    }

    /// <summary>
    /// Mouse buttons map to GameText's localized text and digit keys to their digits.
    /// </summary>
    string getKeyString(KeyCode codeIn) {
        switch (codeIn) {
            case (KeyCode.Mouse0): {
                    return GameText.leftClickText;
                }
            case (KeyCode.Mouse1): {
                    return GameText.rightClickText;
                }
            case (KeyCode.Alpha0): {
                    return "0";
                }
            case (KeyCode.Alpha1): {
                    return "1";
                }
            case (KeyCode.Alpha2): {
                    return "2";
                }
            case (KeyCode.Alpha3): {
                    return "3";
                }
            case (KeyCode.Alpha4): {
                    return "4";
                }
            case (KeyCode.Alpha5): {
                    return "5";
                }
            case (KeyCode.Alpha6): {
                    return "6";
                }
            case (KeyCode.Alpha7): {
                    return "7";
                }
            case (KeyCode.Alpha8): {
                    return "8";
                }
            case (KeyCode.Alpha9): {
                    return "9";
                }
        }

        // Any other key shows its enum name; for example, KeyCode.Space gives "Space".
        return codeIn + string.Empty;
    }
}
