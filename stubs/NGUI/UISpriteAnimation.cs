// Stand-in of NGUI: UISpriteAnimation, flips the sprite on its object through the atlas's sprites that share a name prefix.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;

	protected UISprite mSprite;
	protected UIAtlas mAtlas;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	/// <summary>
	/// The sprites whose names start with it make the frames, in name order.
	/// </summary>

	public string namePrefix
	{
		get
		{
			return mPrefix;
		}
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	public bool isPlaying { get { return mActive; } }

	protected virtual void Start () { RebuildSpriteList(); }

	protected virtual void Update ()
	{
		if (mSprite == null || mSprite.atlas != mAtlas) RebuildSpriteList();
		if (!mActive || mSpriteNames.Count < 2 || !Application.isPlaying || mFPS <= 0) return;

		mDelta += RealTime.deltaTime;
		float rate = 1f / mFPS;
		while (rate < mDelta)
		{
			mDelta = (rate > 0f) ? mDelta - rate : 0f;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
		}
	}

	public void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		mAtlas = (mSprite != null) ? mSprite.atlas : null;
		if (mAtlas != null) mSpriteNames = mAtlas.GetListOfSprites(mPrefix);
	}
}
