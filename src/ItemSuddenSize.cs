/*
 * One player-size entry. SetInfo caches the sprite at Level - 1, the level, the name and the
 * description, and shows them. DLSuddenSize may then replace the display with the lock state, and
 * the cached _profile_sprite and _name let it restore the real look. A click opens the detail
 * panel only when IsUnlocked is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSuddenSize : MonoBehaviour
{
    public int level;
    public Image _profile;
    public Text _text_name;

    public Sprite _profile_sprite;
    public string _name;
    public string _discription;

    public bool IsUnlocked;
    public DataPlayerLevel dataPlayerLevel;

    public DLSuddenSizeDetail _dlSuddenSizeDetail;

    public void OnClick()
    {
        if (IsUnlocked)
        {
            _dlSuddenSizeDetail.SetInfo(this);
        }
    }

    public void SetInfo(DataPlayerLevel _dataPlayerLevel)
    {
        dataPlayerLevel = _dataPlayerLevel;
        GameResources _gameResources = SystemManager.Instance._gameResources;

        _profile_sprite = _gameResources.lst_player_sprite[dataPlayerLevel.Level - 1];
        level = dataPlayerLevel.Level;
        _name = dataPlayerLevel.PlayerType;
        _discription = dataPlayerLevel.discription;

        _profile.sprite = _profile_sprite;
        _text_name.text = _name;
    }
}
