/*
 * Keeps the horse's walk and show animator flags and handles dismounting. Walk and Show cache
 * their value and write the matching animator bool only when it changes. DownHorse stops walking,
 * marks the player animator controller as not mounted, re-parents the player model under this
 * object at its origin, and despawns the horse.
 */
using UnityEngine;
using Proto;

//主角上下坐骑
public class MiraclePlayerHorseController : MiracleAnimatorController
{
    public Transform m_horseModel;
    public Transform m_playerModel;
    private MiraclePlayerAnimatorController player_anim;
    public Transform HorseModel
    {
        get { return m_horseModel; }
        set { m_horseModel = value; }
    }
    /// <summary>
    /// Runs the base cleanup first, then drops both model references and the animator, so DownHorse
    /// and the setters leave them alone until they are assigned again.
    /// </summary>
    void OnDisable()
    {
        base.OnDisable();
        m_horseModel = null;
        m_playerModel = null;
        animator = null;
    }
    public Transform PlayerModel
    {
        get { return m_playerModel; }
        set { m_playerModel = value; }
    }
    private bool walk;
    public bool Walk
    {
        get { return walk; }
        set
        {
            // Setting the same value again is ignored, so the animator is written only on a
            // change; with a null animator only the cached flag changes.
            if (walk != value)
            {
                walk = value;
                if (null != animator)
                {
                    animator.SetBool(MiracleAnimatorController.walkKey, value);
                }
            }
        }
    }
    private bool show = false;
    public bool Show
    {
        get { return show; }
        set
        {
            if (show != value)
            {
                show = value;
                if (null != animator)
                {
                    animator.SetBool(MiracleAnimatorController.showKey, value);
                }
            }
        }
    }
    public void DownHorse()
    {
        // Walk is cleared before the animator reference is dropped below, so the false value can
        // still reach it.
        Walk = false;
        if (null == player_anim)
        {
            // The player animator controller is looked up lazily on this GameObject and cached for
            // later dismounts.
            player_anim = this.gameObject.GetComponent<MiraclePlayerAnimatorController>();
        }
        if (null != player_anim)
        {
            player_anim.Mount = false;
        }
        if (null != m_playerModel)
        {
            // The player model goes back under this transform with zero position, identity
            // rotation and unit scale.
            m_playerModel.parent = transform;
            m_playerModel.transform.localPosition = Vector3.zero;
            m_playerModel.transform.localRotation = Quaternion.identity;
            m_playerModel.transform.localScale = Vector3.one;
        }
        if (null != m_horseModel)
        {
            MiracleSpawnerHorse.Instance.Despawner(m_horseModel);
            m_horseModel = null;
            // The animator is cleared together with the horse reference, so later Walk or Show
            // changes only update the cached flags.
            animator = null;
        }
    }
}
