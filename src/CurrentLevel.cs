/*
 * Runs the waypoint sequence of one level. Init re-enables every waypoint, marks them all red,
 * then turns the first green and points the radar at it. Each WayPointFinished call hides the
 * current waypoint and advances to the next. Once the index passes the last waypoint, the finish
 * zone is shown and the level is flagged as complete. currentWaypointActive starts at -1 so the
 * first ShowNext has nothing to hide.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentLevel : MonoBehaviour 
{
	public bool ISDEBUG = true;
	public List<GameObject> WayPointList;
	public GameObject FinishZone;
	public Transform PlayerStartpos;
	public int currentWaypointActive = -1;
	bool isAllWaypointChecked;

	public bool IsAllWaypointsChecked() {return isAllWaypointChecked;}

	public string GetCurrentLevelName() { return this.transform.name; } 

	public Transform GetPlayerStartPos() {return PlayerStartpos; }

	public void Init ()
	{
		if (ISDEBUG) { Debug.Log ("CurrentLevel Init"); }
		currentWaypointActive = -1;
		isAllWaypointChecked = false;
		if (ISDEBUG) { Debug.Log ("currentWaypointActive = " + currentWaypointActive); }

		// An empty list or any null entry stops Init here, so ShowNext can index WayPointList
		// without null checks; the counter and flag above are already reset by then.
		if (!CheckAllExists ()) { return; }
		UnHideAllWaypoints ();
		SwitchAllToRed ();
		ShowNext ();
	}

	void RefreshGUI(string val, string val2)
	{
		if (WaypointGUIrefresh.Instance)
		{
			WaypointGUIrefresh.Instance.Set(val, val2);
		}
		else {Debug.LogError("CurrentLevel RefreshGUI WaypointGUIrefresh.Instance==null");}
	}

	void ShowFinishZone(bool isShow)
	{
		if (FinishZone == null)	{Debug.LogError("CurrentLevel ShowFinisZone FinishZone == null"); return;}
		FinishZone.SetActive(isShow);

		if (RadarCtrl.Instance)
		{
			RadarCtrl.Instance.SetTarget(FinishZone.transform);
		}

	}

	public void WayPointFinished() {ShowNext();}

	void ShowNext ()
	{
		// -1 means no waypoint has been shown yet, so there is none to hide.
		if (currentWaypointActive != -1) 
		{					
			WayPointList [currentWaypointActive].SetActive (false);
		}

		currentWaypointActive++;
		// The GUI gets the number of passed waypoints and the total: with three waypoints it shows
		// "0" and "3" after Init and "1" and "3" after the first is passed.
		RefreshGUI(currentWaypointActive.ToString(), WayPointList.Count.ToString());

		// An index equal to Count means every waypoint is passed; the radar target then moves to
		// the finish zone instead of a waypoint.
		if (currentWaypointActive >= WayPointList.Count) 
		{
			Debug.Log ("AllWaypointsFinished");
			ShowFinishZone(true);
			isAllWaypointChecked = true;

			if (ScModTutorial.Instance)
			{
				ScModTutorial.Instance.isAllCheked = true;
			}
			return;
		}

		WaypointSwitcher tmpswitcher = WayPointList [currentWaypointActive].GetComponent<WaypointSwitcher> ();

		if (tmpswitcher) 
		{
			tmpswitcher.ShowGreen ();
		} 
		else 
		{
			Debug.LogError ("ShowNext: swittcher component not finded");
		}

		if (RadarCtrl.Instance)
		{
			RadarCtrl.Instance.SetTarget(WayPointList [currentWaypointActive].transform);
		}
		else {Debug.LogError ("CurrentLevel ShowNext RadarCtrl.Instance == null");}


	}

	void UnHideAllWaypoints ()
	{
		if (ISDEBUG) { Debug.Log ("Un Hide All Waypoints "); }

		// Waypoints hidden during the previous run are shown again before being reset to red.
		for (int num = 0; num < WayPointList.Count; num++) 
		{
			if (WayPointList [num] != null) 
			{					
				WayPointList [num].SetActive (true);
			}
		}
	}

	void SwitchAllToRed ()
	{
		if (ISDEBUG) { Debug.Log ("Switch All to red waypoints  "); }
		for (int num = 0; num < WayPointList.Count; num++) 
		{
			if (WayPointList [num] != null) 
			{
				WaypointSwitcher script = WayPointList [num].GetComponent<WaypointSwitcher> ();
				if (script != null) {
					script.ShowRed ();			
				} else {
					Debug.LogError ("swittcher not find in " + num + "  waypoint");
				}			
			} 
		}
	}

	bool CheckAllExists()
	{
		if (WayPointList.Count <= 0)// check to empty list
		{
			Debug.LogError("CurrentLevel CheckAllExists WayPointList.Count <= 0");
			return false;
		}

		for (int num = 0; num < WayPointList.Count; num++) 
		{
			if (WayPointList [num] == null)// check to empty wayppint 
			{
				Debug.LogError("CurrentLevel CheckAllExists WayPointList[num] "+num+"-Is null");
				return false;
			}

		}
		return true;
	}
	void Start () 
	{
	}

	void Update () {
	
	}
}
