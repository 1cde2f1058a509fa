// Stand-in of NGUI: UIDrawCall, one batch of a panel's widgets that share a material, drawn at one render queue.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping
	{
		None = 0,
		TextureMask = 1,
		SoftClip = 3,
		ConstrainButDontClip = 4,
	}

	public UIPanel panel;
	public Material baseMaterial;
	public List<UIWidget> widgets = new List<UIWidget>();
	public int depthStart = int.MaxValue;
	public int depthEnd = int.MinValue;

	int mRenderQueue = 3000;

	public int renderQueue
	{
		get
		{
			return mRenderQueue;
		}
		set
		{
			mRenderQueue = value;
		}
	}
}
