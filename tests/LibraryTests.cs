/*
 * Exercises three library helpers under xUnit: a dispatcher that queues work posted from other
 * threads for the main loop, a static listener registry keyed by event type, and conversion of a
 * JSON array into a typed list. The dispatcher test needs Play.Start to set up the host first,
 * then runs one engine step inside Play.Capture so that the console output from that frame can be
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Tencent.GDT;
using UnityEngine;
using Xunit;

public class LibraryTests
{
    // Tasks posted from another thread run on the next frame, in order, past one that throws.
    [Fact]
    public void DispatcherRunsPostedTasksOnTheNextFrame()
    {
        Play.Start("HuaWei");
        var ran = new List<int>();
        var thread = new Thread(() =>
        {
            UnityDispatcher.PostTask(() => ran.Add(1));
            UnityDispatcher.PostTask(() => throw new InvalidOperationException("boom"));
            UnityDispatcher.PostTask(() => ran.Add(3));
        });
        thread.Start();
        // Joining makes sure all three tasks are queued before the next assertion checks that none
        // has run.
        thread.Join();
        Assert.Empty(ran);
        // A single Engine.Step runs the queued tasks; Capture collects the console output, which
        // is where the "boom" message is expected to appear.
        string log = Play.Capture(Engine.Step);
        // The list holds 1 and 3, so the third task still ran after the second threw.
        Assert.Equal(new[] { 1, 3 }, ran);
        Assert.Contains("boom", log);
    }

    // Listeners get every broadcast until removed.
    [Fact]
    public void EventManagerBroadcastsToListenersUntilRemoved()
    {
        var got = new List<object>();
        // The same delegate instance is passed to both AddListener and RemoveListener, so the
        // removal refers to that listener.
        Action<object> listener = got.Add;
        EventManager.AddListener(EventType.OnRewarded, listener);
        EventManager.Broadcast(EventType.OnRewarded, "ad1");
        EventManager.RemoveListener(EventType.OnRewarded, listener);
        EventManager.Broadcast(EventType.OnRewarded, "ad2");
        Assert.Equal(new object[] { "ad1" }, got);
    }

    // A JSON array becomes a list, from text and from a file.
    [Fact]
    public void JsonToObjectReadsTextAndFiles()
    {
        // Each object's fields match LanguageData's Key, ZH_CN and ZH_TW.
        string json = "[{\"Key\":\"a\",\"ZH_CN\":\"甲\",\"ZH_TW\":\"甲\"},{\"Key\":\"b\",\"ZH_CN\":\"乙\",\"ZH_TW\":\"乙\"}]";
        List<LanguageData> rows = JsonToObject.JsonToObject_ByJsonContent<LanguageData>(json);
        Assert.Equal(new[] { "a", "b" }, rows.ConvertAll(r => r.Key));
        string path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        // Index 1 is the second row, the one with key "b".
        Assert.Equal("乙", JsonToObject.JsonToObject_ByJsonFile<LanguageData>(path)[1].ZH_CN);
        File.Delete(path);
    }
}
