/*
 * Declares callback signatures used by movement actions, and the kinds of forced movement a damage
 * can apply, ending in a count entry.
 */
using UnityEngine;

namespace Action.SubAction
{
    public delegate Vector3 GetNearestRushPos(Vector3 targetPos, Vector3 starPos);
    public delegate void MovementActionEndCallBack(bool isSucc, CreatureObject co, object value);
    public delegate void JumpActionEndCallBack(CreatureObject gameObject, object param);
}
namespace Skill
{
    public enum EDamageActionType
    {
        None,
        BeatBack,
        PickFly,
        Converge,
        Jump,
        Slip,

        count
    }
}
