/*
 * Keeps one spawned object per dinosaur Id for three views (rotating model, feeding-habit
 * animation, parts model). The first time an Id is shown, its prefab is loaded through ResourceMgr
 * and instantiated; after that the cached object is reactivated. The model and habit views share
 * RotateLong and FeedingHabitDinosaur, so showing either one hides both current objects. Awake
 * publishes the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using PriroNex;
using UnityEngine.UI;
using Vuforia;
using static UnityEngine.SceneManagement.SceneManager;

public class GameController : MonoBehaviour {
    /// <summary>
    /// Instantiated model objects keyed by DinosaurData.Id; filled only inside the load callback.
    /// </summary>
    public Dictionary<int, GameObject> DinosaurDic = new Dictionary<int, GameObject>();
    public Dictionary<int, DinosaurParts> DinosaurPartsesDic = new Dictionary<int, DinosaurParts>();
    public Dictionary<int, GameObject> DinosaurHabitDic = new Dictionary<int, GameObject>();
    public bool CanRotate;
    public Transform RotateLong;
    public DinosaurParts CurDinosaurParts;
    public Transform FeedingHabitDinosaur;
    public GameObject ShuYe;
    public static GameController Instance;

    void Awake() {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start() {
        ExcelDataManager.Instance.Init();
    }

    // Update is called once per frame
    void Update() {
        if (CanRotate && RotateLong != null) {
            // Turns 20 degrees per second around the up axis, so two seconds of frames add 40
            // degrees.
            RotateLong.Rotate(Vector3.up * Time.deltaTime * 20f);
        }
    }

    public void SetCurDinosaur(DinosaurData data) {
        if (RotateLong != null) RotateLong.gameObject.SetActive(false);
        if (FeedingHabitDinosaur != null) FeedingHabitDinosaur.gameObject.SetActive(false);
        // On a cache hit the stored object is shown again instead of loading a new copy.
        if (DinosaurDic.ContainsKey(data.Id)) {
            DinosaurDic[data.Id].SetActive(true);
            RotateLong = DinosaurDic[data.Id].transform;
        } else {
            // Until this callback runs, RotateLong still refers to the object hidden above.
            ResourceMgr.Load<GameObject>(data.ResouceID, (e) => {
                GameObject item = Instantiate(e);
                DinosaurDic.Add(data.Id, item);
                RotateLong = item.transform;
            });
        }
    }

    public void SetCurDinosaurHabit(DinosaurData data) {
        if (FeedingHabitDinosaur != null) FeedingHabitDinosaur.gameObject.SetActive(false);
        if (RotateLong != null) RotateLong.gameObject.SetActive(false);
        if (DinosaurHabitDic.ContainsKey(data.Id)) {
            DinosaurHabitDic[data.Id].SetActive(true);
            FeedingHabitDinosaur = DinosaurHabitDic[data.Id].transform;
        } else {
            ResourceMgr.Load<GameObject>(data.AnimationID, (e) => {
                GameObject item = Instantiate(e);
                DinosaurHabitDic.Add(data.Id, item);
                FeedingHabitDinosaur = item.transform;
            });
        }
    }

    /// <summary>
    /// Only the previous parts object is hidden here; the model and habit objects keep their state.
    /// </summary>
    public void SetCurDinosaurParts(DinosaurData data) {
        if (CurDinosaurParts != null) {
            CurDinosaurParts.gameObject.SetActive(false);
        }
        if (DinosaurPartsesDic.ContainsKey(data.Id)) {
            SetCurDinosaurParts(data.Id);
        } else {
            ResourceMgr.Load<GameObject>(data.PartsResourceID, (e) => {
                GameObject item = Instantiate(e);
                DinosaurPartsesDic.Add(data.Id, item.GetComponent<DinosaurParts>());
                SetCurDinosaurParts(data.Id);
            });
        }
    }

    /// <summary>
    /// The id must already be in DinosaurPartsesDic. The panel is reset with 0 and the camera
    /// rotation target follows the shown parts object.
    /// </summary>
    private void SetCurDinosaurParts(int id) {
        CurDinosaurParts = DinosaurPartsesDic[id];
        CurDinosaurParts.gameObject.SetActive(true);
        GameUIController.instance.mDinosaurPartsPanel.InitPanel(0);
        CamerRotation.Instance.target = CurDinosaurParts.transform;
    }
}
