/*
 * Lets the user rotate and pinch-scale an object tagged "Player" that lies under the pointer. Each
 * frame the pointer is raycast; a hit stores the object's transform and reads the Num value of its
 * LongNum component into JiLuNum, which selects a base scale. One-finger drags rotate the object
 * about the world vertical axis while ClickMove.instance.zhuan is true. Two fingers scale it
 * evenly, kept between half and twice the base. Start clears ClickMove.instance.dong, and Dong
 * sets it again after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

public class fangdasuoxiao : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the last instance that woke.
    /// </summary>
    public static fangdasuoxiao instance;

    /// <summary>
    /// Touches from the previous two-finger frame; each pinch step is measured against them.
    /// </summary>
    Touch oldTouch1, oldTouch2;
    public Transform dragGameObject2;
    public Vector3 localScalE;
    void Awake()
    {
        instance = this;
    }



    /// <summary>
    /// Base scale per axis, chosen from JiLuNum each frame; the pinch limits are derived from it.
    /// </summary>
    public float xxx;
    public float yyy;
    public float zzz;
    public int JiLuNum;
    // Start is called before the first frame update
    void Start()
    {
        ClickMove.instance.dong = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (CheckGameObject2())
        {
            // 4 gives a base of 0.7, 5 gives 0.3, and the other values from 0 to 9 give 0.1; any
            // other number keeps the previous base.
            switch (JiLuNum)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                    xxx = 0.1f;
                    yyy = 0.1f;
                    zzz = 0.1f;
                    break;
                case 4:
                    xxx = 0.7f;
                    yyy = 0.7f;
                    zzz = 0.7f;
                    break;
                case 5:
                    xxx = 0.3f;
                    yyy = 0.3f;
                    zzz = 0.3f;
                    break;
            }
            Debug.Log("localScale.x:" + xxx);
            Debug.Log("localScale.y:" + yyy);
            Debug.Log("localScale.z:" + zzz);

            // With no touches the frame ends after the base has been updated.
            if (Input.touchCount <= 0)
            {
                return;
            }
            if (Input.touchCount == 1)
            {
                Touch touch1 = Input.GetTouch(0);
                Vector2 TouchDeltaPosition = touch1.deltaPosition;
                //单手指
                if (ClickMove.instance.zhuan == true)
                {
                    dragGameObject2.transform.Rotate(Vector3.down * TouchDeltaPosition.x * 0.3f, Space.World);
                }




            }
            if (Input.touchCount == 2)
            {
                Touch newTouch1 = Input.GetTouch(0);
                Touch newTouch2 = Input.GetTouch(1);
                // When the second finger has just touched down, both touches are only recorded as
                // the baseline, and scaling starts on the next frame.
                if (newTouch2.phase == TouchPhase.Began)
                {
                    oldTouch2 = newTouch2;
                    oldTouch1 = newTouch1;
                    return;
                }
                float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
                float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

                float offset = newDistance - oldDistance;

                // Every 200 pixels of change in finger spacing adds or removes 1 on each axis; for
                // example, fingers moving 20 pixels apart add 0.1.
                float scaleFactor = offset / 200f;
                Vector3 localScale = dragGameObject2.transform.localScale;

                Debug.Log("放大");
                Vector3 scale = new Vector3(localScale.x + scaleFactor,
                                              localScale.y + scaleFactor,
                                              localScale.z + scaleFactor);
                // With a base of 0.1, a candidate x strictly between 0.05 and 0.2 is applied
                // directly.
                if (scale.x > xxx * 0.5 && scale.x < xxx * 2)
                {
                    dragGameObject2.transform.localScale = scale;
                }
                else
                {
                    // Outside that range the candidate is replaced by 0.6 or 1.9 times the base on
                    // each axis, for example 0.06 or 0.19 for a base of 0.1.
                    if (scale.x <= xxx * 0.5)
                    {
                        scale.x = xxx * 0.6f;
                        scale.y = yyy * 0.6f;
                        scale.z = zzz * 0.6f;
                    }
                    if (scale.x >= xxx * 2)
                    {
                        scale.x = xxx * 1.9f;
                        scale.y = yyy * 1.9f;
                        scale.z = zzz * 1.9f;
                    }
                }
                // Checks all three axes again, so a replaced value from the branch above is
                // applied here.
                if (scale.x >= xxx*0.5&&scale.x<=xxx*2&&scale.y >= yyy*0.5&&scale.y<=yyy*2&&scale.z>=zzz*0.5&&scale.z<=zzz*2)
                {
                    dragGameObject2.transform.localScale = scale;
                }

                // The next frame's spacing change is measured from these touches.
                oldTouch1 = newTouch1;
                oldTouch2 = newTouch2;
            }
            else
            {
                // Runs on every frame that has a hit and a touch count other than two, so several
                // Dong coroutines can be pending at once.
                StartCoroutine(Dong(1));
            }
        }
    }

    /// <summary>
    /// Returns true only when the ray hits a collider tagged "Player"; it then overwrites
    /// dragGameObject2, localScalE and JiLuNum, and the hit object must carry a LongNum component.
    /// </summary>
    public bool CheckGameObject2()
    {
        RaycastHit hit;
        // Casts a ray up to 10000 units from the pointer. Nothing is selected while the pointer, or
        // on a touch screen the first finger, is over UI.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 10000) && !EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
        {
            if (hit.collider.gameObject.tag == "Player")
            {
                dragGameObject2 = hit.collider.gameObject.transform;
                localScalE = dragGameObject2.transform.localScale;
                JiLuNum = dragGameObject2.GetComponent< LongNum>().Num;
                Debug.Log(JiLuNum);

                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// After waitTime seconds, sets ClickMove.instance.dong to true.
    /// </summary>
    IEnumerator Dong(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ClickMove.instance.dong = true;
    }


}
