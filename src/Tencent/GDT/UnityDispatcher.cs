/*
 * Lets code on other threads queue actions that run later on Unity's main thread. PostTask appends
 * to postTasks under a lock. Each Update moves the queued actions into executing while holding
 * that lock and runs them after releasing it, so an action can post further actions without
 * blocking, and those run on the next frame. CheckInstance creates a persistent dispatcher object
 * at load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tencent.GDT
{
    /// <summary>
    /// 用于外部线程执行游戏逻辑
    /// </summary>
    [DisallowMultipleComponent]
    public sealed class UnityDispatcher : MonoBehaviour
    {
        /// <summary>
        /// postTasks is shared across threads and guarded by locking on the list itself; executing
        /// is touched only from Update and OnDestroy on the main thread.
        /// </summary>
        private static List<Action> postTasks = new List<Action>();
        private static List<Action> executing = new List<Action>();

        private static UnityDispatcher instance = null;

        private static UnityDispatcher Instance
        {
            get
            {
                CheckInstance();
                return UnityDispatcher.instance;
            }
        }

        /// <summary>
        /// 从外部线程投递到主线程的Dispatcher队列
        /// </summary>
        /// <param name="task">任务.</param>
        public static void PostTask(Action task)
        {
            lock (postTasks)
            {
                postTasks.Add(task);
            }
        }

        [RuntimeInitializeOnLoadMethod]
        private static void CheckInstance()
        {
            if (UnityDispatcher.instance == null && Application.isPlaying)
            {
                GameObject go = new GameObject("UnityDispatcher", typeof(UnityDispatcher));
                DontDestroyOnLoad(go);
                UnityDispatcher.instance = go.GetComponent<UnityDispatcher>();
            }
        }

        void Awake()
        {
            DontDestroyOnLoad(this);
        }

        void OnDestroy()
        {
            // Destroying the dispatcher drops queued tasks and clears instance so CheckInstance
            // can create a new one.
            lock (postTasks)
            {
                postTasks.Clear();
            }
            executing.Clear();
            instance = null;
        }

        void Update()
        {
            lock (postTasks)
            {
                int count = postTasks.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; ++i)
                    {
                        executing.Add(postTasks[i]);
                    }
                    postTasks.Clear();
                }
            }

            for (int i = 0; i < executing.Count; ++i)
            {
                Action e = executing[i];
                // An exception from one action is logged with only its message, and the remaining
                // actions in the batch still run.
                try
                {
                    e();
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message, this);
                }
            }

            executing.Clear();
        }
    }
}
