/*
 * Displays one attribute row. InitComponent caches the name label on this object and the value and
 * increase labels under its children. SetCurAttr fills in the name and the current value, and
 * SetNextAttr shows or hides the increase block. InitComponent must run before either setter,
 * because both write to the cached labels and would otherwise hit null fields.
 */
using UnityEngine;

using Proto;
using ProtoBuf;



public class MiracleEnergyShieldAttrItem : MonoBehaviour
{
    private UILabel attrNameLabel;
    private UILabel attrValueLabel;

    private UILabel attrUpValueLabel;
    private GameObject attrUpOBj;

    private bool isInit;

    public void InitComponent()
    {
        if (isInit)
            return;

        Transform tf = this.transform;
        attrNameLabel = tf.GetComponent<UILabel>();
        attrValueLabel = tf.FindChild("Label").GetComponent<UILabel>();

        attrUpOBj = tf.FindChild("AddObj").gameObject;
        attrUpValueLabel = tf.FindChild("AddObj/Label").GetComponent<UILabel>();

        isInit = true;
    }

    public void SetCurAttr(int attrId, int value)
    {
        // The display name comes from the attribute id plus 1000, so attribute 5 reads surface
        // text 1005. The value goes through GetAttrTypeValue with the id cast to AttrType.
        attrNameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrId + 1000, new object[] { });
        attrValueLabel.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, value);
    }


    public void SetNextAttr(int attrId, int value)
    {
        // Only a positive increase is shown. Zero or a negative value hides both the increase
        // label and its parent block, so the row shows no change.
        if (value > 0)
        {
            if (!attrUpValueLabel.gameObject.activeSelf)
            {
                attrUpValueLabel.gameObject.SetActive(true);
            }
            if (!attrUpOBj.activeSelf)
            {
                attrUpOBj.SetActive(true);
            }
         
            attrUpValueLabel.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, value);
            return;
        }
        else
        {
            if (attrUpOBj.activeSelf)
            {
                attrUpOBj.SetActive(false);
            }
            if (attrUpValueLabel.gameObject.activeSelf)
            {
                attrUpValueLabel.gameObject.SetActive(false);
            }
        }
    }

}
