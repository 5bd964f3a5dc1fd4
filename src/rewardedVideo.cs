/*
 * Polls a saved flag every frame; when it reads "true", the flag is cleared and 5000 is added to
 * the saved cash total.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardedVideo : MonoBehaviour {
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetString ("GetReward").Equals ("true")) {
			// Clearing the flag first keeps the next frame from paying the same reward again.
			PlayerPrefs.SetString("GetReward" , "false");
			PlayerPrefs.Save();
			PlayerPrefs.SetInt ("cashEarned", PlayerPrefs.GetInt ("cashEarned") + 5000);
			PlayerPrefs.Save ();
		}
    }

	public void rewardedVideoFtn(){

		print ("calling video ad here");

	}

}
