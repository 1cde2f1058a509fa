/*
 * Animates a UI item in two iTween stages. Begin scales it to full size, then OnNext waits the
 * game manager's StayTime and shrinks it to zero while moving it to a local point chosen by type.
 * OnComplete then destroys the item.
 */
using UnityEngine;
public class MiracleUIItemFly : MonoBehaviour {
  

    float m_scaletime = 0.5f;
    float m_flytime = 1;
    public void Begin(int type)
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "time", m_scaletime, "oncomplete", "OnNext", "oncompletetarget", this.gameObject, "oncompleteparams", type));
    }

    void OnNext(int type)
    {
        // Type 1 flies to (-600, 150) and type 2 to (300, -455); any other type flies to the local
        // origin.
        Vector3 to = Vector3.zero;
        switch (type)
        { 
            case 1:
                to.x = -600;
                to.y = 150;
                break;
            case 2:
                to.x = 300;
                to.y = -455;
                break;

        }
        // Both tweens share the same delay and time, so the shrink and the move finish together;
        // only the move triggers destruction.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.zero, "islocal", true, "delay", MiracleGameManager.Instance.StayTime, "time", m_flytime));
        iTween.MoveTo(this.gameObject, iTween.Hash("position", to, "islocal", true, "delay", MiracleGameManager.Instance.StayTime, "time", m_flytime, "oncomplete", "OnComplete"));
    }

    void OnComplete()
    {
        Singleton<ToolHelper>.Instance.DestroyGameObject(this.gameObject, false);
    }
}
