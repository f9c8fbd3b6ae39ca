/*
 * Turns a click message into the ButtonClicked event, which is raised for all current subscribers.
 */
using System;
using UnityEngine;

namespace UnitySharedLibrary.Ngui
{
    public class NguiSimpleButton : MonoBehaviour
    {
        private Action _buttonClickedInvoker;

        public event Action ButtonClicked {
            add { _buttonClickedInvoker += value; }
            remove { _buttonClickedInvoker -= value; }
        }

        internal void OnClick()
        {
            // The invoker is null when no handler is attached.
            if (_buttonClickedInvoker != null) {
                _buttonClickedInvoker.Invoke ();
            }
        }
    }
}
