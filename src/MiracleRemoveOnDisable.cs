/*
 * Keeps the GameObjects passed to AddDestroyGA, and when this component is disabled it destroys
 * each of them, empties the list and then removes itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleRemoveOnDisable : MonoBehaviour
{
    List<GameObject> gameObjectLists = new List<GameObject>();

    public void AddDestroyGA(GameObject go)
    {
        gameObjectLists.Add(go);
    }

    private void OnDisable()
    {
        for (int i = 0; i < gameObjectLists.Count; i++)
        {
            Destroy(gameObjectLists[i]);
        }
        gameObjectLists.Clear();
        Destroy(this);
    }
}
