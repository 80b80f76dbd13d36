/*
 * Puts the overall cross promotion on one UI image through TapdaqManager.Instance. The small size
 * is loaded and shown in separate calls, and the large size in a single call. Each show first
 * activates the image's object, and closing only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the cross promotion on its image through TapdaqManager.
/// </summary>
public class TapdaqHandler : MonoBehaviour
{
    public Image crossPromotionImage;

    public void loadCrossPromotion(int level)
    {
        TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
    }

    public void ShowCrossPromotion(int level)
    {
        crossPromotionImage.gameObject.SetActive(true);
        TapdaqManager.Instance.ShowCrosspromotionAd(crossPromotionImage, AdTypes.CPOverAll, AdSizes.Small);
    }

    public void ShowPHCrossPromotion(int level)
    {
        TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
        crossPromotionImage.gameObject.SetActive(true);
        TapdaqManager.Instance.ShowCrosspromotionAd(crossPromotionImage, AdTypes.CPOverAll, AdSizes.Large);
    }

    public void CloseMenuAd()
    {
        crossPromotionImage.gameObject.SetActive(false);
    }
}
