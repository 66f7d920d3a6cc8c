/*
 * Keeps a list of tabs with at most one selected. Awake registers each serialized tab's click and
 * deactivates it, and Start selects startTab if it is in the list. Clicks and SelectTab both go
 * through setCurrentTab, which deactivates the previous tab, raises TabUnselectEvent, activates
 * the new tab and raises TabSelectEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITabController : MonoBehaviour
{
	public delegate void TabSelectDelegate( AbstractUITab tab );

	public delegate void TabUnselectDelegate( AbstractUITab tab );

	public event TabSelectDelegate   TabSelectEvent;
	public event TabUnselectDelegate TabUnselectEvent;

	[ SerializeField ]
	private List<AbstractUITab> tabs     = new List<AbstractUITab>();
	[ SerializeField ]
	private AbstractUITab       startTab = null;

	[ SerializeField ]
	private Transform           tabsRoot;

	private AbstractUITab       selectedTab = null;

	public void AddTab( AbstractUITab tab )
	{
		// Null and already listed tabs are ignored, so no tab gets a second click handler. Unlike
		// in initTabs, added tabs are not deactivated here.
		int tabIndex = tabs.IndexOf( tab );

		if (tab != null && tabIndex == -1)
		{
			tab.transform.SetParent( tabsRoot, false );
			registerTabClickEvent( tab );
			tabs.Add( tab );
		}
	}

	public void SelectTab( int index )
	{
		// An index outside 0..Count−1 throws ArgumentOutOfRangeException from the List indexer.
		setCurrentTab( tabs[index] );
	}

	public void SetTabVisible( int tab, bool active )
	{
		tabs[tab].gameObject.SetActive( active );
	}

	public int GetTabIndex( AbstractUITab tab )
	{
		for (int i = 0 ; i < tabs.Count ; i++)
		{
			if (tabs[i] == tab)
			{
				return i;
			}
		}

		return -1;
	}

	private void OnTabClicked( AbstractUITab clickedTab )
	{
		setCurrentTab( clickedTab );
	}

	private void setCurrentTab( AbstractUITab tab )
	{
		// Selecting the tab that is already selected still deactivates and reactivates it and
		// raises both events.
		if (selectedTab != null)
		{
			selectedTab.SetTabActive( false );
			InvokeTabUnselectEvent( selectedTab );
		}

		tab.SetTabActive( true );

		selectedTab = tab;

		InvokeTabSelectEvent( selectedTab );
	}

	private void InvokeTabSelectEvent( AbstractUITab tab )
	{
		if (TabSelectEvent != null)
		{
			TabSelectEvent( tab );
		}
	}

	private void InvokeTabUnselectEvent( AbstractUITab tab )
	{
		if (TabUnselectEvent != null)
		{
			TabUnselectEvent( tab );
		}
	}

	private void registerTabClickEvent( AbstractUITab tab )
	{
		tab.clickEvent += OnTabClicked;
	}

	private void unregisterTabClickEvent( AbstractUITab tab )
	{
		tab.clickEvent -= OnTabClicked;
	}


	private void initTabs()
	{
		foreach (AbstractUITab tab in tabs)
		{
			registerTabClickEvent( tab );

			tab.SetTabActive( false );
		}
	}

	void Awake()
	{
		initTabs();
	}

	void Start()
	{
		int i = GetTabIndex( startTab );

		if (i != -1)
		{
			SelectTab( i );
		}
	}


	/// <summary>
	/// Base for tabs: subclasses decide how SetTabActive shows them and call OnTabClick to notify
	/// the controller.
	/// </summary>
	public abstract class AbstractUITab : MonoBehaviour
	{
		public delegate void TabClickDelegate( AbstractUITab tab );

		public event TabClickDelegate clickEvent;
		
		public GameObject content;

		public abstract void SetTabActive( bool active );

		protected void OnTabClick()
		{
			if (clickEvent != null)
			{
				clickEvent( this );
			}
		}
	}
}
