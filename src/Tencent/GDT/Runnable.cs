/*
 * Wraps C# code as a Java Runnable; Java calls run(), which forwards to the subclass's Run().
 */
using UnityEngine;

namespace Tencent.GDT
{
    internal abstract class Runnable : AndroidJavaProxy
    {
        #region 接口
        public abstract void Run();
        #endregion

        #region 公开方法
        internal Runnable() : base("java.lang.Runnable")
        {
        }
        #endregion

        #region 回调
        public void run()
        {
            Run();
        }
        #endregion
    }
}
