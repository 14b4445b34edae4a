using UnityEngine;

/// <summary>
/// Put on the local player's model: every LateUpdate it places Camera.main behind and above the
/// target from the current follow settings of ThirdPersonCameraLerp, shaken by
/// CameraShakeController. fFollowFactor (0..1) picks the point between each Min and Max: distance,
/// pitch and look-at height.
/// </summary>
public class ThirdPersonCamera : MonoBehaviour
{
    /// <summary>
    /// The camera that follows now; null when there is none.
    /// </summary>
    public static ThirdPersonCamera Instance { get; private set; }

    protected Transform m_Target;
    protected bool m_bPause;

    /// <summary>
    /// Follows target from now on; with isPause the camera waits for Resume.
    /// </summary>
    public void AttachGameObject(GameObject target, bool isPause)
    {
        m_Target = target != null ? target.transform : null;
        m_bPause = isPause;
        Instance = this;
    }

    /// <summary>
    /// Stops moving the camera, so another script can drive it (story paths).
    /// </summary>
    public void Pause()
    {
        m_bPause = true;
    }

    public void Resume()
    {
        m_bPause = false;
    }

    public Vector3 GetPositionForData(ThirdPersonCameraData data)
    {
        float t = Mathf.Clamp01(data.fFollowFactor);
        float dist = Mathf.Lerp(data.fDistFactorMin, data.fDistFactorMax, t);
        float offsetY = Mathf.Lerp(data.fFollowOffsetMinY, data.fFollowOffsetMaxY, t);
        Vector3 lookAt = (m_Target != null ? m_Target.position : Vector3.zero) + Vector3.up * offsetY;
        return lookAt - Quaternion.Euler(GetEulerForData(data)) * Vector3.forward * dist;
    }

    public Vector3 GetEulerForData(ThirdPersonCameraData data)
    {
        float pitch = Mathf.Lerp(data.fFollowPitchMin, data.fFollowPitchMax, Mathf.Clamp01(data.fFollowFactor));
        return new Vector3(pitch, data.fFollowEulerY, 0f);
    }

    void LateUpdate()
    {
        if (m_bPause || m_Target == null)
        {
            return;
        }
        Camera camera = Camera.main;
        if (camera == null)
        {
            return;
        }
        ThirdPersonCameraData data = ThirdPersonCameraLerp.Instance.GetCurData();
        Vector3 position = GetPositionForData(data);
        // A running shake (CameraShakeController.SetData) moves the camera about the target.
        camera.transform.position = CameraShakeController.Instance.Update(ref position, m_Target);
        camera.transform.eulerAngles = GetEulerForData(data);
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
