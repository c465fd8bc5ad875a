/*
 * Central controller of the play scene. It builds the GameController, exposes itself through a
 * static Instance, and reacts to deaths from over-touching, sharing and weight overflow, as well
 * as to win, lose and adventure success. On a successful adventure a coroutine adds the weight
 * bonus in small steps and checks for a win after each one. A win raises the level and opens the
 * level-up window, and when the player update completes, a dialog grants the power-point bonus and
 * resumes movement. IsSliding tells whether that coroutine is still running, so the two paths do
 * not both resume play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SystemManager : AbSystemManager {


    public Image _background;
    public BonusBackground bonusBackground;
    public RectTransform _panel_indecator;
    public GameResources _gameResources;
    [Multiline(3)]public string text_congratulation = "ゆっくりが成長した！";

    [Header("Class Childs")]
    public CharacterControllers _charecterControllers;
    public EnemySpawn _enemySpawn;
    public StatusBarControllers _statusBarControllers;
    public BonusTextAnimationController _bonusTextAnimationController;
    public GameController _gameController;
    public FooterEventButton _footerEventButton;
    public DLAdventureEvent _dlAdventureEvent;
    public AdventureTimer _adventureTimer;
    public DLInformation dlInformation;
    public WindowUpLevelAndFoodWarning windowUpLevelAndFoodWarning;
    public RectTransform dlMovieAds;
    public TutorialController tutorialController;
    public ad_manager ads_manager;

    public static SystemManager Instance { get; set; }
    Coroutine _coroutine_event_success;
    /// <summary>
    /// This is true while IEOnEventSuccessfully is adding weight; while it is set,
    /// OnUpdatePlayerComplete leaves resuming play to the coroutine.
    /// </summary>
    public bool IsSliding;
    void Awake () {
      GameSystem.Instance.unityScreenShot.SetCamera(Camera.main);
      // Awake runs before OnEnable, so Instance and the GameController are ready before any
      // subscribed event can arrive.
      Instance = this;
      _gameController = new GameController(this);
      ads_manager = FindObjectOfType<ad_manager>();
    	ChangeBackGround();
    }

    public override void OnEnable(){
        base.OnEnable();
        PlayerBase.OnOverTouchCount += OnOverTouchCount;
        GameSystem.onSharingDeath += OnSharingDeath;
        GameData.onOverFlowPlayerWeight += OnOverFlowPlayerWeight;
        DLAdventureEvent.OnEventSuccessfully += OnEventSuccessfully;
        PlayerUpdate.OnUpdatePlayerComplete += OnUpdatePlayerComplete;
    }

    public override void OnDisable(){
        base.OnDisable();
        PlayerBase.OnOverTouchCount -= OnOverTouchCount;
        GameSystem.onSharingDeath -= OnSharingDeath;
        GameData.onOverFlowPlayerWeight -= OnOverFlowPlayerWeight;
        DLAdventureEvent.OnEventSuccessfully -= OnEventSuccessfully;
        PlayerUpdate.OnUpdatePlayerComplete -= OnUpdatePlayerComplete;
    }

    public void ChangeBackGround() {
      // Backgrounds are listed by level from index 0, so level 1 uses the first sprite.
      _background.sprite = _gameResources.lst_background[GameData.Instance._dataSources.Level - 1];
    }
    /// <summary>
    /// Overflow passes a full 100 percent to the death collection check, while the over-touch path
    /// passes the player's current percentage_death.
    /// </summary>
    private void OnOverFlowPlayerWeight(){
      _charecterControllers._player.percentage_death = 100f;
      Debug.Log("OnOverFlowPlayerWeight");
      _footerEventButton.PauseAllLeanTween();
      _charecterControllers._enemyDeathCollection._collection_enemy_type_death = EnemyDeathCollectionType.ENENT_ACTION_4;
      _charecterControllers._enemyDeathCollection.CheckActionDeathCollection(_charecterControllers._enemyDeathCollection._collection_enemy_type_death,_charecterControllers._player.percentage_death);
      _dlAdventureEvent._dlEventReadText.EatingFoodDeath();
    }
    private void OnOverTouchCount() {
      // Rank_Player_Over_Touch is a 1-based index into per_Special_action and wraps back to 1
      // after the last entry; for example, with 3 entries, 4 becomes 1. per_to therefore reads the
      // death chance for the next over-touch.
      GameSystem.Instance.current_per = GameSystem.Instance.per_Special_action;
      Debug.Log("over touch ");
      _footerEventButton.PauseAllLeanTween();
      _charecterControllers._enemyDeathCollection._collection_enemy_type_death = EnemyDeathCollectionType.ENENT_ACTION_1;
      _charecterControllers._enemyDeathCollection.CheckActionDeathCollection(_charecterControllers._enemyDeathCollection._collection_enemy_type_death,_charecterControllers._player.percentage_death);
      _dlAdventureEvent._dlEventReadText.EatingFoodDeath();

      GameData.Instance._dataSources.Rank_Player_Over_Touch += 1;
      GameData.Instance._dataSources.Rank_Player_Over_Touch = GameData.Instance._dataSources.Rank_Player_Over_Touch > GameSystem.Instance.per_Special_action.Length ? 1 : GameData.Instance._dataSources.Rank_Player_Over_Touch;
      // per_from takes the percentage just used, and per_to takes the entry for the advanced and
      // wrapped rank.
      GameSystem.Instance.per_from = _charecterControllers._player.percentage_death;
      GameSystem.Instance.per_to = GameSystem.Instance.current_per[GameData.Instance._dataSources.Rank_Player_Over_Touch - 1];
    }

    private void OnSharingDeath(int count){
      GameSystem.Instance.current_per = GameSystem.Instance.per_Special_action;
      float[] datPercent = GameSystem.Instance.current_per;
      int rank = GameData.Instance._dataSources.Rank_Player_SharingCount;

      // Rank_Player_SharingCount is 1-based, and past the end of the table the last entry is used,
      // so with 3 entries rank 5 reads entry 2.
      float percentData = rank <= datPercent.Length ? datPercent[rank - 1] : datPercent[datPercent.Length - 1];

      // Two weights are passed, survival percent and death percent, so they always sum to 100.
      float[] percentRate = new float[]{percentData,100f - percentData};
      int index = Helper.GetPercentage(percentRate);
      // The death branch needs both outcome 1 from GetPercentage and a count at or above
      // sharingCountTarget; otherwise the rank and the sharing count stay as they are.
      if(index == 1 && count >= GameSystem.Instance.sharingCountTarget){
        _footerEventButton.PauseAllLeanTween();
        _charecterControllers._player.percentage_death = percentData;
        _charecterControllers._enemyDeathCollection._collection_enemy_type_death = EnemyDeathCollectionType.ENENT_ACTION_3;
        _charecterControllers._enemyDeathCollection.CheckActionDeathCollection(_charecterControllers._enemyDeathCollection._collection_enemy_type_death,_charecterControllers._player.percentage_death);
        _dlAdventureEvent._dlEventReadText.EatingFoodDeath();

        GameData.Instance._dataSources.Rank_Player_SharingCount += 1;
        // The rank wraps back to 1 past the table length, the same way the over-touch rank does.
        GameData.Instance._dataSources.Rank_Player_SharingCount = GameData.Instance._dataSources.Rank_Player_SharingCount > datPercent.Length ? 1 : GameData.Instance._dataSources.Rank_Player_SharingCount;

        GameSystem.Instance.per_from = _charecterControllers._player.percentage_death;
        GameSystem.Instance.per_to = GameSystem.Instance.current_per[GameData.Instance._dataSources.Rank_Player_SharingCount - 1];

        // Resetting SharingCount lets the share button in TopButtonEvent work again, because that
        // button only shares while the count is below the target.
        GameSystem.Instance.SharingCount = 0;
      }
    }

    public override void OnGameWin(){
        base.OnGameWin();
        Debug.Log("OnGameWin");
        // The sprite is read while the level is still unchanged, before DataUpLevel increments it,
        // so it belongs to the level being completed.
        GameResources.SpriteSuddenUpLevel _spriteSuddenUpLevel = Instance._gameResources.lst_spriteSuddenUpLevel[GameData.Instance._dataSources.Level - 1];
        Instance.windowUpLevelAndFoodWarning.dlPlayerUpLevel.SetInfo(_spriteSuddenUpLevel);
        Instance.windowUpLevelAndFoodWarning.ShowWindowPlayerUpLevel();
        DataUpLevel();
        _footerEventButton.PauseAllLeanTween();
        // The update step is stored for the level-up listener to run later instead of updating the
        // player at once.
        DLPlayerUpLevelLisenter.ActionRun = ()=>PlayerUpLevel();
    }

    private void DataUpLevel(){
        GameData.Instance._dataSources.Level++;
        // Refreshes the status bar for the new level, so the weight bar's start and target switch
        // to that level.
        _statusBarControllers.SetUItoUpLevel();
    }
    
    void PlayerUpLevel(){
        _charecterControllers._player._playerUpdate.UpdatePlayer();
    }
    
    /// <summary>
    /// Uses the subsequent-evolution amount when a rank record exists for the current level and the
    /// first-evolution amount otherwise; OnGameLose is what adds such records.
    /// </summary>
    private int GetPowerPointBonus(){
      return IsContain(GameData.Instance._dataSources.Level) ? _charecterControllers._player.dataPlayerLevel.SubsequentEvolutionMP : _charecterControllers._player.dataPlayerLevel.FirstEvolutionMP;
    }

    public bool IsContain(int level){
      return GameData.Instance._dataSources.Dic_PlayerRankDatas.ContainsKey(level);
    }

    public override void OnGameLose(){
      base.OnGameLose();
      PlayerRankData _playerRankData = new PlayerRankData();
      // A level is recorded, with Rank 1, only the first time a loss happens there, and from then
      // on GetPowerPointBonus uses the subsequent amount for that level.
      if(IsContain(GameData.Instance._dataSources.Level) == false){
        _playerRankData.Level = GameData.Instance._dataSources.Level;
        _playerRankData.Rank = 1;
        GameData.Instance._dataSources.Dic_PlayerRankDatas.Add(_playerRankData.Level,_playerRankData);
      }

      // The reset comes after the record because the record needs the level that was reached.
      // Progress restarts at level 1 with 0.1 kg and 3 adventures, and the overall rank grows by
      // one.
      GameData.Instance._dataSources.Level = 1;
      GameData.Instance._dataSources.Kg = 0.1f;
      GameData.Instance._dataSources.Rank += 1;
      GameData.Instance._dataSources.AdventureCount = 3;
      GameSystem.Instance.IsPlayAdventure = false;
      GameSystem.Instance.IsEnemyPoisoned = false;
    }

    private void OnUpdatePlayerComplete() {
        _panel_indecator.gameObject.SetActive(false);
        ChangeBackGround();
        dlInformation.SetInfo(text_congratulation);
        _charecterControllers._player.isMoving = true;
        // Enemy spawning stays paused while the dialog is open, and the dialog's action resumes it
        // only if no weight slide is running.
        GameSystem.Instance.IsPauseEnemySpawn = true;
        dlInformation.SetAction(()=>{
            UpdateProgression();
            _charecterControllers._player.isPlayerUpdate = false;
            if(!IsSliding){
                GameSystem.Instance.IsPauseEnemySpawn = false;
                if(_charecterControllers._lst_Enemy_Target.Count > 0) {
                    _charecterControllers.MoveCompleted();
                }else{
                    _charecterControllers._player.CheckRotateMoveCompleted();
                    // Checking again lets weight that is already past the new target trigger the
                    // next level-up straight away.
                    _gameController.CheckWinLose();
                }
            }
        });
    }

    void UpdateProgression() {
      int powerPointBonus = GetPowerPointBonus();
      GameData.Instance._dataSources.PowerPoint += powerPointBonus;
      // The floating label appears at the power-point text of the status bar.
      _bonusTextAnimationController.SpawnTextMPBonus(_statusBarControllers._power_point_text.transform.position,powerPointBonus);
      _panel_indecator.gameObject.SetActive(false);
    }

    public void OnEventSuccessfully(NewAdventureData _adventureData){
        // Once PlayAdventureCount reaches 3, an interstitial is shown and the count is reset to 0
        // before the slide starts.
        if(GameSystem.Instance.PlayAdventureCount >= 3)
        {
            ads_manager.ShowAdfurikunIntersAd(0);
            GameSystem.Instance.PlayAdventureCount = 0;
        }
        _panel_indecator.gameObject.SetActive(true);
        _coroutine_event_success = StartCoroutine(IEOnEventSuccessfully(_adventureData));
    }

    IEnumerator IEOnEventSuccessfully(NewAdventureData _adventureData){
        IsSliding = true;
        float temp = _adventureData.WeightBonus;
        // The level's DeathMP is added once, up front, before any weight is given.
        DataPlayerLevel _playerLevel = GameData.Instance._dataConfiguration.Dic_DataPlayerLevel[GameData.Instance._dataSources.Level];
        GameData.Instance._dataSources.PowerPoint += _playerLevel.DeathMP;
        // The bonus is spread over 60 steps that are at least 0.02 s of real time apart, so a
        // WeightBonus of 3 adds 0.05 per step over about 1.2 s in total.
        float time = 60f;
        float bonus = temp / time;
        while(time > 0f){
            // A win inside CheckWinLose sets isPlayerUpdate, which pauses this loop: it waits
            // frame by frame without using up steps. It resumes once the dialog action after the
            // player update clears the flag, so the rest of the bonus comes after the level-up.
            if(!_charecterControllers._player.isPlayerUpdate){
                GameData.Instance._dataSources.Kg += bonus;
                // A bounce starts only when none is in progress, and clearing isBounding during
                // the pause lets a new one start afterward.
                if(!_charecterControllers._player.isBounding){
                    _charecterControllers._player.BoundAddMoreWeight();
                }
                _statusBarControllers.CalculateKgBar(GameData.Instance._dataSources.Kg);
                time -= 1;
                _gameController.CheckWinLose();
                yield return new WaitForSecondsRealtime(0.02f);
            }else{
                _charecterControllers._player.isBounding = false;
                yield return null;
            }
        }
        IsSliding = false;
        _panel_indecator.gameObject.SetActive(false);
        _footerEventButton.ResumeAllLeanTween();
        // With targets left the player resumes moving to them; otherwise the rotation check runs.
        if(_charecterControllers._lst_Enemy_Target.Count > 0){
            _charecterControllers.MoveCompleted();
        }else{
            _charecterControllers._player.CheckRotateMoveCompleted();
        }
    }

}
