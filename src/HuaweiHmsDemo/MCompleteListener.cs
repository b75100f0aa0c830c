/*
 * Shows a tip that says whether a completed task succeeded.
 */
using HuaweiHms;
using UnityEngine;

namespace HuaweiHmsDemo
{
    public class MCompleteListener : OnCompleteListener
    {
        public override void onComplete(Task task)
        {
            if (task.isSuccessful())
            {
                TestTip.Inst.ShowText("OnCompleteListener success");
            }
            else
            {
                // On failure, the message comes from the task's exception through Java calls to
                // getException and then getMessage.
                TestTip.Inst.ShowText("OnCompleteListener fail " + task.Call<AndroidJavaObject>("getException").Call<string>("getMessage"));
            }
        }    
    }
}
