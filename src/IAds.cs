/// <summary>
/// An ad network used by AdsManager.
/// </summary>
public interface IAds
{
    void Init();

    void LoadRewardAds(string key);

    void PlayRewardAds(string key);

    void PlayAds(string id);
}
