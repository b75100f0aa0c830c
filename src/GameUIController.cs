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
        GameController.Instance.SetCurDinosaur(data);
    }

    public void OnClickFeedingBtn()
    {
        GameController.Instance.SetCurDinosaurHabit(CurDinosaurData);
        GameController.Instance.ShuYe.SetActive(true);
        TuoDongTip.SetActive(true);
        TuoDongImage.SetActive(true);
    }

    public void OnClickPartsBtn()
    {
        GameController.Instance.SetCurDinosaurParts(CurDinosaurData);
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
