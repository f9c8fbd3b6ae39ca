/*
 * Flips ObjectToToggle between active and inactive on each click message.
 */
using UnityEngine;

namespace UnitySharedLibrary.Ngui
{
    public class NguiToggleButton : MonoBehaviour
    {
        public GameObject ObjectToToggle;

        void OnClick()
        {
            ObjectToToggle.SetActive(!ObjectToToggle.activeSelf);
        }
    }
}
