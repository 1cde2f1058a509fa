/*
 * Every fourth frame, casts a line from this camera transform to the player against the "Shelter"
 * layer. The first hit object tagged "Shelter" is faded out through MiracleShelterFade, which is
 * added if missing, and is remembered in shelterObj. When the line hits nothing, or
 * ClearShelterObj is called, the remembered object fades back in and is forgotten. Only one
 * occluder is tracked at a time.
 */
using UnityEngine;

/// <summary>
/// 用于检测角色是否在遮挡物之后 并消融遮挡
/// </summary>
public class MiracleCharacterShelterDetect : MonoBehaviour
{
    private GameObject shelterObj;
    private Transform camTrans;

	// Use this for initialization
	void Start () 
	{
        camTrans = transform;
	}

    /// <summary>
    /// 被动清除
    /// </summary>
    public void ClearShelterObj()
    {
        EnableShelterObjMeshRender();
    }

    private void EnableShelterObjMeshRender()
    {
        if (shelterObj != null)
        {
            MiracleShelterFade shelterFade = shelterObj.GetComponent<MiracleShelterFade>();
            if(shelterFade != null)
            {
                // The object fades back in before the reference is dropped, so it is never left
                // invisible once forgotten.
                shelterFade.FadeToAppear(0,0.5f,1);
            }
            shelterObj = null;
        }
    }
	// Update is called once per frame
	void Update () 
    {
        //EP 加载我方角色时会出异常
        if (Time.frameCount % 4 == 0 && MiracleGameManager.Instance.m_player != null)
        {
            RaycastHit hit;
            // Both endpoints are pulled inward by 0.01 along the camera's forward, and only layer
            // "Shelter" is tested.
            bool isCollider = Physics.Linecast(camTrans.position + camTrans.forward * 0.01f, MiracleGameManager.Instance.m_player.position - camTrans.forward * 0.01f, out hit, 1 << LayerMask.NameToLayer("Shelter"));

            if (isCollider)
            {
                string objTag = hit.collider.gameObject.tag;
                //命中新的遮挡物
                if(shelterObj == null && objTag == "Shelter")
                {
                    shelterObj = hit.collider.gameObject;
                    MiracleShelterFade shelterFade = shelterObj.GetComponent<MiracleShelterFade>();
                    if(shelterFade == null)
                    {
                        shelterFade = shelterObj.AddComponent<MiracleShelterFade>();
                    }
                    if(shelterFade != null)
                    {
                        shelterFade.FadeToDisappear(0,0.5f,0);
                    }
                }
            }
            else
            {
                //命中空气，则取消之前的命中对象
                EnableShelterObjMeshRender();
            }
        }

	}
}
