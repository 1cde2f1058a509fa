/*
 * Shows a countdown as a sprite that shrinks from four times its size to normal scale and hides
 * when the tween ends, driven by repeated UpdateCountDown calls with the current count.
 */
using UnityEngine;

public class MiracleUICountDown : MonoBehaviour
{
    public int lastcountDown = 0;

    public string spriteName = "UI_CountDown_0";
    public Vector3 fromScale = new Vector3(4, 4, 4);
    public Vector3 toScale = new Vector3(1, 1, 1);

    public TweenScale tweenScale;

    public UISprite label_CountDown;

    public void Awake()
    {
        label_CountDown = transform.FindChild("label_CountDown").GetComponent<UISprite>(); 
        tweenScale = label_CountDown.GetComponent<TweenScale>();

        tweenScale.SetOnFinished(tweenScaleOnFinished);
        label_CountDown.gameObject.SetActive(false);
    }

    public void tweenScaleOnFinished()
    {
        label_CountDown.gameObject.SetActive(false);
    }

    internal void UpdateCountDown(int countDown)
    {
        if (countDown < 0)
        {
            label_CountDown.gameObject.SetActive(false);
            return;
        }
        // Only a changed value restarts the animation. Because lastcountDown starts at 0, a first
        // call with 0 does nothing.
        if (lastcountDown != countDown)
        {
            lastcountDown = countDown;

            if (countDown == 0)
            {
                label_CountDown.spriteName = "UI_CountDown_Start";
                
            }
            else
            {
                // The number is appended to the prefix, so 3 selects "UI_CountDown_03".
                label_CountDown.spriteName = spriteName+countDown.ToString();
            }

            tweenScale.from = fromScale;
            tweenScale.to = toScale;

            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();

            label_CountDown.gameObject.SetActive(true);
            // Resizes the sprite to the new sprite's native size after the name change.
            label_CountDown.MakePixelPerfect();
        }
    }
}
