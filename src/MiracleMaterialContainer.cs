/*
 * On destruction, asks MiracleMaterialController to cancel color and material changes for
 * myRenderer, the latter under matName.
 */
using UnityEngine;

public class MiracleMaterialContainer : MonoBehaviour
{
    public string matName;
    public Renderer myRenderer;

    private void OnDestroy()
    {
        if (myRenderer != null)
        {
            MiracleMaterialController.CancelSetMaterialColor(myRenderer);
            MiracleMaterialController.CancelSetMaterial(myRenderer, matName);
        }
    }
}
