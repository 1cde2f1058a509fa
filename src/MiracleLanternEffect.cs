/*
 * On Awake, asks the ToolHelper singleton to add a UI effect under this transform, taking the
 * effect id and render queue from the public fields.
 */
using Newtonsoft.Json;
using UnityEngine;


public class MiracleLanternEffect : MonoBehaviour
{
    bool m_Init = false;

    public int effectId = 0;
    public int renderQueue = 0;
	void Awake () {
        if (m_Init)
            return;

        // A zero field falls back to a default: effectId 0 uses effect 45 and renderQueue 0 uses
        // 3200, while nonzero values pass through unchanged.
        if (effectId == 0)
        {
            if (renderQueue == 0)
            {
                Singleton<ToolHelper>.Instance.AddUIEffect(45, transform, 3200);
            }
            else
            { 
               Singleton<ToolHelper>.Instance.AddUIEffect(45, transform, renderQueue);
            } 
        }
        else
        {
            if (renderQueue == 0)
            {
                Singleton<ToolHelper>.Instance.AddUIEffect(effectId, transform, 3200);
            }
            else
            {
                Singleton<ToolHelper>.Instance.AddUIEffect(effectId, transform, renderQueue);
            }   
        }
	}
	void OnDestroy ()
	{

	}
}
