/*
 * Collects the label and its alpha, position and scale tweens from the same object at Awake,
 * replacing any values set in the inspector.
 */
using UnityEngine;

public class UILabelExp : MonoBehaviour {

    public void Awake() {
        expLabel = gameObject.GetComponent<UILabel>();
        expTweenAlpha = gameObject.GetComponent<TweenAlpha>();
        expTweenPosition = gameObject.GetComponent<TweenPosition>();
        expTweenScale = gameObject.GetComponent<TweenScale>();
    }
    public UILabel expLabel;
    public TweenAlpha expTweenAlpha;
    public TweenPosition expTweenPosition;
    public TweenScale expTweenScale;
}
