/*
 * Plain helper that checks whether the player's weight has reached the target of the current
 * level. If it has, the helper marks the player as updating and raises the shared win action.
 */
using UnityEngine;

public class GameController {

    SystemManager systemManager;
    GameData gameData;
    public GameController(SystemManager _systemManager){
        systemManager = _systemManager;
        gameData = GameData.Instance;
    }

    public void CheckWinLose(){
        // Nothing happens when the current level has no configuration entry, so no win is raised
        // past the last configured level.
        if(gameData._dataConfiguration.Dic_DataPlayerLevel.ContainsKey(gameData._dataSources.Level)){
            if(gameData._dataSources.Kg >= gameData._dataConfiguration.Dic_DataPlayerLevel[gameData._dataSources.Level].WiegthTarget){
                systemManager._charecterControllers._player.isPlayerUpdate = true;
                if(AbSystemManager.onGameWin != null){
                    AbSystemManager.onGameWin();
                }
            }
        }
    }

}
