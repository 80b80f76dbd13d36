using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test screen whose public methods are called from UI buttons. Each Show call uses the same ad
/// type and size as its Request counterpart.
/// </summary>
public class TapdaqDemoGUI : MonoBehaviour {

	public Image overallImg;
	public Image categoryImg;
	public Image overallImgLarge;
	public Image categoryImgLarge;
	public Text rewardtxt;
	TapdaqManager mgr;


	void Start () {
		// Every handler below uses mgr, which is only assigned here.
		mgr = TapdaqManager.Instance;
	}

	// Call back for crosspromotion and video adverts
	// event that tells us the advert has been loaded
	public void OnAdAvailable(AdTypes type, AdSizes AdSize)
	{
		Debug.Log ("Demo: Ad Is Available. [Type: " + type.ToString() + ", Size: " + AdSize);
		if (type == AdTypes.CPOverAll)
		{
		}
		else if (type == AdTypes.CPCategory)
		{
		}
	}

	// Call back after initialisation to notify we are ready to go.
	public void onTapdaqInitialized()
	{
	}

	/// <summary>
	/// OnAdAvailable and onTapdaqInitialized are handed to the manager as its callbacks.
	/// </summary>
	public void Init()
	{
		Debug.Log ("Demo: Init");
		// Initialize Tapdaq - only once per run for the app.
		mgr.InitTapdaq(OnAdAvailable, onTapdaqInitialized);
	}

	// Request Adverts
	public void RequestoverAll()
	{
		// eg. Demo scene - request new overall image
		mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
	}

	public void RequestoverAllLarge()
	{
		// eg. Demo scene - request new overall image
		mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
	}

	public void RequestCategory()
	{
		// eg. Demo scene - request new category image
		mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small);
	}

	public void RequestCategoryLarge()
	{
		// eg. Demo scene - request new category image
		mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
	}


	// Show Adverts on the images
	public void ShowOverAll()
	{
		mgr.ShowCrosspromotionAd(overallImg,AdTypes.CPOverAll, AdSizes.Small);
	}

	public void ShowOverAllLarge()
	{
		mgr.ShowCrosspromotionAd(overallImgLarge, AdTypes.CPOverAll, AdSizes.Large);


	}

	public void ShowCategory()
	{
		mgr.ShowCrosspromotionAd(categoryImg, AdTypes.CPCategory, AdSizes.Small);
	}

	public void ShowCategoryLarge()
	{
		mgr.ShowCrosspromotionAd(categoryImgLarge, AdTypes.CPCategory, AdSizes.Large);
	}

	public void ClickOverAll()
	{
		// Both click handlers send the same "GetItNow" action and differ only by ad type.
		mgr.CrosspromotionAction("GetItNow",AdTypes.CPOverAll);
	}

	public void ClickCategory()
	{
		mgr.CrosspromotionAction("GetItNow",AdTypes.CPCategory);
	}


	public void LoadInterstitial()
	{
		mgr.LoadAd(AdTypes.Interstitial);
	}

	public void ShowInterstitial()
	{
		mgr.ShowInterstitial ();
	}

	public void LoadVideo()
	{
		mgr.LoadAd(AdTypes.Video);
	}

	public void ShowVideo()
	{
		mgr.ShowVideo ();
	}

	public void LoadRewardedVideo()
	{
		mgr.LoadAd(AdTypes.Rewarded);
	}

	public void ShowRewardedVideo()
	{ 
		// RewardUser is passed as the callback that receives the reward.
		mgr.ShowRewardedVideo ( RewardUser );
	}

	public void RewardUser( Tapdaq.TDVideoReward videoReward ) {
		// A reward amount of 5 shows as "Reward:==5".
		rewardtxt.text = "Reward:=="+videoReward.RewardAmount;
	} 

	public void isRewardedAdready()
	{
		// This only logs readiness. It neither loads nor shows an ad.
		Debug.Log ("Demo: isRewardedAdReady"+ mgr.IsRewardedAdReady());
	}

	void OnGUI ()
	{
		
	}
}
