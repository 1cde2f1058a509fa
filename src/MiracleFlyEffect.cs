/*
 * Moves the object toward pos after delay: it rises under gravity to height, hovers for hoverTime,
 * then falls. Fly must be called first to set t, v, the start time and both endpoints. Once delay
 * + 2t + hoverTime has elapsed, the component removes itself, not the GameObject.
 */
using UnityEngine;

public class MiracleFlyEffect : MonoBehaviour {
    // 重力加速度
    private float g=9.8f;
    public float height;     // 飞行高度
    public Vector2 pos;      // 目标位置
    public float delay;      // 延迟
    public float hoverTime;  // 上升后悬停时间
    private float t;         
    private float v;         
    private float startTime;
    private float curTime;  

    private Transform trans;

    private Vector3 startPos;
    private Vector3 endPos;
	// Use this for initialization
    void Awake() 
    {
        trans = transform;
        ConstData constdata = InfoMgr<ConstData>.Instance.GetInfo(43);
        if (constdata != null)
        {
            float result=0;
            float.TryParse(constdata.constdata, out result);
            if (result != 0)
            {
                // Constant 43 overrides gravity scaled by 0.0001, so a stored 98000 gives g = 9.8;
                // a missing, unparsable or zero value keeps the default.
                g = result * 0.0001f;
            }
        }
	}	
	// Update is called once per frame
	void Update () 
    {
        curTime= Time.time-startTime;
        if (curTime >= (delay + t * 2 + hoverTime))
        {
            // Destroying this component stops Update but leaves the object where it landed.
            Destroy(this);
        }
        else {
            if (curTime >= delay)
            {
                if (curTime - delay < t)
                {
                    float t1 = (curTime - delay);
                    // Rise phase: with v = g·t, h reaches v·t − ½g·t² = ½g·t² = height at t1 = t;
                    // for height 4.9 and g 9.8, t = 1 and v = 9.8.
                    float h = v * t1 - 0.5f * g * t1 * t1;
                    // Horizontal progress is linear over the whole 2t + hoverTime flight, while y
                    // is overwritten with an absolute height measured from world y = 0.
                    Vector3 tempTrans = Vector3.Lerp(startPos, endPos, t1 / (2f * t + hoverTime));
                    tempTrans.y = h;
                    trans.position = tempTrans;
                }
                else if (curTime - delay >= t && curTime - delay < t + hoverTime)
                {
                    float t1 = (curTime - delay);
                    Vector3 tempTrans = Vector3.Lerp(startPos, endPos, t1 / (2f * t + hoverTime));
                    tempTrans.y = height;
                    trans.position = tempTrans;
                }
                else
                {
                    float value = curTime - delay - t - hoverTime;
                    // Fall phase mirrors the rise: after another t seconds, h = height − ½g·t² =
                    // 0.
                    float h = height - 0.5f * g * value * value;
                    Vector3 tempTrans = Vector3.Lerp(startPos, endPos, (curTime - delay) / (2f * t + hoverTime));
                    tempTrans.y = h;
                    trans.position = tempTrans;
                }
            }

        }
    }

    public void Fly()
    {
        //第一阶段运动时间
        t = Mathf.Sqrt(2 * height / g);
        //初始速度
        v = g * t;
        //开始飞行时间
        startTime = Time.time;

        //record startPos
        startPos = new Vector3(trans.position.x, trans.position.y, trans.position.z);
        // endPos keeps the current y and uses pos.y as the world z coordinate.
        endPos = new Vector3(pos.x, trans.position.y, pos.y);
        
    }

}
