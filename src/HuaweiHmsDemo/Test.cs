/*
 * Provides a shared instance of T that the first GetInstance call creates and later calls reuse.
 */
using HuaweiHms;
using UnityEngine;

namespace HuaweiHmsDemo
{
    public abstract class Test<T> where T : new()
    {
        /// <summary>
        /// Static, so each closed type Test&lt;X&gt; keeps its own separate instance.
        /// </summary>
        private static T _inst;

        public abstract void RegistEvent(TestEvent registEvent);

        public static T GetInstance()
        {
            if (_inst != null)
            {
                return _inst;
            }
            T inst = new T();
            Test<T>._inst = inst;
            return inst;
        }
    }
}
