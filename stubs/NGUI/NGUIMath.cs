// Stand-in of NGUI: NGUIMath, the maths of the widgets (colours, pivots, springs, bounds).
using UnityEngine;

static public class NGUIMath
{
	/// <summary>
	/// The colour as 0xRRGGBBAA.
	/// </summary>

	static public int ColorToInt (Color c)
	{
		int retVal = 0;
		retVal |= Mathf.RoundToInt(c.r * 255f) << 24;
		retVal |= Mathf.RoundToInt(c.g * 255f) << 16;
		retVal |= Mathf.RoundToInt(c.b * 255f) << 8;
		retVal |= Mathf.RoundToInt(c.a * 255f);
		return retVal;
	}

	/// <summary>
	/// The low 24 bits as six hex digits, as used in [RRGGBB] colour tags.
	/// </summary>

	static public string DecimalToHex24 (int num)
	{
		num &= 0xFFFFFF;
		return num.ToString("X6");
	}

	/// <summary>
	/// How far a spring of the given strength goes toward its target in deltaTime (0..1).
	/// </summary>

	static public float SpringLerp (float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float keep = 1f - Mathf.Clamp01(strength * 0.001f);
		return 1f - Mathf.Pow(keep, ms);
	}

	static public float SpringLerp (float from, float to, float strength, float deltaTime)
	{
		return Mathf.Lerp(from, to, SpringLerp(strength, deltaTime));
	}

	static public Vector3 SpringLerp (Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
	}

	/// <summary>
	/// Slows the velocity down over deltaTime and returns the distance it covers meanwhile.
	/// </summary>

	static public Vector3 SpringDampen (ref Vector3 velocity, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		float keep = 1f - strength * 0.001f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float kept = Mathf.Pow(keep, ms);
		// Sum of the per-millisecond steps, velocity * keep^i, taken as a continuous decay.
		Vector3 travelled = velocity * ((kept - 1f) / Mathf.Log(keep));
		velocity = velocity * kept;
		return travelled * 0.06f;
	}

	/// <summary>
	/// Where the pivot lies in the rectangle: x 0 left .. 1 right, y 0 bottom .. 1 top.
	/// </summary>

	static public Vector2 GetPivotOffset (UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;

		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>
	/// The offset that brings the rectangle (min, max) inside the area; a rectangle larger than the area keeps its edge at the area's edge.
	/// </summary>

	static public Vector2 ConstrainRect (Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector2 offset = Vector2.zero;

		float contentX = maxRect.x - minRect.x;
		float contentY = maxRect.y - minRect.y;
		float areaX = maxArea.x - minArea.x;
		float areaY = maxArea.y - minArea.y;

		if (contentX > areaX)
		{
			float diff = contentX - areaX;
			minArea.x -= diff;
			maxArea.x += diff;
		}
		if (contentY > areaY)
		{
			float diff = contentY - areaY;
			minArea.y -= diff;
			maxArea.y += diff;
		}

		if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
		if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
		if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
		if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
		return offset;
	}

	/// <summary>
	/// Bounds of the widgets under content, in the local space of relativeTo.
	/// </summary>

	static public Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content)
	{
		return CalculateRelativeWidgetBounds(relativeTo, content, false);
	}

	static public Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content, bool considerInactive)
	{
		if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);

		bool isSet = false;
		Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);

		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (!considerInactive && !w.enabled) continue;

			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 v = relativeTo.InverseTransformPoint(corners[j]);
				vMin = Vector3.Min(vMin, v);
				vMax = Vector3.Max(vMax, v);
			}
			isSet = true;
		}

		if (!isSet)
		{
			Vector3 p = relativeTo.InverseTransformPoint(content.position);
			return new Bounds(p, Vector3.zero);
		}
		Bounds b = new Bounds(vMin, Vector3.zero);
		b.Encapsulate(vMax);
		return b;
	}
}
