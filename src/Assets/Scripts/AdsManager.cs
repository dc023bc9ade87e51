/*
 * Shows ads through Unity Ads: SetStatusWithDelay schedules an interstitial that is skipped when
 * the NoAds pref is 1, and a rewarded video either adds rewardCoins to TotalMoney or calls
 * LevelComplete.inst.X2Coins, but only when watched to its end.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public enum ReachedPage { LevelComplete }

public enum RewardType { Coins, DoubleReward }

public class AdsManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the last AdsManager to wake is the one other scripts reach.
	/// </summary>
	public static AdsManager Instance;
	public float levelCompleteAdDelay;
	public int rewardCoins;
	private ReachedPage reachedPage;

	void Awake () {
		Instance = this;
	}

	public void SetStatusWithDelay(ReachedPage page, float delay)
	{
		reachedPage = page;
		// Invoke calls the method by its name, so renaming ShowInterstitial breaks this.
		Invoke("ShowInterstitial", delay);
	}

	void ShowInterstitial()
	{
		if (PlayerPrefs.GetInt("NoAds") != 1)
		{
			print("Interstitial at " + reachedPage);
			Advertisement.Show("video");
		}
	}

	public void ShowRewardedVideo(RewardType type)
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = result => {
			if (result != ShowResult.Finished)
				return;
			if (type == RewardType.Coins)
				PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + rewardCoins);
			if (type == RewardType.DoubleReward)
				LevelComplete.inst.X2Coins();
		};
		Advertisement.Show("rewardedVideo", options);
	}
}
