/*
 * Passes this object's serialized settings to static callback delegates when it starts, skipping
 * each call whose delegate is null. assetType 1 forwards the mono asset names and positions,
 * assetType 2 forwards the scene names, and any other value forwards nothing. The scene-path load
 * runs on its own afterwards.
 */
using UnityEngine;
using System.Security.Cryptography;

public class SplitMonoRootData : MonoBehaviour
{
    public static SetSceneMonoData setSceneMonoData = null;
    
    public static SetAdditiveSceneData setAdditiveSceneData = null;
    public static LoadSceneByAssetPath loadSceneByAssetPath = null;

    [SerializeField] public int assetType;//1·prefab只有mono分离  2·scene分离
    [SerializeField] public string sceneBaseName;
    [SerializeField] public string sceneAssetName;
    [SerializeField] public string bundleName;

    /// <summary>
    /// visionField, monoAssets and monoPostion are forwarded only on the assetType 1 path.
    /// </summary>
    [SerializeField] public float visionField = 0f;
    [SerializeField] public string[] monoAssets;
    [SerializeField] public Vector3[] monoPostion;

    void Start()
    {
        if(!string.IsNullOrEmpty(bundleName))
        {
            if(assetType == 1)
            {
                if(setSceneMonoData != null)
                    setSceneMonoData(gameObject, bundleName, visionField, monoAssets, monoPostion);
            }
            else if(assetType == 2)
            {
                if(setAdditiveSceneData != null)
                    setAdditiveSceneData(gameObject, bundleName, sceneAssetName, sceneBaseName);
            }
        }

        // This check does not depend on bundleName or assetType, so a non-empty sceneAssetName
        // still triggers a load when bundleName is empty.
        if (loadSceneByAssetPath != null && !string.IsNullOrEmpty(sceneAssetName))
        {
            loadSceneByAssetPath(sceneAssetName);
        }
    }
}
