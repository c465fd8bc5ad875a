/*
 * Runs one adventure event dialog. On enable it reads the success chance for the enemy rank, draws
 * an outcome index and picks a random adventure to show. DLEventReadText raises OnReadCompleted
 * when its story text ends, and the drawn index then decides whether the success or the death
 * panel appears. The buttons on those panels call Sucess, which closes everything and raises
 * OnEventSuccessfully with the shown adventure, or NewGame, which banks points and loads the
 * StoryBoard scene. Both read GameSystem.Instance.current_index_adventure, so ShowProfile must
 * have run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DLAdventureEvent : MonoBehaviour
{
    public Image _profile;
    public DLEventReadText _dlEventReadText;

    public RectTransform _adventure;
    public Text _text_percentage, _discriptoin;

    /// <summary>
    /// Raised by Sucess with the adventure that was on show; it is static, so every subscriber
    /// hears it whichever instance raised it.
    /// </summary>
    public static System.Action<NewAdventureData> OnEventSuccessfully;
    public int index;
    public float[] percentage_adventure;
    public float per = 50f;
    /// <summary>
    /// Subscribes before anything else so the read-completed event of this opening is caught;
    /// OnDisable removes the handler. Example: with a chance table {80, 60, 40} and rank 2, per is
    /// 60 and the weights are {60, 40}; rank 5 is past the end, so the last entry, 40, is used.
    /// </summary>
    private void OnEnable()
    {
        DLEventReadText.OnReadCompleted += OnReadCompleted;
        percentage_adventure = GameSystem.Instance.per_Adventure;
        GameSystem.Instance.current_per = percentage_adventure;
        int rank_enemy_adventure = GameData.Instance._dataSources.Rank_Enemy_Adventure;
        per = rank_enemy_adventure <= percentage_adventure.Length ?
        percentage_adventure[rank_enemy_adventure - 1] :
        percentage_adventure[percentage_adventure.Length - 1];

        float[] percentage = { per, 100f - per };

        // The drawn index decides the outcome later in OnReadCompleted: 0 takes the success path
        // and any other value the death path.
        index = Helper.GetPercentage(percentage);
        _text_percentage.text = (per) + "%";

        ShowProfile();
    }

    private void ShowProfile()
    {
        // Drawn from 0 up to but not including NewAdventure; the same index selects the data, the
        // background sprite and the text that DLEventReadText shows.
        GameSystem.Instance.current_index_adventure = Random.Range(0, GameData.Instance._dataSources.NewAdventure);
        NewAdventureData adventure = GameData.Instance._dataConfiguration.Lst_NewAdventureData[GameSystem.Instance.current_index_adventure];
        // Adventure ids are treated as 1-based, so id 1 maps to the first EnemyDeathCollectionType
        // value.
        SystemManager.Instance._charecterControllers._enemyDeathCollection._collection_enemy_type_death = (EnemyDeathCollectionType)(adventure.Id - 1);
        _discriptoin.text = adventure.Discription;

        _profile.sprite = SystemManager.Instance._gameResources.lst_Adventure_bgs[GameSystem.Instance.current_index_adventure];
    }
    private void OnDisable()
    {
        DLEventReadText.OnReadCompleted -= OnReadCompleted;
    }
    private void OnReadCompleted()
    {
        if (index == 0)
        {
            // The success panel appears after a 0.3 second wait, while the death panel in the
            // other branch appears at once.
            SHRunService.Instance.WaittingForAction(0.3f, () =>
            {
                _dlEventReadText._panel_player_death.gameObject.SetActive(false);
                _dlEventReadText._panel_player_sucess.gameObject.SetActive(true);
            });
        }
        else
        {
            _dlEventReadText._panel_player_death.gameObject.SetActive(true);
            _dlEventReadText._panel_player_sucess.gameObject.SetActive(false);
            // Stores the from and to chance values for the death path. Rank 4 or above reads entry
            // 0 of current_per, and a lower rank reads the entry at the rank value itself. With
            // rank 2, per came from entry 1 and per_to comes from entry 2.
            GameSystem.Instance.per_from = per;
            int rank_enemy_adventure = GameData.Instance._dataSources.Rank_Enemy_Adventure >= 4 ?
             0 : GameData.Instance._dataSources.Rank_Enemy_Adventure;
            GameSystem.Instance.per_to = GameSystem.Instance.current_per[rank_enemy_adventure];
        }
    }

    /// <summary>
    /// Death path: the death collection is checked only when the enemy is not poisoned, and the
    /// player's DeathMP is added to PowerPoint before the scene loads. onGameLose is raised after
    /// LoadScene has been called.
    /// </summary>
    public void NewGame()
    {
        GameSystem.Instance.IsNewGame = true;
        GameSystem.Instance.IsPauseEnemySpawn = false;
        NewAdventureData adventure = GameData.Instance._dataConfiguration.Lst_NewAdventureData[GameSystem.Instance.current_index_adventure];
        if (!GameSystem.Instance.IsEnemyPoisoned)
        {
            SystemManager.Instance._charecterControllers._enemyDeathCollection.CheckEnemyDeathCollectionAdventure(adventure, this.per);
        }
        GameData.Instance._dataSources.PowerPoint += SystemManager.Instance._charecterControllers._player.dataPlayerLevel.DeathMP;
        SceneManager.LoadScene("StoryBoard");
        AbSystemManager.onGameLose?.Invoke();
    }

    /// <summary>
    /// Win path: hides all adventure panels before raising OnEventSuccessfully, so listeners see the
    /// dialog already closed.
    /// </summary>
    public void Sucess()
    {
        NewAdventureData adventure = GameData.Instance._dataConfiguration.Lst_NewAdventureData[GameSystem.Instance.current_index_adventure];
        this.gameObject.SetActive(false);
        _adventure.gameObject.SetActive(false);
        _dlEventReadText.gameObject.SetActive(false);
        _dlEventReadText._panel_player_death.gameObject.SetActive(false);
        _dlEventReadText._panel_player_sucess.gameObject.SetActive(false);
        GameSystem.Instance.IsPlayAdventure = false;
        OnEventSuccessfully?.Invoke(adventure);
    }
    /// <summary>
    /// Turning on the reader starts typing the adventure text in its own OnEnable; then one
    /// adventure count is spent and the enemy food event is cleared.
    /// </summary>
    public void GoAdventure()
    {


        _dlEventReadText.gameObject.SetActive(true);

        SystemManager.Instance._adventureTimer.MinusAdventureCount();
        SystemManager.Instance._charecterControllers.ClearEnemyFoodEvent();
        GameSystem.Instance.PlayAdventureCount++;

    }
}
