/*
 * Drives an NPC's Animator through a safe flag and the inherited Show value. On each enable, a
 * coroutine waits for an animator, then waits to the end of the frame, then sets Show to 0 and
 * Safe to true. While Show is 0, 3D NPCs count idle time and, after a random 3 to 6 seconds, pick
 * Show 1 or 2. Update sets Show back to 0 when the animator blends into the safe idle state.
 */
using UnityEngine;
using System;
using System.Collections;

public class MiracleNpcAnimatorController : MiracleAnimatorController
{
	private bool safe = false;

    private float minInternalTime = 3f;
    private float maxInternamTime = 6f;
    private float internalTime = 0f;
    private float idleTime = 0f;
    private bool is3DNpcAnim = true;

	public bool Safe
	{
		get{ 
			return safe;
		}
		set{
			if(safe != value) {
				if(value){
					ClearState();
				}
				safe = value;
				if(animator){
					animator.SetBool(safeKey, safe);
				}
			}
		}
	}

    void Start()
    {
        internalTime = UnityEngine.Random.Range(minInternalTime, maxInternamTime);
    }

	void OnEnable()
    {
        StartCoroutine(Initialize());
    }

    /// <summary>
    /// 设置npc是2DNpc动作还是3DNpc动作 true->3DNpc false->2DNpc
    /// </summary>
    /// <param name="is3DNpc"></param>
    public void SetNpcType(bool is3DNpc)
    {
        this.is3DNpcAnim = is3DNpc;
    }

	void OnDisable()
	{
		base.OnDisable();
		// Only the field is reset here, so the next Initialize's Safe = true writes the animator
		// parameter again.
		safe = false;
	}

	IEnumerator Initialize()
    {
		while (animator == null) {
			yield return null;
		}
        animator.logWarnings = false;
        yield return new WaitForEndOfFrame();
		Show = 0;
		Safe = true;
	}

	private void Awake()
    {
        if (null == animator)
        {
            animator = transform.GetComponentInChildren<Animator>();
			if(animator == null){
				animator = transform.GetComponent<Animator>();
			}
        }
	}

	void Update()
	{	
		if (null == animator)
        {
			return;
		}
		
		baseState = animator.GetCurrentAnimatorStateInfo (0);
		nextState = animator.GetNextAnimatorStateInfo (0);
		isInTransaction = animator.IsInTransition (0);

		if (isInTransaction) {
			if (nextState.nameHash == safe_IdelState) {
			    Show = 0;
			}
		}
        if (Show == 0 && is3DNpcAnim)
        {
            idleTime += Time.deltaTime;
            if (idleTime >= internalTime)
            {
                // The integer Random.Range excludes its maximum, so this gives 1 or 2; the next
                // wait is re-drawn between 3 and 6 seconds.
                Show = UnityEngine.Random.Range(1, 3);
                idleTime = 0;
                internalTime = UnityEngine.Random.Range(minInternalTime, maxInternamTime);
            }
        }
	}
}
