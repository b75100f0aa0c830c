using PriroNex;
using UnityEngine;

/// <summary>
/// Viewer screen: the dinosaur list, the feeding and parts views and the loading overlay.
/// </summary>
public class GameUIController : MonoBehaviour
{
    public static GameUIController instance;

    /// <summary>
    /// Id of the dinosaur waiting for its unlock ad.
    /// </summary>
    public int num;
    public DinosaurData CurDinosaurData;
    public DinosaurPartsPanel mDinosaurPartsPanel;
    public GameObject TuoDongTip;
    public GameObject TuoDongImage;
    public GameObject Loading;
    public GameObject BtnDinosaurPrefab;
    public Transform BtnDinosaurParent;
    private bool BInit;
    private Transform leaf, leafParent;
    private Vector3 leafPosition;
    private Quaternion leafRotation;

    void Awake()
    {
        instance = this;
        BInit = false;
        AdsManager.Instance.Init();
    }

    /// <summary>
    /// Called when the tables are loaded; guarded so the list is made only once.
    /// </summary>
    public void Init()
    {
        if (BInit)
        {
            return;
        }
        BInit = true;
        // Where the scene placed the leaf; each feeding puts it back there.
        leaf = GameController.Instance.ShuYe.transform;
        leafParent = leaf.parent;
        leafPosition = leaf.localPosition;
        leafRotation = leaf.localRotation;
        var datas = ExcelDataManager.Instance.mDinosaurDataSerialize.mDinosaurDatas;
        for (int i = 0; i < datas.Count; i++)
        {
            GameObject go = Instantiate(BtnDinosaurPrefab, BtnDinosaurParent);
            go.GetComponent<BtnDinosaur>().Init(datas[i], null);
        }
        OnClickDinosaurBtn(datas[0]);
    }

    public void OnClickDinosaurBtn(DinosaurData data)
    {
        CurDinosaurData = data;
        ShowFeeding(false);
        Hide(GameController.Instance.CurDinosaurParts);
        GameController.Instance.SetCurDinosaur(data);
    }

    public void OnClickFeedingBtn()
    {
        Hide(GameController.Instance.CurDinosaurParts);
        GameController.Instance.SetCurDinosaurHabit(CurDinosaurData);
        leaf.parent = leafParent;
        leaf.localPosition = leafPosition;
        leaf.localRotation = leafRotation;
        ShowFeeding(true);
    }

    public void OnClickPartsBtn()
    {
        ShowFeeding(false);
        Hide(GameController.Instance.RotateLong);
        Hide(GameController.Instance.FeedingHabitDinosaur);
        GameController.Instance.SetCurDinosaurParts(CurDinosaurData);
    }

    /// <summary>
    /// The leaf and both drag hints show in the feeding view only.
    /// </summary>
    void ShowFeeding(bool show)
    {
        leaf.gameObject.SetActive(show);
        TuoDongTip.SetActive(show);
        TuoDongImage.SetActive(show);
    }

    static void Hide(Component view)
    {
        if (view != null)
        {
            view.gameObject.SetActive(false);
        }
    }

    public void ShowLoading()
    {
        Loading.SetActive(true);
    }

    public void CloseLoading()
    {
        Loading.SetActive(false);
    }
}
