/*
 * Holds the name of the next scene in a static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using PriroNex;
using UnityEngine.UI;
using static UnityEngine.SceneManagement.SceneManager;

public class Load {
    public static string nextSceneName;
}
