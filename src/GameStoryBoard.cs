/*
 * Story scene that scrolls the story text upward by its own height over 18 seconds and then loads
 * the play scene by name; Skipe jumps straight to loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStoryBoard : MonoBehaviour {

    public RectTransform story_text;

	void Start () {
        Time.timeScale = 1f;
        story_text.anchoredPosition3D = Vector3.zero;
        Vector2 max_rect = new Vector2(0f,story_text.sizeDelta.y);
        Move(max_rect,18f,LeanTweenType.linear,()=>LoadToPlay());
	}

    public void Skipe(){
        if(LeanTween.isTweening(story_text.gameObject)){
            // Cancelling first keeps the tween's completion callback from loading the scene a
            // second time.
            LeanTween.cancel(story_text.gameObject);
        }

        LoadToPlay();
    }

    void LoadToPlay(){
        SceneManager.LoadScene("yuSurvive");
    }

    void Move(Vector2 pos, float time, LeanTweenType type ,System.Action oncomplete = null){
        LeanTween.move(story_text,pos,time).setEase(type).setOnComplete(()=>{
            if(oncomplete != null){
                oncomplete();
            }
        });
    }
}
