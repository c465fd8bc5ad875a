/*
 * Types the three lines of an adventure story one character at a time and tells listeners through
 * the static OnReadCompleted when reading is done. Each tap calls Read: while a line is typing it
 * stops the coroutine and shows the whole line, and otherwise it starts the next line. index
 * counts finished lines, and IsBlocked is set once all three are past, after which a tap raises
 * OnReadCompleted. OnEnable resets that state, loads texts and sprites for GameSystem's current
 * adventure and starts the first line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLEventReadText : MonoBehaviour
{
    public Image _profile;
    public Text _text_read;
    public RectTransform _panel_player_death, _panel_player_sucess, _panel_player_death_new_game;
    public RectTransform _borad_event;
    public RectTransform _pointer;

    public Image _profile_death, _profile_success;

    public bool isReading;
    public bool IsBlocked;

    public static System.Action OnReadCompleted;
    private string[] st;
    public int index;

    private Coroutine _readCoroutine;
    /// <summary>
    /// These are defaults only; SetTextDiscription replaces all three with the current adventure's
    /// texts on every enable.
    /// </summary>
    string text_1 = "...................\n.....Ahh . . . So itchy---\n---------...";
    string text_2 = "---.Let's jump out of the water and shake these parasites off---.\nHere we go!\nOh no!.. I jumped too high!";
    string text_3 = "Nooo , This is gonna hurt !\nNooooooooooooo !\nAhhhhhhhhh !";
    private Vector3 pos = Vector3.zero;

    private void OnEnable()
    {
        index = 0;
        SetTextDiscription();
        _borad_event.gameObject.SetActive(true);
        ShowProfile();
        pos = Vector3.zero;
        // The pointer bobs 10 units up and back in a loop on estimated time, so it keeps moving
        // while the time scale is zero; OnDisable cancels the tween.
        LeanTween.move(_pointer, new Vector3(pos.x, pos.y + 10f, pos.z), 0.3f).setEase(LeanTweenType.pingPong).setLoopPingPong().setUseEstimatedTime(true);
        IsBlocked = false;
        Read();
    }

    private void SetTextDiscription()
    {
        NewAdventureData adventure = GameData.Instance._dataConfiguration.Lst_NewAdventureData[GameSystem.Instance.current_index_adventure];
        text_1 = adventure.AdventureDiscriptions[0];
        text_2 = adventure.AdventureDiscriptions[1];
        text_3 = adventure.AdventureDiscriptions[2];
    }

    private void ShowProfile()
    {
        _profile.sprite = SystemManager.Instance._gameResources.lst_Adventure_bgs[GameSystem.Instance.current_index_adventure];

        SetProfileDeathAndSuccess();
    }
    private void SetProfileDeathAndSuccess()
    {
        // Level is 1-based: level 1 takes entry 0 of the death and success sprite list.
        int idPlayer = GameData.Instance._dataSources.Level;
        GameResources.SpriteDeathAndSuccess _sprite = SystemManager.Instance._gameResources.lst_sprite_death_success[idPlayer - 1];
        _profile_death.sprite = _sprite._sprite_death;
        _profile_success.sprite = _sprite._sprite_success;
    }

    private void OnDisable()
    {
        if (LeanTween.isTweening(_pointer.gameObject))
        {
            LeanTween.cancel(_pointer.gameObject);
        }
    }

    /// <summary>
    /// If the reader was inactive, OnEnable runs first and starts typing; after that the text board
    /// is hidden and the death panel is shown.
    /// </summary>
    public void EatingFoodDeath()
    {
        this.gameObject.SetActive(true);
        _borad_event.gameObject.SetActive(false);
        _panel_player_death.gameObject.SetActive(true);
    }
    public void Read()
    {

        if (!IsBlocked)
        {
            st = new string[] { text_1, text_2, text_3 };
            string text_add = string.Empty;
            if (index < st.Length)
            {
                text_add = st[index];
                // A tap while a line is typing cancels the coroutine and shows the full line.
                // index is raised here because the coroutine that would have raised it has been
                // stopped.
                if (isReading)
                {
                    StopReadText();
                    _text_read.text = text_add;
                    index++;
                }
                else
                {
                    _text_read.text = string.Empty;
                    StopReadText();
                    ReadText(text_add);
                }
            }
            else if (isReading)
            {
                StopReadText();
                text_add = st[st.Length - 1];
                _text_read.text = text_add;
                IsBlocked = true;
            }
            else
            {
                OnReadCompleted?.Invoke();
            }
        }
        else
        {
            // When blocked, completion is raised only once nothing is typing.
            if (!isReading)
            {
                OnReadCompleted?.Invoke();
            }
        }
    }

    private void ReadText(string _text)
    {
        isReading = true;
        _readCoroutine = StartCoroutine(IEReadText(_text));
    }
    private void StopReadText()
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
            _text_read.text = temp;
            yield return new WaitForSecondsRealtime(0.01f);
        }
        isReading = false;
        index++;
        // When the third line finishes typing, index reaches 3, wraps to 0 and IsBlocked is set,
        // so the next tap raises OnReadCompleted.
        if (index >= st.Length)
        {
            index = 0;
            IsBlocked = true;
            isReading = false;
        }
    }
}
