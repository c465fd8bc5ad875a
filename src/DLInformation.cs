/*
 * Information dialog that shows one text with a bobbing pointer and runs a stored close action
 * when it is dismissed. SetInfo sets the text and opens the dialog; SetAction keeps the action in
 * a static field shared across instances. OnCloseDL handles a tap on the dialog: it closes the
 * dialog and then passes the click on to every enemy found under the pointer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class DLInformation : MonoBehaviour
{
    public SystemManager systemManager;
    public Text read_text;
    public RectTransform _pointer;
    /// <summary>
    /// True while the dialog is enabled; OnEnable sets it and OnDisable clears it.
    /// </summary>
    public bool IsShowInformated;

    static Action onCloseDL;
    public void SetInfo(string text)
    {
        read_text.text = text;
        this.gameObject.SetActive(true);
    }

    public void SetAction(Action _OnClose)
    {
        onCloseDL = new Action(() =>
        {
            _OnClose?.Invoke();
        });
    }
    private void OnEnable()
    {
        IsShowInformated = true;
        PointerPingPong();
    }
    private void OnDisable()
    {
        IsShowInformated = false;
        if (LeanTween.isTweening(_pointer.gameObject))
        {
            LeanTween.cancel(_pointer.gameObject);
        }
    }
    private void PointerPingPong()
    {
        Vector3 pos = Vector3.zero;
        LeanTween.move(_pointer, new Vector3(pos.x, pos.y + 10f, pos.z), 0.3f).setEase(LeanTweenType.pingPong).setLoopPingPong().setUseEstimatedTime(true);
    }
    /// <summary>
    /// The dialog hides first, then footer tweens resume, then the stored action runs. The action
    /// is not cleared, so a later close runs it again unless SetAction replaces it.
    /// </summary>
    public void CloseDL()
    {
        this.gameObject.SetActive(false);
        systemManager._footerEventButton.ResumeAllLeanTween();
        onCloseDL?.Invoke();
    }

    public void OnCloseDL()
    {
        // Raycasts all UI under the mouse and keeps results tagged Enemy; the dialog closes before
        // any enemy's Click runs.
        var _enemys = ConvertList<EnemyBase>(GetPointerOverUIObject(), "Enemy");
        if (_enemys.Count > 0)
        {
            CloseDL();
            foreach (EnemyBase _e in _enemys)
            {
                _e.Click();
            }
        }
        else
            CloseDL();
    }

    public virtual List<RaycastResult> GetPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results;
    }

    public virtual List<T> ConvertList<T>(List<RaycastResult> lst_raycastResult, string _by_tag)
    {
        List<T> _list_return = new List<T>();
        lst_raycastResult.ForEach(_result =>
        {
            // The tag comparison is exact and case-sensitive, and results keep raycast order.
            if (_result.gameObject.tag.Equals(_by_tag))
            {
                _list_return.Add(_result.gameObject.GetComponent<T>());
            }
        });
        return _list_return;
    }

}
