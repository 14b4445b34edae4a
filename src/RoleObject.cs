/*
 * Base for player and NPC objects. It puts them on the "Juese" layer, which LocalPlayerInput's
 * click mask includes, keeps the move speed in a field, and clears the five CreatureDataIsInit
 * flags after release.
 */
using UnityEngine;
using MountPoint;

using UI;

public class RoleObject : SceneObject
{
    protected float m_fMoveValue = 0;
    public bool[] CreatureDataIsInit = new bool[5];

    public RoleObject(AnimationComponent comp)
        : base(comp)
    {
        m_eClass = "RoleObject";

        Layer = LayerMask.NameToLayer("Juese");
    }

    public override void SetMoveSpeed(float value)
    {
        m_fMoveValue = value;
    }

    public override float GetMoveSpeed()
    {
        return m_fMoveValue;
    }

    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
    }

    public override void Release()
    {
        base.Release();
        for (int index = 0; index < CreatureDataIsInit.Length; index++)
        {
            CreatureDataIsInit[index] = false;
        }
    }
}
