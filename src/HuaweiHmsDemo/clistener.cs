/*
 * Shows a tip that says whether a completed task succeeded, with the exception's message on
 * failure.
 */
using HuaweiHms;
using UnityEngine;
using JsonData = LitJson.JsonData;
using JsonMapper =  LitJson.JsonMapper;
namespace HuaweiHmsDemo
{
    public class clistener : OnCompleteListener
    {
        public override void onComplete(Task task)
        {
            if(task.isSuccessful())
            {
                TestTip.Inst.ShowText("success");
            }else
            {
                // The message comes from Java calls getException then getMessage and is appended
                // with no separator.
                TestTip.Inst.ShowText("fail"+task.Call<AndroidJavaObject>("getException").Call<string>("getMessage"));
            }
        }
    }
  
}
