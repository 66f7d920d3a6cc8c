/*
 * Slides this object up from y = -120 to its placed position at 180 units per second; Lerp clamps
 * the fraction, so it then stays put. logoDown swaps the two ends and restarts the clock, which
 * slides it back down.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyrightCanvas : MonoBehaviour
{
	Vector3 startPos;
	Vector3 endPos;

	float journeyDist;
	float startTime;
	float logoSpeed = 180;

	// Use this for initialization
	void Start()
	{
		startPos = new Vector3(transform.position.x, -120, 0);
		endPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		journeyDist = Vector3.Distance(startPos, endPos);

		string topRated = string.Empty;
		transform.Find("copyright").GetComponent<Text>().text = GameText.copyrightText+topRated;
		transform.Find("PressToStart").GetComponent<Text>().text = GameText.pressToStartText;
		startTime = Time.time;
	}

	void Update()
	{
		float distCovered = (Time.time - startTime) * logoSpeed;
		float fracJourney = distCovered / journeyDist;

		transform.position = Vector3.Lerp(startPos, endPos, fracJourney);
	}

	public void logoDown()
	{
		Vector3 tempStart = startPos;
		startPos = endPos;
		endPos = tempStart;
		startTime = Time.time;
	}
}
