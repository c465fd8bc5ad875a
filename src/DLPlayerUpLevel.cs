/*
 * Sudden level-up scene that shows three images in turn while it types three fixed lines, then
 * runs a completion action. SetInfo fills the images from a sprite set and clears the static
 * OnReadCompleted, so it has to come before SetAction. SetAction stores either the death callback
 * or a path that clears the poisoned flag and opens DLInformation with text_warning. Each Read
 * types the next line; once the third line has finished, isBlocked is set and the next Read raises
 * OnReadCompleted, which DLPlayerUpLevelLisenter also listens to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLPlayerUpLevel : MonoBehaviour
{
    public List<Image> lst_plyer_ups;

    public Text _text_read;
    public int index;
    public bool isReading;
    public bool isBlocked;
    /// <summary>
    /// Three lines, matched by index to the first three images in lst_plyer_ups.
    /// </summary>
    private string[] st = { "ん？……………………………………………………………………あれ", "ゆっくりの………………………様子に…………………………", "なにか…………………異変が……………………………………？" };

    public string text_warning = "それは誤解だった !";

    /// <summary>
    /// SetInfo and SetAction assign this with =, which drops any handlers that were added before
    /// with +=.
    /// </summary>
    public static System.Action OnReadCompleted;

    private void OnEnable()
    {
        GameSystem.Instance.timerQuitGame.SaveTime();
        // isMoving is set to true while the scene shows; the close action of the warning path sets
        // it back to false.
        SystemManager.Instance._charecterControllers._player.isMoving = true;
        SystemManager.Instance._footerEventButton.PauseAllLeanTween();
        isBlocked = false;
        Read();
    }
    private void OnDisable()
    {
        GameSystem.Instance.timerQuitGame.LoadTime(false);
    }

    public void SetInfo(GameResources.SpriteSuddenUpLevel _spriteSuddenUpLevel)
    {
        OnReadCompleted = null;
        int i = 0;
        foreach (var _image in lst_plyer_ups)
        {
            // The sprite set needs at least one sprite per image, since image i takes sprite i.
            _image.sprite = _spriteSuddenUpLevel.lst_sprite[i];
            i++;
        }
    }

    public void SetAction(bool isDeath, Action onDeath, Action onCheckWin)
    {
        SystemManager systemManager = SystemManager.Instance;
        // The indicator panel is hidden as soon as an action is set.
        systemManager._panel_indecator.gameObject.SetActive(false);
        if (isDeath)
        {
            OnReadCompleted = new Action(() =>
            {
                Debug.Log("death");
                this.gameObject.SetActive(false);
                onDeath?.Invoke();

            });
        }
        else
        {
            OnReadCompleted = new Action(() =>
            {
                Debug.Log("food warning");
                this.gameObject.SetActive(false);
                GameSystem.Instance.IsEnemyPoisoned = false;
                systemManager.dlInformation.SetInfo(text_warning);
                // Runs when the information dialog closes: it stops the player, resumes footer
                // tweens and removes enemy food. It then resumes moving to the remaining targets
                // or, with none left, checks the rotation and win or lose.
                systemManager.dlInformation.SetAction(new Action(() =>
               {
                   systemManager._charecterControllers._player.isMoving = false;
                   systemManager._footerEventButton.ResumeAllLeanTween();

                   systemManager._charecterControllers.DestroyEnemyFood();

                   if (systemManager._charecterControllers._lst_Enemy_Target.Count > 0)
                   {
                       systemManager._charecterControllers.MoveCompleted();
                   }
                   else
                   {
                       systemManager._charecterControllers._player.CheckRotateMoveCompleted();
                       systemManager._gameController.CheckWinLose();
                   }
               }));

                // onCheckWin runs right after the information dialog opens, before its close
                // action.
                onCheckWin?.Invoke();
            });
        }

    }


    public void Read()
    {
        if (!isBlocked)
        {
            // A tap while a line is typing does nothing, so lines cannot be skipped here, unlike
            // in the other readers.
            if (!isReading)
            {
                ReadText(st[index]);
                SetPlayerSpriteByIndex(index);
                index++;
            }
        }
        else
        {
            // Blocked means all three lines have finished typing, so the next tap raises
            // completion.
            OnReadCompleted?.Invoke();
        }
    }
    private void SetPlayerSpriteByIndex(int _index)
    {
        int i = 0;
        foreach (var _image in lst_plyer_ups)
        {
            // Shows only the image whose position equals the line index and hides all the others.
            if (_index == i)
            {
                _image.gameObject.SetActive(true);
            }
            else
            {
                _image.gameObject.SetActive(false);
            }
            i++;
        }
    }

    private void ReadText(string _text)
    {
        isReading = true;
        // The coroutine is not stored, so nothing stops it and it runs to its end.
        StartCoroutine(IEReadText(_text));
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
        if (index >= st.Length)
        {
            index = 0;
            isBlocked = true;
        }
    }

}
