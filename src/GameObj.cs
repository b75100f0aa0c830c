/*
 * Places a chosen dinosaur model in the AR view and hands it to the AR UI. GameObjTrue looks up
 * the DinosaurData row for ID and passes it to ARGameController.SetCurDinosaur with a callback.
 * That callback receives the model, freezes any Move script on it and parents it beside AR. It
 * then applies a per-type scale, position and rotation and registers the model and ID with
 * ARUIController. A drag hint is shown only while the stored preference is still unset.
 */
using PriroNex;
using UnityEngine;

public class GameObj : MonoBehaviour
{
    /// <summary>
    /// ID is both the data key and, cast to DinosaurType, the selector for placement below, so the
    /// two must agree.
    /// </summary>
    public int ID;
    public GameObject AR;
    /// <summary>
    /// Must carry a fangdasuoxiao component, which the callback enables.
    /// </summary>
    public GameObject suofang;

    public void GameObjTrue()
    {
        DinosaurData dinosaurData = ExcelDataManager.Instance.mDinosaurDataSerialize.GetDinosaurDataData(ID);
        ARGameController.Instance.SetCurDinosaur(dinosaurData, delegate (GameObject go)
        {
            suofang.GetComponent<fangdasuoxiao>().enabled = true;
            shouiji.instance.BagFu.SetActive(false);
            // Disabling Move stops its Update and FixedUpdate, which start its timing and movement
            // coroutines every frame.
            if (go.GetComponent<Move>() != null)
            {
                go.GetComponent<Move>().enabled = false;
            }
            // After reparenting, the local values below are relative to AR's parent, not to AR
            // itself.
            go.transform.parent = AR.transform.parent;
            // Default placement: every listed type overrides position and scale, and some also the
            // rotation; the default branch keeps these values and the model's own scale.
            go.transform.localPosition = new Vector3(-0.19f, 0.072f, 0.859f);
            go.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            // Example: an ID equal to LianDaoLong gives scale 0.7, z of 1.47 and a yaw of -87°
            // instead of 90°.
            switch ((DinosaurType)ID)
            {
                case DinosaurType.SanJiaoLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(-0.08f, -0.023f, 0.859f);
                    break;
                case DinosaurType.BanWangLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(-0.082f, -0.083f, 0.859f);
                    break;
                case DinosaurType.JiaLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(0f, 0f, 0.859f);
                    break;
                case DinosaurType.ZhongHuaLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(0f, -0.2f, 0.859f);
                    break;
                case DinosaurType.LianDaoLong:
                    go.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    go.transform.localPosition = new Vector3(0f, -0.061f, 1.47f);
                    go.transform.localRotation = Quaternion.Euler(0f, -87f, 0f);
                    break;
                case DinosaurType.AMaJiaLong:
                    go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    go.transform.localPosition = new Vector3(0f, -0.2f, 0.859f);
                    break;
                case DinosaurType.CiMuLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(0f, -0.118f, 0.859f);
                    go.transform.localRotation = Quaternion.Euler(-5.3f, 90f, 0f);
                    break;
                case DinosaurType.RouJiLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(-0.119f, -0.03799998f, 0.859f);
                    break;
                case DinosaurType.CaoJiLong:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(-0.003f, 0.009f, 0.859f);
                    break;
                case DinosaurType.ZhongTouLongDa:
                    go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    go.transform.localPosition = new Vector3(-0.03f, -0.007f, 0.859f);
                    break;
                // An ID outside the listed types is logged here, but the model is still registered
                // below.
                default:
                    Debug.LogError("error type:" + ID);
                    break;
            }
            // These steps run for every type, after placement.
            ARUIController.Instance.HeZhaoLong = go;
            ARUIController.Instance.AudioNum = ID;
            ARUIController.Instance.ItemUIClick();
            // GetInt returns 0 for a missing key, so the hint shows on first use and not again
            // until the key is cleared.
            if (PlayerPrefs.GetInt("Image_drag") == 0)
            {
                ARUIController.Instance.Image_drag.gameObject.SetActive(true);
                PlayerPrefs.SetInt("Image_drag", 1);
            }
            Debug.Log("dianji");
        });
    }
}
