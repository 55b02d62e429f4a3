/*
 * A component whose lifecycle and video hooks are all empty, so attaching it has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertisementTest : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}

	public void VideSimple()
	{
	}

    void VideoReward()
    {
    }

	private void OnGUI()
	{
    }
}
