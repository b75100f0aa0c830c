/*
 * Draws the prize in the gift draw. CheckData picks an index from 0 to 9, shows that index's gift
 * and name images and swaps the draw animation for the result view. ChouJiangjiesuan in
 * ARGameController later reads Ran_LIwu through the static instance to credit the prize.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#region 分光盒和礼物数据 每次增加都需要更改该类
public class AnimEND : MonoBehaviour
{
    public GameObject ChouJiang;

    public GameObject Lingqu;
    public GameObject HDdandan;

    public Image[] Image_liwudandan;

    public Image[] Image_liwuname;

    public Image Jieguo_choujiang;

    public GameObject choujiang_Donghua;

    public const string DD_BWL = "DD_BWL";
    public const string DD_SJL = "DD_SJL";
    public const string DD_JL = "DD_JL";
    public const string DD_LDL = "DD_LDL";
    public const string DD_ZHLN = "DD_ZHLN";
    public const string DD_AMJL = "DD_AMJL";
    public const string DD_CML = "DD_CML";
    public const string DD_RJL = "DD_RJL";
    public const string DD_CJL = "DD_CJL";
    public const string DD_ZTL = "DD_ZTL";

    private int D_BWL;
    private int D_SJL;
    private int D_JL;
    private int D_LDL;
    private int D_ZHLN;
    private int D_AMJL;
    private int D_CML;
    private int D_RJL;
    private int D_CJL;
    private int D_ZTL;

    public int Ran_LIwu;
    /// <summary>
    /// Set in Awake, so it refers to the last AnimEND to wake.
    /// </summary>
    public static AnimEND instance;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }
    public void CheckData() //开始抽奖
    {
        // Random.Range with ints excludes the upper bound, so both image arrays need at least ten
        // entries.
        Ran_LIwu = Random.Range(0, 10);
        Image_liwudandan[Ran_LIwu].gameObject.SetActive(true);
        Image_liwuname[Ran_LIwu].gameObject.SetActive(true);
        Jieguo_choujiang.gameObject.SetActive(true);
        Lingqu.SetActive(true);
        choujiang_Donghua.SetActive(false);


    }

    private IEnumerator Dan(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ChouJiang.SetActive(false);
        HDdandan.SetActive(true);



    }

}
#endregion
