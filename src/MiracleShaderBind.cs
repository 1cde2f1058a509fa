/*
 * Builds a name-to-shader lookup from the inspector list when the component wakes, so shaders can
 * be fetched by name through LoadShader.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleShaderBind : MonoBehaviour
{
	public void Awake()
	{
		// instance is an ordinary field, not static; it points to this component and is cleared in
		// OnDestroy.
		if (null == this.instance)
		{
			this.instance = this;
		}
		this.dic.Clear();
		for (int i = 0; i < this.shaderList.Count; i++)
		{
			// Keyed by shader name: a later entry with a name already seen is skipped, so the
			// first wins, and each added name is written to the error log.
			if (!this.dic.ContainsKey(this.shaderList[i].name))
			{
				Debug.LogError(this.shaderList[i].name);
				this.dic.Add(this.shaderList[i].name, this.shaderList[i]);
			}
		}
		this.LoadAllShader();
	}

	public void LoadAllShader()
	{
		foreach (KeyValuePair<string, Shader> keyValuePair in this.dic)
		{
			this.LoadShader(keyValuePair.Key);
		}
	}

	public Shader LoadShader(string name)
	{
		// A name not in the list gives null.
		if (this.dic.ContainsKey(name))
		{
			return this.dic[name];
		}
		return null;
	}

	private void OnDestroy()
	{
		if (null != this.instance)
		{
			this.instance = null;
		}
	}

	private Dictionary<string, Shader> dic = new Dictionary<string, Shader>();

	public List<Shader> shaderList = new List<Shader>();

	public MiracleShaderBind instance;
}
