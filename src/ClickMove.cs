/*
 * PlaneAre groups a centre Transform with a width and a length. ClickMove is a pointer handler
 * reached through a static instance. Update times how long button 0 is held. After
 * durationThreshold, and if ARGameController.Instance.CanMove is true, it raycasts through
 * CheckGameObject. A hit on a "Player"-tagged collider that is not under UI starts drag mode, and
 * when dong is set it records the grab offset. While isClickCube is true the object follows the
 * pointer at its grabbed screen depth. Releasing the button ends the drag and clears CanRota.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public struct PlaneAre
{
    public Transform center;
    public float width;
    public float length;

    public PlaneAre(Transform center, float width, float length)
    {
        this.center = center;
        this.width = width;
        this.length = length;
    }
}

public class ClickMove : MonoBehaviour
{
    public float durationThreshold = 0.8f; // 设置长按阈值时间为0.8秒
    public bool CanRota;
    public Transform dragGameObject;
    /// <summary>
    /// The gap between the object's position and the pointer's world point, which keeps the grab
    /// point under the pointer.
    /// </summary>
    Vector3 offset; //位移
    public bool isClickCube;
    public Vector3 targetScreenPoint;//存储要拖拽的物体的屏幕位置
    Ray ray;//射线
    RaycastHit hitInfo;//射线碰撞信息
    private bool isPointerDown; // 检测鼠标是否按下
    private bool longPressTriggered; // 是否已经触发了长按
    private float timePressStarted; // 记录鼠标按下的时间
    public bool zhuan;
    public bool daxiao;
    public bool dong;

    //单例
    public static ClickMove instance;
    void Awake()
    {
        // If several instances exist, the last one to run Awake is the one kept.
        instance = this;
    }

    void Update()
    {
        //如果鼠标按下了并且没有触发长按
            if (isPointerDown && !longPressTriggered)
            {
                //如果按下时间大于设定值
                if (Time.time - timePressStarted > durationThreshold)
                {
                    longPressTriggered = true; // 标记为已经触发长按
                    if(ARGameController.Instance.CanMove)
                    {
                    Debug.Log("jiru");
                    // CanRota stays true only when the long press hits nothing draggable, because
                    // a successful CheckGameObject resets it just below.
                    CanRota = true;
                    Debug.Log(instance.dong);

                    if (CheckGameObject())
                    {
                        CanRota = false;
                        zhuan = false;
                        // When dong is false, offset keeps whatever the previous drag computed,
                        // which is zero before any drag.
                        if (dong)
                        {
                            //赋值鼠标位置与物体相对应
                            offset = dragGameObject.transform.position -
                                     Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                         Input.mousePosition.y, targetScreenPoint.z));

                        }
                    }
                    }
                    //执行长按的逻辑
                    Debug.Log("长按");
                }
                else
                {
                    zhuan = true;
                }
            }

            // 鼠标按下
            if (Input.GetMouseButtonDown(0))
            {
                // 记录鼠标按下的时间
                timePressStarted = Time.time;
                // These are set after the long-press check above, so timing is first tested on the
                // next frame. Clearing longPressTriggered lets each new press trigger once.
                isPointerDown = true;
                longPressTriggered = false;
            }

            // 鼠标松开
            if (Input.GetMouseButtonUp(0))
            {
                isPointerDown = false;
                zhuan = true;
            }
        //判断是否开启拖拽模式
     
        if (isClickCube)
        {
            // Reusing targetScreenPoint.z keeps the object at the depth it had when grabbed, so it
            // moves parallel to the screen.
            Vector3 mousePositon =
                new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPoint.z);
            Vector3 targetPos = Camera.main.ScreenToWorldPoint(mousePositon);

            dragGameObject.position = targetPos + offset;
        }

        // This runs after the drag move, so the object still moves once on the release frame
        // before drag mode ends.
        if (Input.GetMouseButtonUp(0))
        {
            //当鼠标弹起后关闭拖拽
            isClickCube = false;
            CanRota = false;
        }


    }

    public bool CheckGameObject()
    {
        //射线与鼠标绑定与主相机绑定
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        //射线检测碰撞
        if (Physics.Raycast(ray, out hitInfo, 10000) && !EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
        {
            // A hit counts only within 10000 units and when the pointer is not over UI. The UI
            // check uses the first touch's fingerId on touch input and -1 for the mouse. Only
            // colliders tagged "Player" become drag targets.
            if (hitInfo.collider.gameObject.tag != "Player")
            {
                return false;
            }
            else
            {
                isClickCube = true;
                dragGameObject = hitInfo.collider.gameObject.transform;
                // The stored screen position supplies the depth used while dragging.
                targetScreenPoint = Camera.main.WorldToScreenPoint(dragGameObject.position);

                Debug.Log("caojil");
                Debug.Log(hitInfo.collider.name);
                return true;
            }
        }

        return false;
    }
}
