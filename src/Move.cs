using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a cloned dinosaur along its forward axis and later replaces it with a new one.
/// </summary>
public class Move : MonoBehaviour
{
    public static Move instance;

    public int MoveSpeed = 3;
    private GameObject CloneLong;

    private int heading;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // The integer Range excludes 2, so heading is 0 or 1. At 0 the model turns 180°.
        heading = Random.Range(0, 2);
        if (heading == 0)
        {
            transform.Rotate(new Vector3(0f, 180f, 0f));
        }
        if (heading == 1)
        {
            transform.Rotate(new Vector3(0f, 0f, 0f));
        }
    }
    private void Update()
    {
        // A new 40-second coroutine starts every frame. The first to finish destroys this object,
        // which ends the others.
        StartCoroutine(JiShi(40));
    }

    private void FixedUpdate()
    {
        // Each FixedUpdate starts an 8-second coroutine, so movement begins about 8 seconds in.
        // After that each finished coroutine moves one step.
        StartCoroutine(Wangfan(8));
    }
    IEnumerator JiShi(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Debug.Log("出现新的*****************");
        ARGameController.Instance.CreatLong();
        // Its cry leaves too, so the two lists stay in step.
        ARGameController.Instance.CloneLongJiaoShengList.RemoveAt(ARGameController.Instance.CloneLongList.IndexOf(gameObject));
        ARGameController.Instance.CloneLongList.Remove(this.gameObject);
        Debug.Log("出去了---------------------------");
        gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
    IEnumerator Wangfan(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (heading == 0)
        {
            transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);
        }
        if (heading == 1)
        {
            transform.Translate(Vector3.back * MoveSpeed * Time.deltaTime);
        }
    }
    IEnumerator shengcheng(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Debug.Log("出现新的*****************");
        ARGameController.Instance.CreatLong();
    }
    private void OnTriggerExit(Collider other)
    {
        // Runs on the controller: this object's own coroutines stop when it is hidden below.
        ARGameController.Instance.StartCoroutine(shengcheng(3));
        // It leaves both lists before it is destroyed, its cry too, so the two lists stay in step.
        ARGameController.Instance.CloneLongJiaoShengList.RemoveAt(ARGameController.Instance.CloneLongList.IndexOf(gameObject));
        ARGameController.Instance.CloneLongList.Remove(this.gameObject);
        Debug.Log("出去了---------------------------");
        gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
}
