/*
 * Plays a countdown effect by activating one child each for 3, 2 and 1 and a final effect at 0.
 * The whole object is destroyed one second after the final effect.
 */
using UnityEngine;

public class MiracleUICountDownFx : MonoBehaviour
{
    public int lastcountDown = 0;

    public Transform num03;
    public Transform num02;
    public Transform num01;
    public Transform zhandou;

    public void Awake()
    {
        num03 = transform.FindChild("eff/num03");
        num02 = transform.FindChild("eff/num02");
        num01 = transform.FindChild("eff/num01");
        zhandou = transform.FindChild("eff/zhandou");

        num03.gameObject.SetActive(false);
        num02.gameObject.SetActive(false);
        num01.gameObject.SetActive(false);
        zhandou.gameObject.SetActive(false);
    }

    public void OnAnimationFinished()
    {
        num03.gameObject.SetActive(false);
        num02.gameObject.SetActive(false);
        num01.gameObject.SetActive(false);
        zhandou.gameObject.SetActive(false);
        Destroy(gameObject);
    }

    internal void UpdateCountDown(int countDown)
    {
        if (countDown < 0)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // Repeated values are ignored. Because lastcountDown starts at 0, a first call with 0
        // shows nothing.
        if (lastcountDown != countDown)
        {
            lastcountDown = countDown;

            // Earlier numbers are not turned off when the next one shows, so all stay active until
            // OnAnimationFinished. Values above 3 are only recorded.
            switch (countDown)
            {
                case 3: num03.gameObject.SetActive(true); break;
                case 2: num02.gameObject.SetActive(true); break;
                case 1: num01.gameObject.SetActive(true); break;
                case 0:
                    zhandou.gameObject.SetActive(true);
                    // After this the object is destroyed, so later calls cannot reach it.
                    Invoke("OnAnimationFinished", 1f);
                    break;
                default: break;
            }
        }
    }
}
