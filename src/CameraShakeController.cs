/*
 * Builds short per-axis sample tables for a camera shake and plays them back, moving a position
 * around a transform by one sample per Update call. SetData either generates six random damped
 * tables or adopts arrays from the caller, then sets the shake time and rewinds the index. Update
 * adds the current offset sample, rotates the result by the current Euler-angle sample about
 * trans.position, and steps the index. Release drops the tables and stops the shake.
 */
using UnityEngine;

/// <summary>
/// Produces a shaken position from per-axis offset and rotation sample arrays, one sample a frame.
/// Shaking is off while m_shaketime, counted down by Update, is zero or less.
/// </summary>
public class CameraShakeController
{
    private static CameraShakeController s_instance = null;
    public static CameraShakeController Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new CameraShakeController();
            return s_instance;
        }
    }

    float[] m_pox = null;
    float[] m_poy = null;
    float[] m_poz = null;

    float[] m_drx = null;
    float[] m_dry = null;
    float[] m_drz = null;

    float m_shaketime = 0f;
    /// <summary>
    /// The sample in use: one step a frame, then the last (most damped) one until the time ends.
    /// </summary>
    int m_index = 0;

	public void SetData(float dampingSpeed, float amount, float shakeSpeed, float shakeTime = 2f)
    {
        // There are 25 samples per axis. The rotation tables get shakeSpeed 0, so their phase
        // stays fixed after its random start.
        int num = 25;
        m_pox = RandomShockVectors(dampingSpeed, amount, shakeSpeed, num);
        m_poy = RandomShockVectors(dampingSpeed, amount, shakeSpeed, num);
        m_poz = RandomShockVectors(dampingSpeed, amount, shakeSpeed, num);
        m_drx = RandomShockVectors(dampingSpeed, amount, 0, num);
        m_dry = RandomShockVectors(dampingSpeed, amount, 0, num);
        m_drz = RandomShockVectors(dampingSpeed, amount, 0, num);
        m_shaketime = shakeTime;
        m_index = 0;
    }

    public void SetData(float[] shockVectorsX, float[] shockVectorsY, float[] shockVectorsRX, float[] shockVectorsRY ,float shakeTime = 2f)
    {
        // The arrays are kept by reference. The Z tables reuse the X ones, and every array must be
        // at least as long as shockVectorsX, because that length bounds the index.
        m_pox = shockVectorsX;
        m_poy = shockVectorsY;
        m_poz = shockVectorsX;
        m_drx = shockVectorsRX;
        m_dry = shockVectorsRY;
        m_drz = shockVectorsRX;
        m_shaketime = shakeTime;
        m_index = 0;
    }
   
    public Vector3 Update(ref Vector3 lastPos, Transform trans)
    {
        // This check runs first, so after Release sets the time to 0 the null tables are never
        // read.
        if (m_shaketime <= 0)
        {
            return lastPos;
        }
        if (trans == null)
        {
            Release();
            return lastPos;
        }

        m_shaketime -= Time.deltaTime;
        // The offset is measured from trans.position, so the Euler rotation swings it around the
        // transform rather than around the world origin.
        Vector3 dvt = lastPos - trans.position;
        applyVectorData(ref dvt, m_pox, m_poy, m_poz);
        Quaternion shockQuat = Quaternion.Euler(m_drx[m_index], m_dry[m_index], m_drz[m_index]);
        Vector3 result = shockQuat * dvt;
        result += trans.position;
        m_index = Mathf.Min(m_index + 1, m_pox.Length - 1);
        return result;
    }

    public Vector3 Update(ref Vector3 lastPos)
    {
        return Update(ref lastPos, null);
    }

    public void Release()
    {
        m_pox = null;
        m_poy = null;
        m_poz = null;
        m_drx = null;
        m_dry = null;
        m_drz = null;
        m_shaketime = 0f;
    }

    #region private function
    private float[] RandomShockVectors(float dampingSpeed, float amount, float shakeSpeed, int num)
    {
        float[] vetors = new float[num];
        // The phase starts at a random value in [-2, 2] and gains shakeSpeed each step. The sum of
        // two sines can reach 2*amount, so the clamp to plus or minus dampingSpeed, which shrinks
        // by 0.96 per sample, sets the envelope. Starting from a limit of 1, sample 24 is capped
        // near 0.375.
        float randomy = Random.Range(-2f, 2f);
        for (int i = 0; i < num; ++i)
        {
            randomy += shakeSpeed;
            float value = amount * (Mathf.Sin(i * 0.8f - randomy) + Mathf.Sin(i * 0.604f - randomy));
            if (dampingSpeed < value)
                vetors[i] = dampingSpeed;
            else if (-dampingSpeed > value)
                vetors[i] = -dampingSpeed;
            else
                vetors[i] = value;

            dampingSpeed *= 0.96f;
        }
        return vetors;
    }

    private void applyVectorData(ref Vector3 pos, float[] dataX, float[] dataY, float[] dataZ)
    {
        pos.x += dataX[m_index];
        pos.y += dataY[m_index];
        pos.z += dataZ[m_index];
    }
    #endregion
}
