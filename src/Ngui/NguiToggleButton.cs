using UnityEngine;

namespace UnitySharedLibrary.Ngui
{
    public class NguiToggleButton : MonoBehaviour
    {
        public GameObject ObjectToToggle;

        void OnClick()
        {
            // Uses activeInHierarchy, so an object hidden by an inactive parent is set active
            // rather than inactive.
            ObjectToToggle.SetActive(!ObjectToToggle.activeInHierarchy);
        }
    }
}
