/*
 * Status bar that shows the rank, power points, player type and weight, and fills the weight bar
 * between the current level's start weight and its target. It takes its values from GameData when
 * enabled and then follows the increase events that GameData raises while the bar is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBarControllers : MonoBehaviour {
    public float _value_start;
    public float _max_Kg;
    //property
    [Header("Property")]
    public Text _text_kg;
    public Text _generation_text;
    public Text _power_point_text;
    public Text _player_type;
    public Image _kg_Bar;
    private void OnEnable(){
        _generation_text.text = "#" + GameData.Instance._dataSources.Rank.ToString();
        _power_point_text.text = GameData.Instance._dataSources.PowerPoint.ToString();
        SetUItoUpLevel();
        GameData.OnIncreasePlayerKG += OnIncreasePlayerKG;
        GameData.OnIncreasePowerPoint += OnIncreasePowerPoint;
        GameData.OnIncreaseRank += OnIncreaseRank;
    }

    private void OnDisable(){
        GameData.OnIncreasePlayerKG -= OnIncreasePlayerKG;
        GameData.OnIncreasePowerPoint -= OnIncreasePowerPoint;
        GameData.OnIncreaseRank -= OnIncreaseRank;
    }

    public void SetUItoUpLevel() {
        GameData _data = GameData.Instance;
        if(_data._dataConfiguration.Dic_DataPlayerLevel.ContainsKey(_data._dataSources.Level)){
            DataPlayerLevel _dataPlayerLevel = _data._dataConfiguration.Dic_DataPlayerLevel[_data._dataSources.Level];
            _player_type.text = _dataPlayerLevel.PlayerType;
            _max_Kg = _dataPlayerLevel.WiegthTarget;
            // At level 1, _value_start keeps its existing value instead of taking the configured
            // start weight.
            if(_data._dataSources.Level > 1){
                _value_start = _dataPlayerLevel.StartWeight;
            }
            CalculateKgBar(GameData.Instance._dataSources.Kg);
        }else{
            Debug.Log("Don't have level more!");
        }
    }

    public void CalculateKgBar(float _kg) {
        // The label always shows the stored weight, not the argument.
        _text_kg.text = GameData.Instance._dataSources.Kg.ToString("0.0");
        // This is the fraction of the way from the start weight to the target; a start of 2, a
        // target of 6 and 4 kg give 0.5.
        float percentage = (_kg - _value_start) / (_max_Kg -_value_start);
        _kg_Bar.fillAmount = percentage;
    }
    public void SliderBarReset(){
        _kg_Bar.fillAmount = 0f;
    }

    /// <summary>
    /// The event's argument is ignored and the stored weight is read again.
    /// </summary>
    private void OnIncreasePlayerKG(float _kg){
        CalculateKgBar(GameData.Instance._dataSources.Kg);
    }

    private void OnIncreaseRank(int _rank){
        _generation_text.text = "#" + _rank.ToString();
    }

    private void OnIncreasePowerPoint(int _powerpoint){
        _power_point_text.text = _powerpoint.ToString();
    }
}
