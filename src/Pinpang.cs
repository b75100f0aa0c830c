/*
 * Moves this object back and forth between startPoint and endPoint, each leg taking about timer
 * seconds. Move1 runs the first leg from start to end, then MoveStart and MoveEnd alternate. Each
 * leg stops all coroutines before starting the next, so only one leg runs at a time.
 */
using System.Collections;
using UnityEngine;

public class Pinpang : MonoBehaviour
{
    public Transform[] startPoints;
    public Transform[] endPoints;
    public Transform startPoint;
    public Transform endPoint;
    public float timer = 5.0f;
    void Start()
    {
        Random.Range(0, 5);
        StartCoroutine(Move1());
    }
    IEnumerator MoveStart()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            // Example: with timer at 5, after 2.5 seconds the object is halfway. Lerp clamps t at
            // 1, so the distance check is always reached.
            transform.position = Vector3.Lerp(endPoint.position, startPoint.position, time / timer);
            // The leg ends within 0.01 units of the target, slightly before t reaches 1, hence the
            // snap to the exact point.
            if (Vector3.Distance(startPoint.position, transform.position) < 0.01f)
            {
                transform.position = startPoint.position;
                // Stopping all coroutines ends this loop at its next yield, while the leg started
                // afterwards keeps running.
                StopAllCoroutines();
                StartCoroutine(MoveEnd());
            }
            yield return null;
        }

    }
    IEnumerator MoveEnd()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            transform.position = Vector3.Lerp(startPoint.position, endPoint.position, time / timer);
            if (Vector3.Distance(endPoint.position, transform.position) < 0.01f)
            {
                transform.position = endPoint.position;
                StopAllCoroutines();
                StartCoroutine(MoveStart());
            }
            yield return null;
        }

    }
    IEnumerator Move1()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            transform.position = Vector3.Lerp(startPoint.position, endPoint.position, time / timer);
            if (Vector3.Distance(endPoint.position, transform.position) < 0.01f)
            {
                transform.position = endPoint.position;
                StopAllCoroutines();
                StartCoroutine(MoveStart());
            }
            yield return null;
        }
    }
}
