/*
 * Carries an ad error code and message, either read from a Java error object through getErrorCode
 * and getErrorMsg or passed in directly; the empty constructor leaves code 0 and message null.
 */
using UnityEngine;
using System;

namespace Tencent.GDT
{
    public class AdError
    {
        private int code;
        private string msg;

        internal AdError(AndroidJavaObject proxy)
        {
            code = proxy.Call<int>("getErrorCode");
            msg = proxy.Call<string>("getErrorMsg");
        }

        internal AdError(int errCode, String msg)
        {
            this.code = errCode;
            this.msg = msg;
        }

        internal AdError()
        {
        }


        public int GetErrorCode()
        {
            return this.code;
        }

        public string GetErrorMsg()
        {
            return this.msg;
        }
    }
}
