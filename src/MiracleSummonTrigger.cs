using UnityEngine;

/// <summary>
/// Sits on a summon's holder (a trap and the like; id is its monster id). TriggerEvent shows the
/// SummonInfo triggerEffect when the summon is set off, AtckEvent its hurtEffect when it strikes;
/// each effect plays at the summon and goes back to the pool after destroyTime ms (1 s when unset).
/// </summary>
public class MiracleSummonTrigger : MonoBehaviour
{
    public uint id;

    public void TriggerEvent()
    {
        SummonInfo info = GetInfo();
        if (null != info)
        {
            PlayEffect(info.triggerEffect, info.destroyTime);
        }
    }

    public void AtckEvent()
    {
        SummonInfo info = GetInfo();
        if (null != info)
        {
            PlayEffect(info.hurtEffect, info.destroyTime);
        }
    }

    SummonInfo GetInfo()
    {
        MiracleSummon summon = null;
        if (!Singleton<MiracleData>.Instance.summons.TryGetValue(id, out summon) || null == summon)
        {
            return null;
        }
        return InfoMgr<SummonInfo>.Instance.GetInfo(summon.confId);
    }

    void PlayEffect(string effectName, int destroyTime)
    {
        if (string.IsNullOrEmpty(effectName))
            return;
        Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(effectName);
        if (null == particle)
            return;
        particle.position = transform.position;
        particle.rotation = transform.rotation;
        MiracleSpawnerParticle.Instance.Despawner(particle, destroyTime > 0 ? destroyTime * 0.001f : 1f);
    }
}
