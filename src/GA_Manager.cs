/*
 * Static wrappers around GameAnalytics that log each event to the console and send it, skipping
 * design, progression and resource events when Constant.isAmazonBuild is set. The constants supply
 * the names and categories the calls use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class GA_Manager
{
	public const string World = "Celebrity";
	public const string Point = "Episode";
	public const string Phase = "Mission";
	public const string Currency = "Coins";
	public const string RewardedVid = "RewardedVid";
	public const int RewardedforVid = 100;
	public const string LevelComplete = "LevelComplete";
	public const string InAPP = "InAPP";
	public const string Store="Store";
    static Dictionary<string, int> cs;
    /// <summary>
    /// The business event goes out whatever the build flag says, while the follow-up resource
    /// event, which credits the coins from GetCoinsForInApp, is skipped when the flag is set.
    /// </summary>
    public static void LogBusinessEvent(int amount,string itemId)
    {
		Debug.Log("Business Is:: Coins:" + amount+":"+itemId);
		GameAnalytics.NewBusinessEventGooglePlay("USD", amount,"CoinsPack", itemId, GA_Manager.InAPP, null, null);
		LogResourceEvent(GAResourceFlowType.Source, Currency, GetCoinsForInApp(itemId),GA_Manager.InAPP,itemId);
    }
	public static int GetCoinsForInApp(string inAppID)
	{
        switch (inAppID)
        {
            default:
                break;
        }
		return 0;
	}
	public static void LogDesignEvent(string eventName)
	{
        if (!Constant.isAmazonBuild)
        {
            Debug.Log("event Is:: " + eventName);
            GameAnalytics.NewDesignEvent(eventName);
		}
    }
	/// <summary>
	/// Constant.CurrEP is appended to point, so point "Episode" becomes "Episode" followed by the
	/// current episode value in both the log and the event.
	/// </summary>
	public static void LogProgressionEvent(GAProgressionStatus status,string world,string point ,string phase,int prize = 0)
	{
        if (!Constant.isAmazonBuild)
        {
			Debug.Log("Prog:: " + status.ToString() + ":" + point + Constant.CurrEP + ":" + phase);
			GameAnalytics.NewProgressionEvent(status,world, point + Constant.CurrEP, phase, prize);
        }
    }
	public static void LogResourceEvent(GAResourceFlowType flowType ,string currency, float amount, string itemType, string itemId)
	{
        if (!Constant.isAmazonBuild)
        {
			Debug.Log("resource:: " + flowType.ToString()+"::"+ currency+":"+ amount.ToString()+":"+ itemType+":"+ itemId);
			GameAnalytics.NewResourceEvent(flowType,currency, amount, itemType, itemId);
        }
    }
}
