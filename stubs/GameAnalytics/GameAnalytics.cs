// Stand-in for the GameAnalytics SDK (an analytics service): prints each event it gets as "[analytics] ...".
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
    public enum GAResourceFlowType { Undefined, Source, Sink }

    /// <summary>
    /// Each method here only prints through Host.Log, while the GameAnalytics SDK records the event
    /// and sends it to its service.
    /// </summary>
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) { Host.Log("[analytics] design " + eventName); }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
        {
            Host.Log("[analytics] progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Host.Log("[analytics] resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
        }

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
            Host.Log("[analytics] business " + amount + " " + currency + " " + itemType + ":" + itemId + " " + cartType);
        }
    }
}
