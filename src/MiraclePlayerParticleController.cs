using UnityEngine;

/// <summary>
/// Particle controller of a player (and of a pet): the one of MiracleParticleController, with the
/// single-argument casts used where a skill has no target list.
/// </summary>
public class MiraclePlayerParticleController : MiracleParticleController
{
    public void InstantiateCharacterPreParticle(SkillInfo skill)
    {
        InstantiateCharacterPreParticle(skill, null);
    }

    public void InstantiateCharacterAtkParticle(SkillInfo skill)
    {
        InstantiateCharacterAtkParticle(skill, null);
    }
}
