/*
 * A lazily created singleton of render helpers: it toggles and tests the visibility of the
 * renderers found under a GameObject, checks whether a world point is on screen, tests ancestry
 * and replaces materials.
 */
using UnityEngine;

//提供一些渲染相关的接口，用于显示层的实现
public class RenderObjectInterface
{
    static RenderObjectInterface s_Instance;

    private Plane[] m_CameraPlanes;

    public void InitFrustumPlanes()
    {
        // IsVisible tests against these cached planes, so this must run before it and again
        // whenever the main camera moves for the results to stay current.
        m_CameraPlanes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
    }

    public static RenderObjectInterface Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new RenderObjectInterface();
            }
            return s_Instance;
        }
    }

    public void SetVisible(GameObject gameObject, bool bVisible)
    {
        if (gameObject == null)
            return;

        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            renderers[i].enabled = bVisible;
        }
    }

    public bool IsVisible(GameObject gameObject)
    {
        if (gameObject == null)
            return false;

        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
			// Returns true as soon as the bounds of any one renderer touch the cached frustum.
			if (GeometryUtility.TestPlanesAABB(m_CameraPlanes, renderers[i].bounds))
                return true;
        }
        return false;
    }

    public bool IsInView(Vector3 worldPos)
    {
        Transform camTransform = Camera.main.transform;
        Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
        Vector3 dir = (worldPos - camTransform.position).normalized;
        // Points behind the camera can still map into the 0..1 viewport range, so a non-positive
        // dot product rejects them; a point straight behind the camera gives -1.
        float dot = Vector3.Dot(camTransform.forward, dir);
        if (dot > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1)
            return true;

        return false;
    }

    /// <summary>
    /// Walks up from compareObject through its parents and returns true if rawObject is
    /// compareObject itself or one of its ancestors.
    /// </summary>
    public bool IsChildGameObject(GameObject rawObject, GameObject compareObject)
    {
        while (compareObject != null)
        {
            if (compareObject == rawObject)
                return true;

            if (compareObject.transform.parent == null)
                break;

            compareObject = compareObject.transform.parent.gameObject;
        }

        return false;
    }

    public void ReplaceMaterial(GameObject gameObject, Material material)
    {
        if (gameObject == null)
            return;

        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            if (renderers[i].sharedMaterials.Length > 1)
            {
                // sharedMaterials returns a copy of the array, so the edited array has to be
                // assigned back for the change to apply.
                Material[] materials = renderers[i].sharedMaterials;
                for (int j = 0; j < materials.Length; j++)
                {
                    materials[j] = material;
                }
                renderers[i].sharedMaterials = materials;
            }
            else
            {
                renderers[i].sharedMaterial = material;
            }
        }
    }
}
