/*
 * Moves a monster toward positions passed to SynchroMonsterPosition, which snaps the target onto
 * the navmesh and records the start point. Each Update then runs StartMove while move is set.
 * StartMove asks the animator controller whether movement is allowed, turns smoothly toward the
 * target and steps forward at moveSpeed. It keeps the controller's Walk flag in step with move,
 * and clears move once the monster is farther from the start than the target is.
 */
using UnityEngine;

public class MiracleMonsterSyncPosition : MonoBehaviour {
	MiracleMonsterAnimatorController animController =null;

    public float moveSpeed = 0.5f;
    Vector2 nextpos = Vector2.zero;
    public float maximumRotateSpeed = 180f;
    public float minimumTimeToReachTarget = 0.15f;
    bool move = false;
    bool isObstuct = false;
    public bool IsObstuct {
        get {
            return isObstuct;
        }
        set {
            isObstuct = value;
        }
    }

    public bool Move
    {
        get { return move; }
        private set { }
    }

	void Awake() {
		animController = GetComponent<MiracleMonsterAnimatorController>();
        agent = transform.GetComponent<NavMeshAgent>();
        if (null != agent) {
            agent.radius = 0.00001f;
        }
        trans = transform;
    }
    /// <summary>
    /// Re-enabling starts the object idle and removes any leftover iTween component.
    /// </summary>
    void OnEnable() {
        move = false;
        iTween itween = transform.GetComponent<iTween>();
        if (itween != null) {
            Destroy(itween);
        }
    }
    public void OnReset() {
        if (move) {
            if (null != animController) {
                animController.Walk = false;
            }
            move = false;
        }
    }
	void OnDisable() {
        iTween.Stop(gameObject);
        if (null != agent) {
            agent.enabled = false;
        }
    }
	/// <summary>
	/// Skipped when any child has a NavMeshObstacle. Otherwise the target becomes the given point,
	/// and the monster is placed on that point after NavMeshHitPosition.
	/// </summary>
	public void ResetPosition(Vector3 v){
		if(trans.GetComponentInChildren<NavMeshObstacle>() == null){
            nextpos = new Vector2(v.x,v.z);
            v = Singleton<ToolHelper>.Instance.NavMeshHitPosition(v);
			trans.position = v;
		}
	}
    public void SynchroMonsterPosition(Vector2 v, float speed) {
        moveSpeed = speed;
        move = true;
		Vector3 newV = Singleton<ToolHelper>.Instance.NavMeshHitPosition(new Vector3(v.x,0,v.y));
        nextpos = new Vector2(newV.x,newV.z);
        startPos = new Vector2(trans.position.x, trans.position.z);
    }
    Vector2 startPos = Vector2.zero;
    void Update() {
        if (move) {
            StartMove();
        }
    } 
    void StartMove() {
        if (!animController.IsCanMove()) {
            animController.Walk = false;
            return;
        }
        // This stop test measures distance from the start, not from the target. With start (0,0)
        // and target (3,4), the squared target distance is 25, so movement stops on the first
        // frame past 5 units.
        move = Vector2.SqrMagnitude(nextpos - startPos) > Vector2.SqrMagnitude(new Vector2(trans.position.x, trans.position.z) - startPos);
        if (!move) {
            animController.Walk = false;
            return;
        }
        Vector3 targetPosEuler;
        Quaternion newrotation = trans.rotation;
        targetPosEuler = newrotation.eulerAngles;
        Vector3 targetEulers;
        // LookRotation is skipped when the monster already stands on the target, which would give
        // a zero direction.
        if (nextpos.x != trans.position.x || nextpos.y != trans.position.z) {
            targetEulers = new Vector3(nextpos.x - trans.position.x, 0, nextpos.y - trans.position.z);
            Quaternion targetRotation = Quaternion.LookRotation(targetEulers, Vector3.up);
            targetPosEuler = targetRotation.eulerAngles;
        }
        Vector3 curEuler = trans.rotation.eulerAngles;
        // velocity is a field so SmoothDampAngle keeps its turn rate between frames;
        // minimumTimeToReachTarget is the smoothing time.
        if (targetPosEuler.y != curEuler.y) {
            trans.eulerAngles = new Vector3(curEuler.x,
                    Mathf.SmoothDampAngle(curEuler.y, targetPosEuler.y, ref velocity, minimumTimeToReachTarget), curEuler.z);
        }

        // The step follows the current facing, so the monster turns and moves at the same time, at
        // moveSpeed units per second.
        trans.position = trans.position + trans.forward * moveSpeed * Time.deltaTime;
        animController.Walk = move;
    }
    void OnCompleteSync() {
        // With the target set to the current position, the next StartMove finds no remaining
        // distance and stops walking.
        nextpos = new Vector2(trans.position.x, trans.position.z);
    }
    /* navigation */
    private NavMeshAgent agent;
    private Transform trans;
    float velocity;
}
