/*
 * Shared win and lose broadcast: static actions that any enabled instance joins with its
 * overridable handlers and leaves when disabled, so raising one reaches every enabled subclass.
 */
using UnityEngine;

public class AbSystemManager : MonoBehaviour, IGameWinLose {
    public static System.Action onGameWin;
    public static System.Action onGameLose;

    public virtual void OnEnable(){
        onGameWin += OnGameWin;
        onGameLose += OnGameLose;
    }

    public virtual void OnDisable(){
        onGameWin -= OnGameWin;
        onGameLose -= OnGameLose;
    }
    
    public virtual void OnGameWin(){
        
    }

    public virtual void OnGameLose(){

    }

}
