/*
 * Floating bonus label that shows its value as "+N.NNkg", so 1.5 becomes "+1.50kg". It drifts 0.3
 * units up over 0.8 seconds and then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusTextAnimation : MonoBehaviour {
    [SerializeField]private Text _text;
    public float _text_bonus;

    private void OnEnable(){
        _text.text = "+" + _text_bonus.ToString("0.00") + "kg";
        TextAnimation();
    }

    private void TextAnimation(){
        Vector3 pos = gameObject.transform.position + new Vector3(0f,0.3f,0f);
        LeanTween.move(gameObject,pos,0.8f).setEase(LeanTweenType.easeOutSine).setOnComplete(()=>
        {
            Destroy(gameObject);
        });
    }
}
