/*
 * Initializes Unity Ads on supported Android devices outside test mode and shows a rewarded ad on
 * request; only a fully watched ad adds 100 to Done_ScorePoints.coint, while skips and failures
 * just log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Done_AdsUnity : MonoBehaviour {



    void Awake(){


        if (Advertisement.isSupported && Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        }
    
    }


    public void ShowRewardedAd()

    {

        if (Advertisement.IsReady())

        {

            var options = new ShowOptions { resultCallback = HandleShowResult };

            // A null placement shows the default one, and nothing happens if no ad is ready yet.
            Advertisement.Show(null, options);

        }


    }

    private void HandleShowResult(ShowResult result)
    {

        switch (result)

        {

            case ShowResult.Finished:
                Done_ScorePoints.coint += 100;
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:

                Debug.LogError("The ad failed to be shown.");
                break;

        }

    }






}
