/*
 * Initializes Unity Ads in test mode on start and at once tries to show the rewardedVideo
 * placement, logging how the view ended.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class rewardedvideoads : MonoBehaviour {

    public float coinsAd;
	// Use this for initialization
	void Start () {

       
        Advertisement.Initialize("YOUR_GAME_ID", true);
        PlayAd();
	}
	
    public void PlayAd()
    {
        // If ads aren't ready yet, nothing is shown and no later attempt is scheduled.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });

        }
    }
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            // Only logs; coinsAd is not changed here.
            case ShowResult.Finished:
                Debug.Log("Players get coins");

                break;

            case ShowResult.Skipped:
                Debug.Log("Player did not watch");

                break;

            case ShowResult.Failed:
                Debug.Log("Player failed to lunch");

                break;
        }

    }
 
}
