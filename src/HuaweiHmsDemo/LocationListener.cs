/*
 * Wraps the success and failure callbacks of a location request in optional delegates given at
 * construction. Each listener shows a tip first, then passes the callback argument unchanged to
 * its delegate.
 */
using HuaweiHms;
using UnityEngine;

namespace HuaweiHmsDemo
{
    public class LocationSuccessListener : OnSuccessListener
    {
        public SuccessCb cb;
        public LocationSuccessListener(SuccessCb c){
            cb = c;
        }
        public override void onSuccess(AndroidJavaObject arg0)
        {
            TestTip.Inst.ShowText($"OnSuccessListener onSuccess");
            // With a null delegate, the tip is the only effect.
            if(cb!=null){
                cb(arg0);
            }
        }
    }

    public class LocationFailureListener : OnFailureListener
    {
        public FailureCb cb;
        public LocationFailureListener(FailureCb c){
            cb = c;
        }
        public override void onFailure(Exception arg0)
        {
            TestTip.Inst.ShowText($"OnFailureListener onFailure");
            if(cb!=null){
                cb(arg0);
            }
        }
    }
}
