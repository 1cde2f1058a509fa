using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buffs on one player or monster model (ID is its role or monster id): each buff instance is
/// kept in buffInstInfos with its table row, shows its aura through the model's particle controller
/// and, when the row names a shaderEffect colour, tints the model's materials. The aura restarts
/// every intervalTime (ms) of the row.
/// </summary>
public class MiracleBuffController : MonoBehaviour
{
    public ulong ID;
    public List<BuffInstInfo> buffInstInfos = new List<BuffInstInfo>();

    private MiracleParticleController particleController;

    private MiracleParticleController ParticleController
    {
        get
        {
            if (null == particleController)
            {
                particleController = GetComponent<MiracleParticleController>();
            }
            return particleController;
        }
    }

    public void Update()
    {
        float dt = Time.deltaTime;
        for (int i = 0; i < buffInstInfos.Count; i++)
        {
            BuffInstInfo inst = buffInstInfos[i];
            inst.elapsedTime += dt;
            inst.elapsedTimeSinceActivation += dt;
            if (inst.interval > 0 && inst.elapsedTime * 1000f >= inst.interval)
            {
                inst.elapsedTime = 0f;
                if (null != ParticleController)
                {
                    ParticleController.RefreshBuffParticle(inst.buffData);
                }
            }
        }
    }

    /// <summary>
    /// Adds the buff after delay seconds (at once for 0).
    /// </summary>
    public void AddBuff(float delay, CBuffData data)
    {
        if (delay > 0)
        {
            StartCoroutine(WaitAndAddBuff(delay, data));
        }
        else
        {
            AddBuff(data);
        }
    }

    IEnumerator WaitAndAddBuff(float delay, CBuffData data)
    {
        yield return new WaitForSeconds(delay);
        AddBuff(data);
    }

    void AddBuff(CBuffData data)
    {
        if (null == data || null == InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId))
        {
            return;
        }
        // A known instance is replaced, so each insId is held once.
        buffInstInfos.RemoveAll(x => x.buffData.insId == data.insId);
        BuffInstInfo inst = new BuffInstInfo(data);
        buffInstInfos.Add(inst);
        if (null != ParticleController)
        {
            ParticleController.AddBuffParticle(inst.buffInfo);
        }
        ApplyBuffMaterial();
    }

    public void RemoveBuff(List<ulong> insIds)
    {
        for (int i = 0; i < insIds.Count; i++)
        {
            RemoveBuff(insIds[i]);
        }
    }

    /// <summary>
    /// Removes the buff instances after delay seconds (at once for 0).
    /// </summary>
    public void RemoveBuff(float delay, List<ulong> insIds)
    {
        if (delay > 0)
        {
            StartCoroutine(WaitAndRemoveBuff(delay, insIds));
        }
        else
        {
            RemoveBuff(insIds);
        }
    }

    IEnumerator WaitAndRemoveBuff(float delay, List<ulong> insIds)
    {
        yield return new WaitForSeconds(delay);
        RemoveBuff(insIds);
    }

    void RemoveBuff(ulong insId)
    {
        BuffInstInfo inst = buffInstInfos.Find(x => x.buffData.insId == insId);
        if (null == inst)
        {
            return;
        }
        buffInstInfos.Remove(inst);
        // The aura belongs to the buff id, so it stays while another instance of the same buff does.
        if (null != ParticleController && !buffInstInfos.Exists(x => x.buffData.buffId == inst.buffData.buffId))
        {
            ParticleController.RemoveBuffParticle(inst.buffInfo);
        }
        ApplyBuffMaterial();
    }

    public void UpdateBuff(CBuffData data)
    {
        BuffInstInfo inst = buffInstInfos.Find(x => x.buffData.insId == data.insId);
        if (null == inst)
        {
            AddBuff(data);
            return;
        }
        inst.buffData = data;
        if (null != ParticleController)
        {
            ParticleController.RefreshBuffParticle(data);
        }
    }

    /// <summary>
    /// Replaces every buff with the given list.
    /// </summary>
    public void RefreshBuffList(List<CBuffData> datas)
    {
        ClearAll();
        for (int i = 0; i < datas.Count; i++)
        {
            AddBuff(datas[i]);
        }
    }

    public void ClearAll()
    {
        StopAllCoroutines();
        if (null != ParticleController)
        {
            for (int i = 0; i < buffInstInfos.Count; i++)
            {
                ParticleController.RemoveBuffParticle(buffInstInfos[i].buffInfo);
            }
        }
        bool tinted = buffInstInfos.Exists(x => !string.IsNullOrEmpty(x.buffInfo.shaderEffect));
        buffInstInfos.Clear();
        if (tinted)
        {
            ReplaceMaterial(Color.white, false);
        }
    }

    /// <summary>
    /// replace true tints every renderer of the model with color; false puts the own materials back.
    /// </summary>
    public void ReplaceMaterial(Color color, bool replace)
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            if (replace)
            {
                MiracleMaterialController.SetMaterialColor(renderers[i], color);
            }
            else
            {
                MiracleMaterialController.CancelSetMaterialColor(renderers[i]);
            }
        }
    }

    /// <summary>
    /// After the model is switched (transformer), its new renderers take the buff tint again.
    /// </summary>
    public void TransformerSwitchReplaceMaterial()
    {
        ApplyBuffMaterial();
    }

    /// <summary>
    /// The latest buff with a shaderEffect colour decides the tint; with none the own materials show.
    /// </summary>
    void ApplyBuffMaterial()
    {
        for (int i = buffInstInfos.Count - 1; i >= 0; i--)
        {
            if (!string.IsNullOrEmpty(buffInstInfos[i].buffInfo.shaderEffect))
            {
                ReplaceMaterial(Singleton<ToolHelper>.Instance.ConverToColor(buffInstInfos[i].buffInfo.shaderEffect), true);
                return;
            }
        }
        ReplaceMaterial(Color.white, false);
    }
}
