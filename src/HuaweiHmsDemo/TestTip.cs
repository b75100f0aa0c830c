using UnityEngine;
using UnityEngine.UI;

namespace HuaweiHmsDemo
{
    /// <summary>
    /// Shows the status text of the HMS calls.
    /// </summary>
    public class TestTip : MonoBehaviour
    {
        public static TestTip Inst;
        public Text text;

        void Awake()
        {
            Inst = this;
        }

        public void ShowText(string msg)
        {
            text.text = msg;
        }
    }
}
