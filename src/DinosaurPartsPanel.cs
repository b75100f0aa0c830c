using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name of one part of the current dinosaur and plays its narration.
/// </summary>
public class DinosaurPartsPanel : MonoBehaviour
{
    public Text PartName;
    public AudioSource audioSource;

    public void InitPanel(int index)
    {
        PriroNex.DinosaurData data = GameUIController.instance.CurDinosaurData;
        PriroNex.DinosaurPartsData part = ExcelDataManager.Instance.mDinosaurPartsDataSerialize.GetDinosaurPartsDataData(data.Parts[index]);
        PartName.text = Language.GetInstance().GetTextByKey(part.Name);
        ResourceMgr.Load<AudioClip>(ExcelDataManager.Instance.mAudioSerialize.DicAudios[data.PartsAudioID[index]].ResourecID, (audioClip) =>
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        });
    }
}
