/*
 * Runs the pet rename dialog. Start finds the close and OK buttons and the input field and binds
 * their clicks. The OK handler checks the typed name against the pet held in petId and, if every
 * check passes, sends a rename request and hides the dialog.
 */
using System;
using UnityEngine;
using Proto;
using Net;
public class MiracleUIPetChangeName : MonoBehaviour
{
    public GameObject closeBtnObj;
    public GameObject okBtnObj;
    /// <summary>
    /// Set from outside before OK is pressed, then matched against infoId of the pets in the role's
    /// list.
    /// </summary>
    public uint petId;
    public UIInput input;

    public void Start()
    {

        var t = this.transform;

        closeBtnObj = t.FindChild("UI_ChangeName/UI_CloseBtn").gameObject;
        okBtnObj = t.FindChild("UI_ChangeName/UI_OKBtn").gameObject;
        input = t.FindChild("UI_ChangeName/UI_InputFrame").GetComponent<UIInput>();

        UIEventListener.Get(closeBtnObj).onClick = OnClickCloseBtn;
        UIEventListener.Get(okBtnObj).onClick = OnClickOkBtn;
    }

    public void OnClickCloseBtn(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击确定修改宠物名称
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOkBtn(GameObject go)
    {
        // Checks run in this order: empty, only spaces, only spaces and tabs, pet still owned, blocked words,
        // length. Any failure keeps the dialog open.
        if (string.IsNullOrEmpty(input.value))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5021), true);
            return;
        }

        // Spaces and then tabs are stripped only to test for a blank name, so "  \t " fails on the
        // second check. The raw input.value, spaces included, is what gets filtered and sent.
        string str = input.value.Replace(" ", "");
        if (String.IsNullOrEmpty(str))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000130), true);
            return;
        }
        str = str.Replace("\t", "");
        if (String.IsNullOrEmpty(str))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000130), true);
            return;
        }
        // If the pet has left the role's list, the error tip shows and the typed name is cleared.
        if (!MiracleHero.Instance.OnLineHeroRole.petList.Exists(s => s.infoId == petId))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5371), true);
            input.value = "";
            return ;
        }


        if (ToolHelper.Instance.HasShieldWordName(input.value))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000130), true);
            input.value = "";
            return;
        }
        // An over-long name returns without showing a tip here and keeps the typed text.
        if (ToolHelper.Instance.IsStringOutLimit(input.value))
        {
            return;
        }

        SendCmd(petId);
        // The dialog hides as soon as the request is sent, without waiting for a reply.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="petId"></param>
    public void SendCmd(uint petId)
    {
        var proto = new CmdPetChangeNameReq();
        proto.id = petId;
        // The name is sent as bytes converted from the raw input text.
        proto.name = ToolHelper.Instance.ConvertStringToByte(input.value);
        var data = Message<PetChangeNameMessage>.Instance.GetData(proto);
        NetClient.Instance.SendData(data);
    }

    public void OnValueChange()
    {
        // DeleteSymbol edits the text of the input field as the value changes.
        ToolHelper.Instance.DeleteSymbol(input);
    }
}
