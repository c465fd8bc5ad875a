// Stand-in for the device's native dialog plugin: prints the title, message and button labels,
// and answers with the button the user clicks on its object ("DialogManager": OK or Cancel).
using System;
using UnityEngine;

namespace NativeDialog
{
    public class DialogManager : MonoBehaviour
    {
        static DialogManager instance;
        string okLabel = "OK", cancelLabel = "Cancel";
        Action<bool> pending;

        public static DialogManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("DialogManager").AddComponent<DialogManager>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }

        public void SetLabel(string decide, string cancel, string close)
        {
            okLabel = decide;
            cancelLabel = cancel;
        }

        public void ShowSelectDialog(string title, string message, Action<bool> callback)
        {
            Debug.Log("Dialog: " + title + " | " + message + " [" + okLabel + "] [" + cancelLabel + "]");
            pending = callback;
        }

        public void OK() => Answer(true);
        public void Cancel() => Answer(false);

        void Answer(bool ok)
        {
            Action<bool> callback = pending;
            pending = null;
            callback?.Invoke(ok);
        }
    }
}
