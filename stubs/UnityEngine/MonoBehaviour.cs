// Stand-in for Unity's UnityEngine.MonoBehaviour and coroutines (not the real engine): coroutines are
// stepped by Engine once per frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Anything a coroutine can yield to wait until it is done (AsyncOperationHandle implements it).
    public interface IDoneWaitable
    {
        bool IsDone { get; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitUntil : IDoneWaitable
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public bool IsDone => m_Predicate();
    }

    public sealed class WaitWhile : IDoneWaitable
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public bool IsDone => !m_Predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Root;
        internal bool m_Done;
        internal int m_WaitFrame;          // resume in a frame later than this one
        internal double m_WaitUntilTime;   // resume when Time.time reaches this
        internal object m_WaitFor;         // Coroutine or IDoneWaitable

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (m_GameObject == null || m_GameObject.m_IsAsset || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this, null);

    }
}
