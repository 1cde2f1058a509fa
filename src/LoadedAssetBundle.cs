/*
 * Wraps a loaded Unity AssetBundle with a reference count that starts at one and an asset slot
 * that starts empty.
 */
using System;
using UnityEngine;

public class LoadedAssetBundle
{
    public AssetBundle m_AssetBundle;
    public int m_ReferencedCount;
    public UnityEngine.Object asset;

    public LoadedAssetBundle(AssetBundle assetBundle)
    {
        this.m_AssetBundle = assetBundle;
        this.m_ReferencedCount = 1;
        this.asset = null;
    }
}
