/// <summary>
/// Contract for an item that fills itself from game, level, adventure and sudden-death data.
/// </summary>
public interface IBonusDetailItem
{
    void SetInfo(GameData _gameData, DataPlayerLevel _dataPlayerLevel, NewAdventureData _newAdventureData, SuddenDeathData _suddenDeathData);
}
