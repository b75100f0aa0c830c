/*
 * A static event hub that maps each EventType to one combined Action<object> delegate. AddListener
 * joins callbacks into that delegate, RemoveListener takes them out, and Broadcast calls them all
 * with the data it is given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public  class EventManager {
    private static Dictionary<EventType, Action<object>> m_EventDict = new Dictionary<EventType, Action<object>>(); 

    #region 添加一个监听事件
    public static void AddListener(EventType eventType, Action<object> callback)
    {
    if (!m_EventDict.ContainsKey(eventType))
        {
        // The key starts with null so that += can combine from nothing. Adding the same callback
        // twice makes it run twice.
        m_EventDict.Add(eventType, null);
        }

        m_EventDict[eventType] += callback; 
    }
    #endregion

    #region 移除事件，不再监听此事件
    public static void RemoveListener(EventType eventType, Action<object> callback)
    {
      if ( !m_EventDict.ContainsKey(eventType))
        {
            return;
        }

        if (m_EventDict[eventType] == null)
        {
            return;
        }

        // Removing the last callback leaves null under a key that still exists, which is why
        // Broadcast checks for null.
        m_EventDict[eventType] -= callback;
    }
    #endregion

    #region 广播一个事件，需要处理此事件的广播
    public static void Broadcast(EventType eventType, object data = null)
    {
        if (!m_EventDict.ContainsKey(eventType))
        {
            return;
        }

        if (m_EventDict[eventType] != null)
        {
            m_EventDict[eventType](data);
        }
    }
    #endregion
}
