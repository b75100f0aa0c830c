// Stand-in for Huawei HMS's Unity bindings (not the real SDK): every reward ad fills, plays and rewards.
// Each step is written to standard output ("[hms] ..."); callbacks are posted through the project's
// UnityDispatcher.PostTask, as the SDK calls back from another thread, so they run on a later frame.
using System;
using Tencent.GDT;
using UnityEngine;

namespace HuaweiHms
{
    internal static class HmsOut
    {
        internal static void Write(string line)
        {
            Console.WriteLine("[hms] " + line);
        }

        internal static void Post(string who, string callback, Action action)
        {
            UnityDispatcher.PostTask(() =>
            {
                Write(who + " -> " + callback);
                action();
            });
        }
    }

    // Java's exception, as the listeners receive it (named so, like the Java class, in this namespace).
    public class Exception : AndroidJavaObject
    {
        private readonly string message;

        /// <summary>
        /// With no message, getMessage gives an empty string here, whereas Java's no-argument
        /// Exception returns null from getMessage.
        /// </summary>
        public Exception() : this("")
        {
        }

        public Exception(string message) : base("java.lang.Exception")
        {
            this.message = message ?? "";
        }

        public string getMessage()
        {
            return message;
        }
    }

    public class Task : AndroidJavaObject
    {
        private readonly bool successful;

        public Task() : this(true)
        {
        }

        /// <summary>
        /// isSuccessful returns the flag fixed at construction, true by default, whereas the real
        /// Task reports the outcome of its asynchronous work.
        /// </summary>
        public Task(bool successful) : base("com.huawei.hmf.tasks.Task")
        {
            this.successful = successful;
        }

        public bool isSuccessful()
        {
            return successful;
        }
    }

    public abstract class OnSuccessListener : AndroidJavaProxy
    {
        protected OnSuccessListener() : base("com.huawei.hmf.tasks.OnSuccessListener")
        {
        }

        public abstract void onSuccess(AndroidJavaObject arg0);
    }

    public abstract class OnFailureListener : AndroidJavaProxy
    {
        protected OnFailureListener() : base("com.huawei.hmf.tasks.OnFailureListener")
        {
        }

        public abstract void onFailure(Exception arg0);
    }

    public abstract class OnCompleteListener : AndroidJavaProxy
    {
        protected OnCompleteListener() : base("com.huawei.hmf.tasks.OnCompleteListener")
        {
        }

        public abstract void onComplete(Task task);
    }

    public class Context : AndroidJavaObject
    {
        public Context() : base("android.content.Context")
        {
        }
    }

    public class AdParam
    {
        public class Builder
        {
            public AdParam build()
            {
                return new AdParam();
            }
        }
    }

    public class Reward : AndroidJavaObject
    {
        public Reward() : base("com.huawei.hms.ads.reward.Reward")
        {
        }
    }

    public abstract class RewardAdLoadListener : AndroidJavaProxy
    {
        protected RewardAdLoadListener() : base("com.huawei.hms.ads.reward.RewardAdLoadListener")
        {
        }

        public virtual void onRewardAdFailedToLoad(int errorCode)
        {
        }

        public virtual void onRewardedLoaded()
        {
        }
    }

    public abstract class RewardAdStatusListener : AndroidJavaProxy
    {
        public const int ERROR_CODE_NOT_LOADED = 2;

        protected RewardAdStatusListener() : base("com.huawei.hms.ads.reward.RewardAdStatusListener")
        {
        }

        public virtual void onRewardAdClosed()
        {
        }

        public virtual void onRewardAdFailedToShow(int errorCode)
        {
        }

        public virtual void onRewardAdOpened()
        {
        }

        public virtual void onRewarded(Reward reward)
        {
        }
    }

    public class RewardAd : AndroidJavaObject
    {
        private readonly string who;
        private bool loaded;

        public RewardAd(Context context, string adId) : base("com.huawei.hms.ads.reward.RewardAd")
        {
            who = "RewardAd(" + adId + ")";
        }

        public void loadAd(AdParam adParam, RewardAdLoadListener listener)
        {
            HmsOut.Write(who + ".loadAd()");
            // Loading always succeeds here and onRewardAdFailedToLoad is never called, though the
            // real SDK reports load failures through it.
            HmsOut.Post(who, "onRewardedLoaded", () =>
            {
                loaded = true;
                listener?.onRewardedLoaded();
            });
        }

        public bool isLoaded()
        {
            return loaded;
        }

        public void show(Context context, RewardAdStatusListener listener)
        {
            HmsOut.Write(who + ".show()");
            if (!loaded)
            {
                HmsOut.Post(who, "onRewardAdFailedToShow",
                    () => listener?.onRewardAdFailedToShow(RewardAdStatusListener.ERROR_CODE_NOT_LOADED));
                return;
            }
            loaded = false;
            HmsOut.Post(who, "onRewardAdOpened", () => listener?.onRewardAdOpened());
            // onRewarded follows the opening at once, with no viewing by the user, unlike the real
            // SDK, which rewards only once the ad's reward condition is met.
            HmsOut.Post(who, "onRewarded", () => listener?.onRewarded(new Reward()));
            HmsOut.Post(who, "onRewardAdClosed", () => listener?.onRewardAdClosed());
        }
    }
}
