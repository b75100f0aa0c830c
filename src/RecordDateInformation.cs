/*
 * Saves the login time and the gift box's game time to PlayerPrefs on the first frame and then
 * about every ten seconds.
 */
using UnityEngine;

public class RecordDateInformation : MonoBehaviour
{
    //定义计数器
    public float attackTimer;
    //定义攻击时间
    public float attackTime;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at zero makes the first Update save at once.
        attackTimer = 0;
        attackTime = 10;
    }

    // Update is called once per frame
    void Update()
    {

        if (attackTime > 0)
        {
            attackTimer = attackTimer - Time.deltaTime;
        }

        // Clamping to zero lets the exact equality check below fire.
        if (attackTimer < 0)
        {
            attackTimer = 0;
        }
        //如果计时器的时间等于0的话执行下面的方法
        if (attackTimer == 0)
        {
            Attack();
            attackTimer = attackTime;
        }
    }

    public void Attack()
    {
        PlayerPrefs.SetInt("LastLogIn_hour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("LastLogIn_Minute", System.DateTime.Now.Minute);
        // Packs the date into one integer; for example, month 3 and day 7 end in 0307.
        PlayerPrefs.SetInt("LastLogIn", System.DateTime.Now.Year * 10000 + System.DateTime.Now.Month * 100 + System.DateTime.Now.Day);

        PlayerPrefs.SetFloat("GiftBox", GiftBox.instance.GameTime);
        Debug.Log(PlayerPrefs.GetFloat("GiftBox"));
    }


}
