/*
 * Runs an on-screen numeric keypad. InitBoard wires ten digit buttons plus back and OK, and each
 * digit or back press edits the typed text in builder and reports its integer value through the
 * callback. OK, a click away from the keypad, or disabling the object empties the text. InitBoard
 * must run before any button press, since action is set only there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public class MiracleUIKeyboard : MonoBehaviour
{
    private List<GameObject> btnNum = new List<GameObject>();

    StringBuilder builder = new StringBuilder();
    Action<int> action;
    private bool init = false;
    public void SetBuilder(string val)
    {
        builder.Remove(0, builder.Length);
        builder.Append(val);
    }
    /// <summary>
    /// The callback and button wiring are set only on the first call; later calls just clear the
    /// typed text.
    /// </summary>
    public void InitBoard(Action<int> act)
    {
        if (!init)
        {
            btnNum.Clear();
            action = act;
            for (int i = 0; i < 10; i++)
            {
                // The button for digit i is stored at index i, so NumInput recovers the digit from
                // its list position.
                GameObject btn = transform.FindChild("UI_Btn_Num" + i).gameObject;
                UIEventListener.Get(btn).onClick = NumInput;
                btnNum.Add(btn);
            }
            UIEventListener.Get(transform.FindChild("UI_Btn_Back").gameObject).onClick = Delete;
            UIEventListener.Get(transform.FindChild("UI_Btn_OK").gameObject).onClick = KeyOK;
            transform.FindChild("Bg").gameObject.SetActive(false);
            init = true;
        }
        builder.Remove(0, builder.Length);


    }
    public void OnDisable()
    {
        builder.Remove(0, builder.Length);
    }

    /// <summary>
    /// Parses the typed text; empty or unparsable text yields 0.
    /// </summary>
    public int Num
    {
        get
        {
            int output = 0;
            int.TryParse(builder.ToString(), out output);
            return output;
        }
    }

    public void Delete(GameObject go)
    {
        // Deleting from one digit leaves "0" rather than empty text, so "12" becomes "1" and then
        // "0".
        if (builder.Length > 1)
        {
            builder.Remove(builder.Length - 1, 1);
        }
        else
        {
            builder.Remove(0, builder.Length);
            builder.Append(0);
        }
        action(Num);

    }
    public void KeyOK(GameObject go)
    {
        gameObject.SetActive(false);
        builder.Remove(0, builder.Length);
    }

    public void NumInput(GameObject go)
    {
        int num = btnNum.IndexOf(go);
        // Allowing at most nine digits keeps the value below int.MaxValue, so parsing cannot
        // overflow. A leading "0" left by Delete parses away, so "05" gives 5.
        if (builder.Length < 9)
            builder.Append(num);
        action(Num);
     

    }
    public void Update()
    {
        // Hides the keypad on a click that hits no collider, or hits one whose parent is not this
        // keypad.
        if (Input.GetKeyDown(KeyCode.Mouse0) && (UICamera.lastHit.collider == null || UICamera.lastHit.collider.transform.parent != transform))
        {
            gameObject.SetActive(false);
        }
    }
}
