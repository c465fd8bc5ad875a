/*
 * Death result panel. Each time it is enabled it looks up the player's level data, the current
 * adventure and the sudden death entry for the recorded death type, passes them to the bonus
 * detail list, and writes the title, description, profile image and final weight. ScreenShotShare
 * captures a screenshot with UnityScreenShot and shares it through a NativeShare, adding the panel
 * title to the subject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDeathDetail : MonoBehaviour
{
    public Text _text_title;
    public Image _profile_background;    
    public Text _description;
    public Text _final_weight_text;

    [HideInInspector]
    public GameData _gameData;
    [HideInInspector]
    public DataPlayerLevel _dataPlayerLevel;

    [HideInInspector]
    public NewAdventureData _newAdventureData;

    public DLBonusDetail _dlBonusDetail;

    [Multiline] public string subject = string.Empty;
    [Multiline] public string shareMessage = string.Empty;
    [Multiline] public string url = string.Empty;
    /// <summary>
    /// The player's level and the adventure are read again each time the panel is enabled.
    /// </summary>
    private void Awake()
    {
        _gameData = GameData.Instance;
    }
    private void OnEnable()
    {
        _dataPlayerLevel = SystemManager.Instance._charecterControllers._player.dataPlayerLevel;
        _newAdventureData = _gameData._dataConfiguration.Lst_NewAdventureData[GameSystem.Instance.current_index_adventure];
        SuddenDeathData suddenDeathData = null;
        Sprite _profile = null;
        // The death type's integer value indexes Lst_SuddenDeathData directly, so the enum order
        // and the list order must match.
        int _type = (int)SystemManager.Instance._charecterControllers._enemyDeathCollection._collection_enemy_type_death;
        suddenDeathData = _gameData._dataConfiguration.Lst_SuddenDeathData[_type];
        // The profile sprites are indexed by Id minus one; an entry with Id 3 uses sprite element
        // 2.
        _profile = SystemManager.Instance._gameResources.Lst_sudden_death[suddenDeathData.Id - 1];


        // This only stores the data; the rows are filled when the bonus detail object's OnEnable
        // runs.
        _dlBonusDetail.SetInfo(_gameData, _dataPlayerLevel, _newAdventureData, suddenDeathData);
        ShowInfo(suddenDeathData, _profile);
    }
    void ShowInfo(SuddenDeathData _suddenDeathData, Sprite _profile)
    {
        _text_title.text = _suddenDeathData.SuddenName;
        _description.text = _suddenDeathData.Discription;
        _profile_background.sprite = _profile;
        // Two decimals in the current culture, so 52.5 is shown as "52.50 kg".
        _final_weight_text.text = _gameData._dataSources.Kg.ToString("0.00")+" kg";
    }


    public void ScreenShotShare()
    {
        UnityScreenShot uss = GameSystem.Instance.unityScreenShot;

        // The share is built in the capture callback so that uss.path refers to the finished
        // screenshot; the sprite argument is not used.
        uss.GetScreenShot(null, (Sprite _sprite) => {
            NativeShare share = new NativeShare(uss);
            share.subject = subject +" "+ _text_title.text;
            share.shareMessage = shareMessage;
            share.url = url;
            share.path = uss.path;
            share.Share();
        });
    }
}
