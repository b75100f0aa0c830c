/*
 * Lets the pointer drag whatever collider it presses, keeping the object at a fixed screen depth.
 * When the object carrying this component enters a trigger named "zuiba", it hides the two drag
 * hints and stops the drag. It then parents itself to that collider, snaps to ShuYeEndPosition and
 * ShuYeEndRotation, plays "zui" on the parent's Animation, and deactivates after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drop : MonoBehaviour
{
    public GameUIController gameUIController;
    public Transform dragGameObject;
    public LayerMask canDrag;
    Vector3 offset; //位移
    public bool isClickCube;
    public Vector3 targetScreenPoint;//存储要拖拽的物体的屏幕位置
    Ray ray;//射线
    RaycastHit hitInfo;//射线碰撞信息

    public Vector3 ShuYeEndPosition;
    public Quaternion ShuYeEndRotation;
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (CheckGameObject())
            {
                // The offset is taken at the moment of the press, so the object does not jump to
                // centre on the pointer.
                offset = dragGameObject.transform.position -
                         Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                             Input.mousePosition.y, targetScreenPoint.z));
            }
        }

        if (isClickCube)
        {
            Vector3 mousePositon =
                new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPoint.z);
            Vector3 targetPos = Camera.main.ScreenToWorldPoint(mousePositon);
            dragGameObject.position = targetPos + offset;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isClickCube = false;
        }
    }

    public bool CheckGameObject()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Any collider hit qualifies here, with no tag or UI check, so dragGameObject may be an
        // object other than this one.
        if (Physics.Raycast(ray, out hitInfo))
        {
            isClickCube = true;
            dragGameObject = hitInfo.collider.gameObject.transform;
            targetScreenPoint = Camera.main.WorldToScreenPoint(dragGameObject.position);
            return true;
        }

        return false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "zuiba")
        {
            gameUIController.TuoDongTip.gameObject.SetActive(false);
            gameUIController.TuoDongImage.gameObject.SetActive(false);
            StartCoroutine(ShuYeFalse());
            isClickCube = false;
            this.transform.parent = other.transform;
            // The position is set relative to the new parent, while the rotation is set in world
            // space.
            transform.localPosition = ShuYeEndPosition;
            transform.rotation = ShuYeEndRotation;
            // The Animation is looked up on the parent of the "zuiba" collider, not on the
            // collider itself.
            other.transform.parent.GetComponent<Animation>().Play("zui");
        }
    }

    public IEnumerator ShuYeFalse()
    {
        // WaitForSeconds uses scaled time, so a time scale of 0 delays the hide indefinitely.
        yield return new WaitForSeconds(1f);
        transform.gameObject.SetActive(false);
    }
}
