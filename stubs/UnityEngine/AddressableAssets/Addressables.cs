// Stand-in for Unity's Addressables package (not the real one): local content under
// <Engine.ContentRoot>/Addressables; every handle completes on a later frame in the engine's completions phase.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    internal sealed class AsyncOp
    {
        internal bool IsDone;
        internal float Percent;
        internal AsyncOperationStatus Status;
        internal object Result;
        internal Exception Error;
        readonly List<Action> m_Callbacks = new List<Action>();

        internal void Finish(object result, string error)
        {
            IsDone = true;
            Percent = 1f;
            Result = result;
            Status = error == null ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            if (error != null)
            {
                Error = new Exception(error);
                Debug.LogError(error);
            }
            var callbacks = m_Callbacks.ToArray();
            m_Callbacks.Clear();
            foreach (var cb in callbacks) Run(cb);
        }

        internal void OnCompleted(Action callback)
        {
            if (IsDone) Run(callback);
            else m_Callbacks.Add(callback);
        }

        static void Run(Action callback)
        {
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public struct AsyncOperationHandle : IDoneWaitable
    {
        internal readonly AsyncOp m_Op;
        internal AsyncOperationHandle(AsyncOp op) { m_Op = op; }

        public bool IsDone => m_Op != null && m_Op.IsDone;
        public float PercentComplete => m_Op == null ? 0f : m_Op.Percent;
        public AsyncOperationStatus Status => m_Op == null ? AsyncOperationStatus.None : m_Op.Status;
        public object Result => m_Op?.Result;
        public Exception OperationException => m_Op?.Error;
        public bool IsValid() => m_Op != null;
        public AsyncOperationHandle<T> Convert<T>() => new AsyncOperationHandle<T>(m_Op);

        public event Action<AsyncOperationHandle> Completed
        {
            add { var h = this; if (m_Op != null && value != null) m_Op.OnCompleted(() => value(h)); }
            // Removing a handler does nothing in this stub, so a subscribed callback still runs
            // when the operation finishes; Unity's handle unsubscribes it.
            remove { }
        }
    }

    public struct AsyncOperationHandle<TObject> : IDoneWaitable
    {
        internal readonly AsyncOp m_Op;
        internal AsyncOperationHandle(AsyncOp op) { m_Op = op; }

        public bool IsDone => m_Op != null && m_Op.IsDone;
        public float PercentComplete => m_Op == null ? 0f : m_Op.Percent;
        public AsyncOperationStatus Status => m_Op == null ? AsyncOperationStatus.None : m_Op.Status;
        public TObject Result => m_Op != null && m_Op.Result is TObject t ? t : default;
        public Exception OperationException => m_Op?.Error;
        public bool IsValid() => m_Op != null;

        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { var h = this; if (m_Op != null && value != null) m_Op.OnCompleted(() => value(h)); }
            remove { }
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle) => new AsyncOperationHandle(handle.m_Op);
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        static string Folder => Path.Combine(Engine.ContentRoot, "Addressables");

        // Runs `work` in the completions phase of the next frame; it finishes the operation or returns false to
        // be called again a frame later.
        static AsyncOp Schedule(Func<AsyncOp, bool> work)
        {
            var op = new AsyncOp();
            int frame = Time.frameCount;
            Engine.AddWork(() => Time.frameCount > frame && work(op));
            return op;
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            string k = key?.ToString();
            return new AsyncOperationHandle<TObject>(Schedule(op =>
            {
                string error = null;
                object result = null;
                try { result = LoadAsset(typeof(TObject), k, out error); }
                catch (Exception e) { error = "Addressables: loading '" + k + "' failed: " + e; }
                op.Finish(error == null ? result : null, error);
                return true;
            }));
        }

        static object LoadAsset(Type type, string key, out string error)
        {
            error = null;
            if (key == null) { error = "Addressables: the key is null"; return null; }
            if (typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset))
            {
                var path = Path.Combine(Folder, key + ".json");
                if (!File.Exists(path))
                {
                    error = "Addressables: no content for the key '" + key + "' (" + path + ")";
                    return null;
                }
                var json = File.ReadAllText(path);
                if (type == typeof(TextAsset)) return new TextAsset(json) { name = key };
                var so = (ScriptableObject)JsonMapper.ToObject(json, type);
                so.name = key;
                if (so is ISerializationCallbackReceiver receiver) receiver.OnAfterDeserialize();
                return so;
            }
            if (type == typeof(GameObject))
            {
                if (Engine.HasPrefab(key)) return Engine.Prefab(key);
                error = "Addressables: no prefab registered under the key '" + key + "'";
                return null;
            }
            // In this stub, an AudioClip key gives a newly created one-channel clip of 44100
            // samples at 44100 Hz named after the key, and a Sprite key gives an empty Sprite with
            // that name. Unity's Addressables load the stored asset instead.
            if (type == typeof(AudioClip)) return AudioClip.Create(key, 44100, 1, 44100, false);
            if (type == typeof(Sprite)) return new Sprite { name = key };
            error = "Addressables: cannot load '" + key + "' as " + type.Name;
            return null;
        }

        /// <summary>
        /// In this stub, activateOnLoad and priority are ignored, and the result is the scene's
        /// name rather than the SceneInstance that Unity's Addressables return.
        /// </summary>
        public static AsyncOperationHandle LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single,
            bool activateOnLoad = true, int priority = 100)
        {
            string name = key?.ToString();
            bool requested = false;
            return new AsyncOperationHandle(Schedule(op =>
            {
                if (!Engine.HasScene(name))
                {
                    op.Finish(null, "Addressables: unknown scene key '" + name + "'");
                    return true;
                }
                if (!requested)
                {
                    requested = true;
                    op.Percent = 0.9f;
                    Engine.LoadScene(name, loadMode);
                    return false;
                }
                op.Finish(name, null);
                return true;
            }));
        }

        // The size to download is the local content's, and the query fails as the download does.
        public static AsyncOperationHandle<long> GetDownloadSizeAsync(object key)
        {
            return DownloadDependenciesAsync(key).Convert<long>();
        }

        // No memory is held for a handle here, so releasing one frees nothing.
        public static void Release(AsyncOperationHandle handle)
        {
        }

        /// <summary>
        /// In this stub, autoReleaseHandle is ignored; in Unity, passing true releases the handle
        /// once the download completes.
        /// </summary>
        public static AsyncOperationHandle DownloadDependenciesAsync(object key, bool autoReleaseHandle = false)
        {
            return new AsyncOperationHandle(Schedule(op =>
            {
                if (Directory.Exists(Folder))
                {
                    long bytes = new DirectoryInfo(Folder).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
                    op.Finish(bytes, null);
                }
                else op.Finish(0L, "Addressables: the content folder " + Folder + " is missing; cannot download '" + key + "'");
                return true;
            }));
        }
    }
}
