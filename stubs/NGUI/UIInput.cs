// Stand-in of NGUI: UIInput, an editable text field shown through its label.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Text reaches the field the NGUI way: the field is selected ("OnSelect" true, or isSelected), then
/// typed text arrives as "OnInput" messages; a backspace removes the last character and a return
/// submits. Setting value does the same without typing.
/// </summary>

public class UIInput : MonoBehaviour
{
	/// <summary>
	/// The input whose onChange or onSubmit is running.
	/// </summary>

	static public UIInput current;

	/// <summary>
	/// The selected input.
	/// </summary>

	static public UIInput selection;

	public UILabel label;

	/// <summary>
	/// Maximum number of characters; 0 for no limit.
	/// </summary>

	public int characterLimit = 0;
	public Color activeTextColor = Color.white;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue;

	protected string mDefaultText = "";
	protected Color mDefaultColor = Color.white;
	protected bool mDoInit = true;

	/// <summary>
	/// The text shown while the field is empty and not selected; the label's own text at first.
	/// </summary>

	public string defaultText
	{
		get
		{
			if (mDoInit) Init();
			return mDefaultText;
		}
		set
		{
			if (mDoInit) Init();
			mDefaultText = value;
			UpdateLabel();
		}
	}

	public string value
	{
		get
		{
			if (mDoInit) Init();
			return mValue ?? "";
		}
		set
		{
			Set(value, true);
		}
	}

	public bool isSelected
	{
		get
		{
			return selection == this;
		}
		set
		{
			if (value == isSelected) return;
			if (value)
			{
				if (selection != null) selection.OnSelect(false);
				OnSelect(true);
			}
			else OnSelect(false);
		}
	}

	protected void Init ()
	{
		if (!mDoInit) return;
		mDoInit = false;
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null)
		{
			mDefaultText = label.text;
			mDefaultColor = label.color;
		}
		if (mValue == null) mValue = "";
	}

	void Awake () { Init(); }

	void Start ()
	{
		if (mDoInit) Init();
		UpdateLabel();
	}

	/// <summary>
	/// Sets the text (cut to characterLimit); a change shows on the label and runs onChange.
	/// </summary>

	public void Set (string value, bool notify)
	{
		if (mDoInit) Init();
		if (value == null) value = "";
		if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
		if (mValue == value) return;
		mValue = value;
		UpdateLabel();
		if (notify) ExecuteOnChange();
	}

	protected void ExecuteOnChange ()
	{
		if (current == null && EventDelegate.IsValid(onChange))
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	/// <summary>
	/// Runs onSubmit with the current text.
	/// </summary>

	public void Submit ()
	{
		if (!NGUITools.GetActive(this)) return;
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onSubmit);
			current = null;
		}
	}

	/// <summary>
	/// The label shows the text in the active colour, or the default text while empty and not selected.
	/// </summary>

	public void UpdateLabel ()
	{
		if (label == null) return;
		if (mDoInit) Init();
		bool selected = isSelected;
		string full = value;
		bool isEmpty = string.IsNullOrEmpty(full);
		label.color = (isEmpty && !selected) ? mDefaultColor : activeTextColor;
		label.text = isEmpty ? (selected ? "" : mDefaultText) : full;
	}

	protected virtual void OnSelect (bool isSelected)
	{
		if (isSelected)
		{
			if (!enabled) return;
			selection = this;
		}
		else if (selection == this)
		{
			selection = null;
		}
		UpdateLabel();
	}

	/// <summary>
	/// Typed text for the selected field: characters are added, a backspace removes one, a return submits.
	/// </summary>

	protected virtual void OnInput (string input)
	{
		if (!isSelected || !enabled || string.IsNullOrEmpty(input)) return;
		StringBuilder sb = new StringBuilder(value);
		for (int i = 0; i < input.Length; ++i)
		{
			char c = input[i];
			if (c == '\b')
			{
				if (sb.Length > 0) sb.Length = sb.Length - 1;
			}
			else if (c == '\n' || c == '\r')
			{
				Set(sb.ToString(), true);
				Submit();
				sb = new StringBuilder(value);
			}
			else if (c >= ' ' && (characterLimit <= 0 || sb.Length < characterLimit))
			{
				sb.Append(c);
			}
		}
		Set(sb.ToString(), true);
	}

	void OnDisable ()
	{
		if (isSelected) OnSelect(false);
	}
}
