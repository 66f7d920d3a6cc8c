/*
 * A tab whose Button click raises the base clickEvent. SetTabActive makes the selected tab's
 * button non-interactable and shows or hides its content. TabButton fetches the Button lazily, so
 * it works even before Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using PlayFab;

[RequireComponent(typeof(Button))]
public class UITab : UITabController.AbstractUITab
{
	[ SerializeField ]
	private Text titleText;

	private Button button;

	private Button TabButton
	{
		get
		{
			if (button == null)
			{
				button = GetComponent<Button>();
			}
			return button;
		}
	}

	private void OnClick()
	{
		OnTabClick();
	}

	public override void SetTabActive( bool active )
	{
		TabButton.interactable = !active;

		if (content != null)
		{
			content.SetActive( active );
		}
	}

	public void SetText(string text)
	{
		titleText.text = text;
	}

	void Awake()
	{
		TabButton.onClick.AddListener(OnClick);
	}
}
