// Stand-in for the Adfurikun ad SDK: no ad network here. A banner request prints; an
// interstitial prints and reports its close (AdfurikunIntersAdClose) to the object it was given;
// a movie reward plays at once and sends pop_modal to the object set by SetAdManager.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
    public void showBannerAd(int index) => Debug.Log("Adfurikun: banner ad " + index);

    public void showIntersAd(GameObject target, int index)
    {
        Debug.Log("Adfurikun: interstitial ad " + index);
        target.SendMessage("AdfurikunIntersAdClose", index);
    }

    public void cancelIntersAd() => Debug.Log("Adfurikun: interstitial cancelled");
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public static AdfurikunMovieRewardUtility instance;
    GameObject adManager;

    void Awake() => instance = this;

    public void SetAdManager(GameObject target) => adManager = target;

    public void playMovieReward()
    {
        Debug.Log("Adfurikun: movie reward played");
        if (adManager != null) adManager.SendMessage("pop_modal");
    }
}
