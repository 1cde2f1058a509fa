/*
 * Pairs a MapItem and its id with an isNew flag set by Data2LootItem.
 */
using UnityEngine;
using Proto;

public class LootItem
{
    public uint id;
    public MapItem item;
    public bool isNew;
    public LootItem Data2LootItem(MapItem it, bool isN)
    {
        id = it.id;
        item = it;
        isNew = isN;
        return this;
    }
}
