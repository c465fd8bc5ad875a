/*
 * Warning dialog that types three lines one character at a time and then runs a completion action
 * chosen by SetAction. On enable it stops the player, pauses footer tweens, starts the pointer
 * bobbing and types the first line; each later call to Read moves the reading on. SetAction stores
 * in a static field either the death callback or an action that shows DLInformation with
 * text_worning and then runs the win check. Once the lines are done, Read resets index and
 * IsBlocked, hides the dialog and invokes the stored action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLFoodPoisonedWarning : MonoBehaviour
{
    public SystemManager systemManager;
    public DLInformation dlInformation;
    public Image profile;
    public Text read_text;
    public RectTransform _pointer;
    public bool isReading;
    public bool IsBlocked;

    private string[] st;
    public EnemyBase temp_enemy;
    private int index;
    private Coroutine _readCoroutine;
    public string text_1 = "Wait---?\nWait---?\nWait---?";
    public string text_2 = "Somthing---?\nSomthing---?\nSomthing---?";
    public string text_3 = "It wrong---?\nIt wrong---?\nIt wrong---?";
    public string text_worning = "It was a misunderstanding.";
    /// <summary>
    /// Static, so all instances share one stored action and each SetAction call replaces the
    /// previous one.
    /// </summary>
    static Action OnReadCompleted = null;
    private void OnEnable()
    {
        SystemManager.Instance._charecterControllers._player.isMoving = false;
        systemManager._footerEventButton.PauseAllLeanTween();
        PointerPingPong();
        Read();
    }
    private void OnDisable()
    {
        if (LeanTween.isTweening(_pointer.gameObject))
        {
            LeanTween.cancel(_pointer.gameObject);
        }
    }

    /// <summary>
    /// Keeps the enemy for the ShowProfile calls that are made while lines are read.
    /// </summary>
    public void SetInfo(EnemyBase _enemy)
    {
        temp_enemy = _enemy;
        ShowProfile(_enemy);
    }

    public void SetAction(bool isDeath, Action onDeath, Action onCheckWin)
    {
        if (isDeath)
        {
            OnReadCompleted = new Action(() =>
            {
                onDeath?.Invoke();
            });
        }
        else
        {
            OnReadCompleted = new Action(() =>
            {
                // The information dialog opens before onCheckWin runs.
                dlInformation.SetInfo(text_worning);
                onCheckWin?.Invoke();
            });
        }
    }
    #region Profile
    private void ShowProfile(EnemyBase _enemy_temp)
    {
    }
    #endregion
    private void PointerPingPong()
    {
        Vector3 pos = Vector3.zero;
        LeanTween.move(_pointer, new Vector3(pos.x, pos.y + 10f, pos.z), 0.3f).setEase(LeanTweenType.pingPong).setLoopPingPong().setUseEstimatedTime(true);
    }

    public void Read()
    {
        if (!IsBlocked)
        {
            st = new string[] { text_1, text_2, text_3 };
            string text_add = string.Empty;

            if (index < st.Length)
            {
                // A tap during typing stops it and shows the whole line; index was already raised,
                // so that line is index - 1.
                if (isReading)
                {
                    StopCoroutineReadText();
                    read_text.text = st[index - 1];
                }
                else
                {
                    // Starting a line stops any previous coroutine and types the line from empty.
                    // index moves on at once here, unlike in DLEventReadText, where the coroutine
                    // raises it.
                    StopCoroutineReadText();
                    read_text.text = string.Empty;
                    text_add = st[index];
                    ReadText(text_add);
                    if (index < st.Length)
                    {
                        ShowProfile(temp_enemy);
                    }
                    index++;
                }
            }
            else if (isReading)
            {
                // With index already past the last line, a tap during typing finishes the third
                // line at once; the following tap closes the dialog.
                StopCoroutineReadText();
                text_add = st[st.Length - 1];
                read_text.text = text_add;
            }
            else
            {
                // All lines are shown and nothing is typing, so the state is reset for the next
                // opening before the dialog hides and the action runs.
                index = 0;
                IsBlocked = false;
                this.gameObject.SetActive(false);
                OnReadCompleted?.Invoke();
            }
        }
        else
        {
            // A blocked reader closes on the next tap and resets the same state.
            index = 0;
            IsBlocked = false;
            this.gameObject.SetActive(false);
            OnReadCompleted?.Invoke();
        }
    }

    private void ReadText(string _text)
    {
        isReading = true;
        _readCoroutine = StartCoroutine(IEReadText(_text));
    }
    private void StopCoroutineReadText()
    {
        isReading = false;
        if (_readCoroutine != null)
        {
            StopCoroutine(_readCoroutine);
        }
    }

    private IEnumerator IEReadText(string _text)
    {
        char[] _st = _text.ToCharArray();
        string temp = string.Empty;
        foreach (char s in _st)
        {
            temp += s.ToString();
            read_text.text = temp;
            yield return new WaitForSecondsRealtime(0.01f);
        }
        isReading = false;
        // When the third line finishes, index wraps to 0 and IsBlocked is set, so the next Read
        // takes the blocked branch and closes.
        if (index >= st.Length)
        {
            index = 0;
            IsBlocked = true;
        }
    }
}
