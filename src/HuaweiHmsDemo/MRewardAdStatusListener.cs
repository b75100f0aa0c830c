using HuaweiHms;

namespace HuaweiHmsDemo
{
    /// <summary>
    /// The reward of a shown HMS reward ad runs LoadRewardManager's callback.
    /// </summary>
    public class MRewardAdStatusListener : RewardAdStatusListener
    {
        public override void onRewarded(Reward reward)
        {
            LoadRewardManager.Instance.OnReward?.Invoke();
        }
    }
}
