/*
 * Swaps a renderer's materials for effect materials built from a named shader (fade, dissolve,
 * shadow fade, light, outline, head), or for tinted copies of its own materials, and puts the
 * originals back on cancel. Every shader effect goes through SetMaterial. It saves the renderer's
 * current shared materials in rendererToMatDic and records the effect name on a
 * MiracleMaterialContainer component on the same object. CancelSetMaterial checks for that name,
 * destroys materials carrying it and restores what remains or the saved originals. One effect name
 * is tracked per object: applying a different one first undoes the current one, and re-applying
 * the same name does nothing. Cancelling light or outline then re-applies the shader effect of the
 * newest buff found on the renderer or its parents.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System;

public partial class MiracleMaterialController : MonoBehaviour
{
    #region DISSLOVE
    /// <summary>
    /// Dissolve settings: the shader is looked up by path, every generated material gets this name
    /// so a cancel can find it, and the colour (opaque red) is written to _DissColor.
    /// </summary>
    static string DISSOLVE_SHADER_PATH = "Custom/Weapon_fx";
    static string DISSOLVE_SHADER_NAME = "Dissolve/Material";
    static Color DISSOLVE_SHADER_COLOR = new Color(1f, 0f, 0f, 1f);
    #endregion
    #region FADE
    /// <summary>
    /// The fade and head effects both use this shader and this name, so either cancel removes
    /// either effect.
    /// </summary>
    static string FADE_SHADER_PATH = "Transparent/Cutout/Soft Edge Unlit";
    static string FADE_SHADER_NAME = "Fade/Material";
    #endregion

    #region SHADOWFADE
    static string SHADOWFADE_SHADER_PATH = "Custom/AlphaBlendedTex_2";
    static string SHADOWFADE_SHADER_NAME = "ShadowFade/Material";
    #endregion
    #region LIGHT
    /// <summary>
    /// Light variants are chosen by materialIndex 1 to 3 in SetLightMaterial; all share one
    /// material name, so the container records any variant as the same effect.
    /// </summary>
    static string LIGHT_SHADER_PATH_1 = "Custom/LightShader";
    static string LIGHT_SHADER_PATH_2 = "Custom/LightShader1";
    static string LIGHT_SHADER_PATH_3 = "Custom/LightShader2";
    static string LIGHT_MATERIAL_NAME = "LightMaterial";
    #endregion
    #region OUTLINE
    /// <summary>
    /// Outline variants follow the same pattern as light: three shader paths chosen by index, one
    /// shared material name.
    /// </summary>
    static string OUTLINE_SHADER_PATH_1 = "Custom/OutlineShader";
    static string OUTLINE_SHADER_PATH_2 = "Custom/OutlineShader1";
    static string OUTLINE_SHADER_PATH_3 = "Custom/OutlineShader2";
    static string OUTLINE_MATERIAL_NAME = "OutlineMaterial";
    #endregion

    #region COLOR
    /// <summary>
    /// Name stamped on the tinted copies from SetMaterialColor; CancelSetMaterialColor acts only
    /// while the container holds this name.
    /// </summary>
    static string COLOR_MATERIAL_NAME = "ColorMat";
    #endregion

    /// <summary>
    /// Property IDs are resolved once so the many HasProperty, SetColor and SetTexture calls below
    /// use integer IDs instead of strings.
    /// </summary>
    static int colorId = Shader.PropertyToID("_Color");
    static int tintColorId = Shader.PropertyToID("_TintColor");
    static int diffuseId = Shader.PropertyToID("_Diffuse");
    static int reflectColorId = Shader.PropertyToID("_ReflectColor");
    static int mainTexId = Shader.PropertyToID("_MainTex");
    static int mainTextureId = Shader.PropertyToID("_MainTexture");
    static int bumpMapId = Shader.PropertyToID("_BumpMap");
    static int cutoffId = Shader.PropertyToID("_Cutoff");
    static int dissolveTexId = Shader.PropertyToID("_DissolveTex");

    /// <summary>
    /// Per renderer, the shared materials it had before the current effect; written by SetMaterial
    /// and SetMaterialColor, read and removed on cancel.
    /// </summary>
    public static Dictionary<Renderer, Material[]> rendererToMatDic = new Dictionary<Renderer, Material[]>();
    public static Dictionary<Renderer, Stack<MaterialFuncArgs>> materialFuncStackDic = new Dictionary<Renderer, Stack<MaterialFuncArgs>>();
    private static Dictionary<Shader, List<Material>> shaderToMatListDic = new Dictionary<Shader, List<Material>>();
    /// <summary>
    /// Scratch list reused by both cancel methods to collect non-generated materials; it is cleared
    /// at the start of each cancel, so it only holds data for the call in progress.
    /// </summary>
    private static IList<Material> sharedMaterials = new List<Material>();

    private static void SaveSharedMaterials(Material[] materials)
    {

    }

    //透明
    public static void SetFadeMaterial(Renderer renderer, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        // Shader.Find returns null when no shader with that path is available, and SetMaterial
        // then leaves the renderer unchanged.
        SetMaterial(renderer, Shader.Find(FADE_SHADER_PATH), FADE_SHADER_NAME, shaderParams);
    }
    public static void SetFadeMaterial(Renderer[] renderers, Hashtable shaderParams = null)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            // Each element goes through the single overload, so null entries are skipped by its
            // check instead of stopping the loop.
            SetFadeMaterial(renderers[i], shaderParams);
        }
    }


    public static void CancelSetFadeMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        CancelSetMaterial(renderer, FADE_SHADER_NAME);
    }


    public static void CancelSetFadeMaterial(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            CancelSetFadeMaterial(renderers[i]);
        }
    }




    //打散
    public static void SetDissloveMaterial(Renderer renderer, float time, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        // time is the dissolve duration; SetMaterial writes 1/time to _offTime, e.g. 2 seconds
        // gives 0.5.
        SetMaterial(renderer, Shader.Find(DISSOLVE_SHADER_PATH), DISSOLVE_SHADER_NAME, shaderParams, false, time);
    }
    public static void SetDissloveMaterial(Renderer[] renderers, float time, Hashtable shaderParams = null)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            SetDissloveMaterial(renderers[i], time, shaderParams);
        }
    }


    public static void CancelSetDissloveMaterial(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            CancelSetDissloveMaterial(renderers[i]);
        }
    }
    public static void CancelSetDissloveMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        CancelSetMaterial(renderer, DISSOLVE_SHADER_NAME);
    }


    //影子半透明
    public static void SetShadowFadeMaterial(Renderer renderer, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        SetMaterial(renderer, Shader.Find(SHADOWFADE_SHADER_PATH), SHADOWFADE_SHADER_NAME, shaderParams);
    }
    public static void SetShadowFadeMaterial(Renderer[] renderers, Hashtable shaderParams = null)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            // Only renderers whose name contains "shadow" in any letter case are faded, e.g.
            // "Hero_Shadow". The cancel overload has no such filter, but cancelling a renderer
            // that has no recorded shadow-fade effect does nothing.
            if (renderers[i].name.ToLower().Contains("shadow"))
                SetShadowFadeMaterial(renderers[i], shaderParams);
        }
    }
    public static void CancelSetShadowFadeMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        CancelSetMaterial(renderer, SHADOWFADE_SHADER_NAME);
    }
    public static void CancelSetShadowFadeMaterial(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            CancelSetShadowFadeMaterial(renderers[i]);
        }
    }


    //光
    public static void SetLightMaterial(Renderer renderer, int materialIndex = 1, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        // Any index other than 2 or 3, including 0 or negatives, falls back to the first light
        // shader.
        string path = LIGHT_SHADER_PATH_1;
        if (materialIndex == 2)
        {
            path = LIGHT_SHADER_PATH_2;
        }
        else if (materialIndex == 3)
        {
            path = LIGHT_SHADER_PATH_3;
        }

        SetMaterial(renderer, Shader.Find(path), LIGHT_MATERIAL_NAME, shaderParams, true);
    }
    public static void SetLightMaterial(Renderer[] renderers, int materialIndex = 1, Hashtable shaderParams = null)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            SetLightMaterial(renderers[i], materialIndex, shaderParams);
        }
    }
    public static void CancelSetLightMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        // After the light materials are removed, the newest buff with a shader effect applies its
        // material again, so buff visuals return once the highlight ends.
        CancelSetMaterial(renderer, LIGHT_MATERIAL_NAME);
        SetMaterialforBuff(renderer);
    }
    public static void CancelSetLightMaterial(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            CancelSetLightMaterial(renderers[i]);
        }
    }
    //头像材质
    public static void SetHeadMaterial(Renderer renderer, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        // This uses the same shader and name as the fade effect, so a head call on a renderer that
        // is already faded is ignored, and CancelSetFadeMaterial also clears it.
        SetMaterial(renderer, Shader.Find(FADE_SHADER_PATH), FADE_SHADER_NAME, shaderParams);
    }
    public static void CancelSetHeadMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        CancelSetMaterial(renderer, FADE_SHADER_NAME);
    }


    //外描边
    public static void SetOutlineMaterial(Renderer renderer, int materialIndex = 1, Hashtable shaderParams = null)
    {
        if (renderer == null)
        {
            return;
        }
        string path = OUTLINE_SHADER_PATH_1;
        if (materialIndex == 2)
        {
            path = OUTLINE_SHADER_PATH_2;
        }
        // This check is separate from the one for 2, but the two values exclude each other, so the
        // choice matches the light case: 2 and 3 pick variants and any other value gets the first
        // shader.
        if (materialIndex == 3)
        {
            path = OUTLINE_SHADER_PATH_3;
        }
        SetMaterial(renderer, Shader.Find(path), OUTLINE_MATERIAL_NAME, shaderParams);
    }
    public static void SetOutlineMaterial(Renderer[] renderers, int materialIndex = 1, Hashtable shaderParams = null)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            SetOutlineMaterial(renderers[i], materialIndex, shaderParams);
        }
    }
    public static void CancelSetOutlineMaterial(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        CancelSetMaterial(renderer, OUTLINE_MATERIAL_NAME);
        // As with light, the newest buff's shader effect is re-applied once the outline materials
        // are gone.
        SetMaterialforBuff(renderer);
    }
    public static void CancelSetOutlineMaterial(Renderer[] renderers)
    {
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }
        for (int i = 0; i < renderers.Length; i++)
        {
            CancelSetOutlineMaterial(renderers[i]);
            SetMaterialforBuff(renderers[i]);
        }
    }


    //颜色材质=================
    public static void SetMaterialColor(Renderer renderer, Color color)
    {
        if (renderer == null)
        {
            return;
        }
        // Unlike SetMaterial, tinting clones each original material, keeping its shader, textures
        // and other properties, and then overwrites only the colour properties it has.
        Material[] origMats = renderer.sharedMaterials;
        int length = origMats.Length;
        Material[] mats = new Material[length];
        Material[] TmpMats = new Material[length];
        MiracleMaterialContainer matContainer = renderer.gameObject.GetComponent<MiracleMaterialContainer>();
        if (matContainer == null)
        {
            matContainer = renderer.gameObject.AddComponent<MiracleMaterialContainer>();
        }
        // Any effect already tracked on this object is undone first, so the array saved below
        // holds the renderer's own materials and not copies from an earlier effect.
        if (matContainer.renderer != null)
        {
            CancelSetMaterialColor(matContainer.renderer);
            CancelSetMaterial(matContainer.renderer, matContainer.matName);
            origMats = renderer.sharedMaterials;//origMats已被CancelSetMaterialColor变掉,得再次赋值
        }
        // The dictionary receives the same array object that the loop fills, so the originals are
        // visible through rendererToMatDic once the loop ends.
        rendererToMatDic[renderer] = TmpMats;
        matContainer.matName = COLOR_MATERIAL_NAME;
        matContainer.myRenderer = renderer;
        for (int i = 0; i < length; i++)
        {
            TmpMats[i] = origMats[i];

            Material tmpMat = new Material(origMats[i]);
            tmpMat.name = COLOR_MATERIAL_NAME;

            // Every colour slot the material has is set. For example, a material with both _Color
            // and _TintColor gets the colour in both, and one with neither keeps its colours.
            if (tmpMat.HasProperty(colorId))
            {
                tmpMat.SetColor(colorId, color);
            }
            if (tmpMat.HasProperty(tintColorId))
            {
                tmpMat.SetColor(tintColorId, color);
            }
            if (tmpMat.HasProperty(diffuseId))
            {
                tmpMat.SetColor(diffuseId, color);
            }
            if (tmpMat.HasProperty(reflectColorId))
            {
                tmpMat.SetColor(reflectColorId, color);
            }
            mats[i] = tmpMat;
        }
        // Each generated material is compared with the one the renderer now reports: a generated
        // one it does not hold is destroyed, and the held one takes the generated name so that
        // name matching on cancel still finds it.
        renderer.materials = mats;
        for (int i = 0; i < renderer.materials.Length; i++)
        {
            if (mats[i] != renderer.materials[i])
            {
                Destroy(mats[i]);
            }
            if (renderer.materials[i] != null)
            {
                renderer.materials[i].name = mats[i].name;
            }
        }
    }
    public static void CancelSetMaterialColor(Renderer renderer)
    {
        if (renderer == null)
        {
            return;
        }
        MiracleMaterialContainer matContainer = renderer.gameObject.GetComponent<MiracleMaterialContainer>();
        // The method acts only while the container records the colour name; with any other effect,
        // or none, the renderer is left unchanged.
        if (matContainer != null && matContainer.matName != null && matContainer.matName.Equals(COLOR_MATERIAL_NAME))
        {
            sharedMaterials.Clear();
            Material[] tmpMats = renderer.sharedMaterials;
            foreach (Material mat in tmpMats)
            {
                if (mat != null)
                {
                    // Materials named ColorMat are treated as generated copies and destroyed;
                    // materials with any other name are kept.
                    if (mat.name != COLOR_MATERIAL_NAME)
                    {
                        sharedMaterials.Add(mat);
                    }
                    else
                    {
                        Destroy(mat);
                    }
                }
            }
            if (matContainer != null)
            {
                matContainer.myRenderer = null;
                matContainer.matName = string.Empty;
            }
            // The originals saved when the tint was applied go back onto the renderer, and their
            // record is dropped so that the next effect saves fresh ones.
            renderer.sharedMaterials = rendererToMatDic[renderer];
            rendererToMatDic.Remove(renderer);
        }
    }



    /// <summary>
    /// Builds one material of the given shader per material slot and copies textures, colour and
    /// cutoff from the matching original unless shaderParams supplies them. It returns at once on a
    /// null renderer or shader or an empty name.
    /// </summary>
    public static void SetMaterial(Renderer renderer, Shader shader, string materialName, Hashtable shaderParams, bool issetlight = false, float time = 0f)
    {
        if (renderer == null || shader == null || string.IsNullOrEmpty(materialName))
        {
            return;
        }
        MiracleMaterialContainer matContainer = renderer.gameObject.GetComponent<MiracleMaterialContainer>();
        // Materials are rebuilt only when no effect, or a different one, is recorded. Calling
        // twice with the same name keeps the first materials and ignores the new shaderParams and
        // time.
        if (matContainer == null || matContainer.matName == null || !materialName.Equals(matContainer.matName))
        {
            Material[] origMats = renderer.sharedMaterials;
            int length = origMats.Length;
            Material[] mats = new Material[length];
            Material[] TmpMats = new Material[length];

            if (matContainer == null)
            {
                matContainer = renderer.gameObject.AddComponent<MiracleMaterialContainer>();
            }
            if (matContainer.renderer != null)
            {
                CancelSetMaterialColor(matContainer.renderer);
                CancelSetMaterial(matContainer.renderer, matContainer.matName);
                origMats = renderer.sharedMaterials;//origMats已被CancelSetMaterialColor变掉,得再次赋值
            }

            rendererToMatDic[renderer] = TmpMats;
            matContainer.matName = materialName;
            matContainer.myRenderer = renderer;

            for (int i = 0; i < length; i++)
            {
                TmpMats[i] = origMats[i];

                // Each slot gets a fresh material of the effect shader, so a renderer with three
                // slots gets three generated materials; the slot's textures and colours come from
                // origMats[i] below.
                Material tmpMat = new Material(shader);
                tmpMat.name = materialName;

                // Dissolve setup: the noise texture comes from MiracleResourceManager, _StartTime
                // records the current time since level load, and _offTime is 1/time. With time 0
                // the float division gives positive infinity. _Amount starts at 0.
                if (tmpMat.HasProperty(dissolveTexId))
                {
                    tmpMat.SetTexture(dissolveTexId, MiracleResourceManager.Instance.Noise);
                    tmpMat.SetFloat("_StartTime", Time.timeSinceLevelLoad);
                    tmpMat.SetColor("_DissColor", DISSOLVE_SHADER_COLOR);
                    tmpMat.SetFloat("_offTime", 1f / time);
                    tmpMat.SetFloat("_Illuminate", 1.5f);
                    tmpMat.SetFloat("_Amount", 0);
                }
                // Texture order of precedence: an entry in shaderParams wins; otherwise the
                // original's texture is copied. If neither exists, or the texture is null, the new
                // shader keeps its default.
                if (tmpMat.HasProperty(mainTexId))
                {
                    if (shaderParams != null && shaderParams.ContainsKey("_MainTex"))
                    {
                        tmpMat.SetTexture(mainTexId, (Texture)shaderParams["_MainTex"]);
                    }
                    else
                    {

                        // The original may call its main texture _MainTex or _MainTexture; either
                        // is accepted, and _MainTex is checked first.
                        if (origMats[i].HasProperty(mainTexId))
                        {
                            Texture mainTex = origMats[i].GetTexture("_MainTex");
                            if (mainTex != null)
                            {
                                if (tmpMat.HasProperty("_MainTex"))
                                {
                                    tmpMat.SetTexture("_MainTex", mainTex);
                                }
                                else if (tmpMat.HasProperty("_MainTexture"))
                                {
                                    tmpMat.SetTexture("_MainTexture", mainTex);
                                }
                            }
                        }
                        else if (origMats[i].HasProperty(mainTextureId))
                        {
                            Texture mainTexture = origMats[i].GetTexture("_MainTexture");
                            if (mainTexture != null)
                            {
                                if (tmpMat.HasProperty("_MainTexture"))
                                {
                                    tmpMat.SetTexture("_MainTexture", mainTexture);
                                }
                                else if (tmpMat.HasProperty("_MainTex"))
                                {
                                    tmpMat.SetTexture("_MainTex", mainTexture);
                                }
                            }
                        }



                    }
                }
                // When the new shader has _MainTexture, only a shaderParams entry or an original
                // _MainTexture fills it.
                if (tmpMat.HasProperty(mainTextureId))
                {
                    if (shaderParams != null && shaderParams.ContainsKey("_MainTexture"))
                    {
                        tmpMat.SetTexture(mainTextureId, (Texture)shaderParams["_MainTexture"]);
                    }
                    else
                    {
                        if (origMats[i].HasProperty(mainTextureId))
                        {
                            Texture mainTexture = origMats[i].GetTexture("_MainTexture");
                            if (mainTexture != null)
                            {
                                tmpMat.SetTexture(mainTextureId, mainTexture);
                            }
                        }
                    }
                }
                if (tmpMat.HasProperty(bumpMapId))
                {
                    if (shaderParams != null && shaderParams.ContainsKey("_BumpMap"))
                    {
                        tmpMat.SetTexture(bumpMapId, (Texture)shaderParams["_BumpMap"]);
                    }
                    else
                    {
                        if (origMats[i].HasProperty(bumpMapId))
                        {
                            Texture bump = origMats[i].GetTexture("_BumpMap");
                            if (bump != null)
                            {
                                tmpMat.SetTexture(bumpMapId, bump);
                            }
                        }
                    }
                }
                // Colour falls back from the original's _Color to its _TintColor, so an original
                // that only has a tint still passes it on as _Color.
                if (tmpMat.HasProperty(colorId))
                {
                    if (shaderParams != null && shaderParams.ContainsKey("_Color"))
                    {
                        tmpMat.SetColor(colorId, (Color)shaderParams["_Color"]);
                    }
                    else
                    {
                        if (origMats[i].HasProperty(colorId))
                        {
                            Color c = origMats[i].GetColor("_Color");
                            tmpMat.SetColor(colorId, c);
                        }
                        else if (origMats[i].HasProperty("_TintColor"))//针对LightShader
                        {
                            Color c = origMats[i].GetColor("_TintColor");
                            tmpMat.SetColor(colorId, c);
                        }
                    }
                }
                if (tmpMat.HasProperty(cutoffId))
                {
                    // The _Cutoff value must be stored as a boxed float: a boxed double such as
                    // 0.5 makes this unboxing cast throw InvalidCastException; the same applies to
                    // _Color, which must be a Color.
                    if (shaderParams != null && shaderParams.ContainsKey("_Cutoff"))
                    {
                        tmpMat.SetFloat(cutoffId, (float)shaderParams["_Cutoff"]);
                    }
                    else
                    {
                        if (origMats[i].HasProperty(cutoffId))
                        {
                            float cutoff = origMats[i].GetFloat("_Cutoff");
                            tmpMat.SetFloat(cutoffId, cutoff);
                        }
                    }
                }

                // Next, each parameter whose key exists on the shader is applied if its value is
                // exactly a float or a Color. For example, {"_Amount", 0.3f} is set, while a
                // double 0.3 or a Texture is skipped here.
                if (shaderParams != null)
                {
                    foreach (DictionaryEntry key in shaderParams)
                    {
                        if (tmpMat.HasProperty(key.Key.ToString()))
                        {
                            if (key.Value.GetType() == typeof(float))
                            {
                                tmpMat.SetFloat(key.Key.ToString(), (float)key.Value);
                            }
                            else if (key.Value.GetType() == typeof(Color))
                            {
                                tmpMat.SetColor(key.Key.ToString(), (Color)key.Value);
                            }
                        }
                    }
                }
                mats[i] = tmpMat;
            }
            // As in SetMaterialColor, generated materials the renderer does not hold are
            // destroyed, and the held ones are named materialName so CancelSetMaterial can
            // recognise them.
            renderer.materials = mats;

            for (int i = 0; i < renderer.materials.Length; i++)
            {

                if (mats[i] != renderer.materials[i])
                {
                    Destroy(mats[i]);
                }
                if (renderer.materials[i] != null)
                {
                    renderer.materials[i].name = materialName;
                }
            }
        }
    }
    /// <summary>
    /// Undoes an effect only when the container records exactly materialName. The current shared
    /// materials are split by name: those named materialName are destroyed and the rest are kept.
    /// </summary>
    public static void CancelSetMaterial(Renderer renderer, string materialName)
    {
        if (renderer == null || string.IsNullOrEmpty(materialName))
        {
            return;
        }

        MiracleMaterialContainer matContainer = renderer.gameObject.GetComponent<MiracleMaterialContainer>();
        if (matContainer != null && matContainer.matName != null && matContainer.matName.Equals(materialName))
        {
            sharedMaterials.Clear();
            Material[] tmpMats = renderer.sharedMaterials;
            foreach (Material mat in tmpMats)
            {
                if (mat != null)
                {
                    if (mat.name != materialName)
                    {
                        sharedMaterials.Add(mat);
                    }
                    else
                    {
                        Destroy(mat);
                    }
                }
            }
            if (matContainer != null)
            {
                matContainer.myRenderer = null;
                matContainer.matName = string.Empty;
            }
            // Example: originals A and B were replaced by two "Fade/Material" copies; both copies
            // are destroyed, nothing survives, so the saved [A, B] is restored. If any differently
            // named materials are present, they alone become the shared materials.
            if (sharedMaterials.Count > 0)
            {
                Material[] mats = new Material[sharedMaterials.Count];
                for (int i = 0; i < mats.Length; i++)
                {
                    mats[i] = sharedMaterials[i];
                }
                renderer.sharedMaterials = mats;
            }
            else
            {
                renderer.sharedMaterials = rendererToMatDic[renderer];
            }
            // The saved record is removed in both branches, so a later effect captures fresh
            // originals.
            rendererToMatDic.Remove(renderer);
        }
    }

    /// <summary>
    /// Looks for a MiracleBuffController on the renderer or its parents and walks buffInstInfos
    /// from the last entry to the first. Only the first buff found with a non-empty shaderEffect is
    /// applied: its string becomes a Color via ToolHelper and is passed to ReplaceMaterial.
    /// </summary>
    private static void SetMaterialforBuff(Renderer renderer)  //根据buff属性设置dissolve过光
    {
        MiracleBuffController buffController = renderer.transform.GetComponentInParent<MiracleBuffController>();
        if (buffController != null)
        {
            for (int i = buffController.buffInstInfos.Count - 1; i >= 0; i--)
            {
                if (!string.IsNullOrEmpty(buffController.buffInstInfos[i].buffInfo.shaderEffect))
                {
                    buffController.ReplaceMaterial(ToolHelper.Instance.ConverToColor(buffController.buffInstInfos[i].buffInfo.shaderEffect), true);
                    break;
                }
            }
        }
    }
}
