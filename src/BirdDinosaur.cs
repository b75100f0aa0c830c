using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each dinosaur picks one of two headings at start, drifts along it, and replaces itself with a
/// new one after a fixed lifetime.
/// </summary>
public class BirdDinosaur : MonoBehaviour
{
    public static BirdDinosaur instance;
    public int MoveSpeed = 3;
    private GameObject CloneLong;

    private int heading;
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int bounds excludes the upper bound, so heading is only ever 0 or 1.
        heading = Random.Range(0, 2);
        if (heading == 0)
        {
            transform.Rotate(new Vector3(0, 180, 0));
        }

        if (heading == 1)
        {
            transform.Rotate(new Vector3(0, 0, 0));
        }
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(JiShi(10));
    }

    private void FixedUpdate()
    {
        StartCoroutine(Wangfan(5));
    }

    private IEnumerator JiShi(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ARGameController.Instance.CreatLong();
        // Leaves the controller's list before being destroyed, so the list holds no destroyed
        // object.
        // Its cry leaves too, so the two lists stay in step.
        ARGameController.Instance.CloneLongJiaoShengList.RemoveAt(ARGameController.Instance.CloneLongList.IndexOf(gameObject));
        ARGameController.Instance.CloneLongList.Remove(this.gameObject);
        gameObject.SetActive(false);

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Each move is one step of MoveSpeed * deltaTime; at 3 and 0.02 s that is 0.06 units.
    /// </summary>
    private IEnumerator Wangfan(float waitTime)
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
}
