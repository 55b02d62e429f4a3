/*
 * Call reads the saved "removeAds" flag but takes no action either way.
 */
using UnityEngine;

public class ChartCall : MonoBehaviour {
	
	void Call()	{
		if (PlayerPrefs.GetInt ("removeAds") == 0) {
		}
	}
	void CallRequest()
	{
	}
}
