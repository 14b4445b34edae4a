/*
 * Chooses which clip an NPC-type owner plays for move, stand, injured, idle and talk requests,
 * based on its class type, fight state and current clip name. Added caches the owner as an
 * NpcObject and subscribes to the "AnimationClipIsNull" notification; Removed clears that cache.
 * Every play method dereferences the cached owner, so they are usable only between Added and
 * Removed. The one-shot clips stand3, talk and creat fall back to the stand loop when AnimationEnd
 * reports them. A missing run or walk clip is replaced by the other one when the model has it.
 */
using UnityEngine;

public class NpcAnimationComp : ActionAnimationComp
{
    protected NpcObject m_npcObject;

    protected LogicalMessageNotifyCallback m_OnAnimationClipIsNull;

    public NpcAnimationComp()
    {
        // The delegate is built once here so that the same instance is handed to AddNotify in
        // Added.
        m_OnAnimationClipIsNull = new LogicalMessageNotifyCallback(OnAnimationClipIsNull);
    }

    public override string DefaultName
    {
        get
        {
            return "stand1";
        }
    }

    public override void PlayMoveAnimation(bool isRun)
    {
        ulong id = this.m_npcObject.UniquelyID;
        // Monsters, pets and sprites always run, NPCs pick run or walk from isRun, and any other
        // class type walks. For example, a Monster with isRun false still plays "run".
        if (m_npcObject.ClassType == ELogicalClass.Monster)
        {
            this.m_npcObject.PlayAnimation("run", 0.3f, WrapMode.Loop, false);
            return;
        }
        if (m_npcObject.ClassType == ELogicalClass.Npc)
        {
            if (isRun)
            {
                this.m_npcObject.PlayAnimation("run", 0.3f, WrapMode.Loop, false);
                return;
            }
            else
            {
                this.m_npcObject.PlayAnimation("walk", 0.3f, WrapMode.Loop, false);
                return;
            }
        }
        if (m_npcObject.ClassType == ELogicalClass.Pets || m_npcObject.ClassType == ELogicalClass.Sprite)
        {
            this.m_npcObject.PlayAnimation("run", 0.3f, WrapMode.Loop, false);
            return;
        }

        this.m_npcObject.PlayAnimation("walk", 0.3f, WrapMode.Loop, false);
    }

    public override void PlayStandAnimation()
    {
        if (m_npcObject.ClassType == ELogicalClass.Npc)
        {
            // An NPC that is fighting loops stand2; every other case, NPC or not, loops stand1.
            if (this.m_npcObject.IsFight)
            {
                this.m_npcObject.PlayAnimation("stand2", 0.3f, WrapMode.Loop, false);
            }
            else
            {
                this.m_npcObject.PlayAnimation("stand1", 0.3f, WrapMode.Loop, false);
            }
            return;
        }

        this.m_npcObject.PlayAnimation("stand1", 0.3f, WrapMode.Loop, false); 
    }

    public override void PlayInjuredAnimation(bool ClearPreAnim = false)
    {
        // A zero animation speed skips the hit reaction entirely.
        if (m_AniSpeed == 0f)
        {
            return;
        }
        // The hit clip only interrupts standing clips or a running injured1, so moving, talking
        // and other clips are not cut short.
        if (m_npcObject.AnimName == "stand1"
            || m_npcObject.AnimName == "stand2"
            || m_npcObject.AnimName == "stand3"
            || m_npcObject.AnimName == "injured1")
        {
            m_npcObject.PlayAnimation("injured1", 0.1f, WrapMode.Once, ClearPreAnim);
        }
    }

    public override void PlayIdleAnimation()
    {
        if (this.m_npcObject.IsFight)
        {
            return;
        }

        if (m_npcObject.ClassType == ELogicalClass.Npc && m_npcObject.AnimName == "talk")
        {
            return;
        }

        Animation anim = m_npcObject.GetAnimation();
        // stand3 is optional per model; without that clip the idle request does nothing.
        if ( anim != null && anim.GetClip("stand3") != null )
        {
            this.m_npcObject.PlayAnimation("stand3", 0.3f, WrapMode.Once, false);
        }
    }

    public override void PlayTalkAnimation()
    {
        if (this.m_npcObject.IsFight)
        {
            return;
        }

        // A talk already playing is not restarted.
        if (m_npcObject.AnimName == "talk")
        {
            return;
        }

        this.m_npcObject.PlayAnimation("talk", 0.3f, WrapMode.Once, false);
    }

    protected override void AnimationEnd(AnimationObject anim, string nowName, string preName, WrapMode preWrapMode)
    {
        base.AnimationEnd(anim, nowName, preName, preWrapMode);
        if (nowName == "stand3" || nowName == "talk" || nowName == "creat")
        {
            PlayStandAnimation();
        }
    }

    public override void Added()
    {
        base.Added();
        m_npcObject = this.Owner as NpcObject;

        m_npcObject.AddNotify("AnimationClipIsNull", m_OnAnimationClipIsNull);
    }
    public override void Removed()
    {
        base.Removed();
        m_npcObject = null;
    }

    private void OnAnimationClipIsNull(object value, object param)
    {
        if (m_npcObject == null)
        {
            return;
        }
        LogicNotifyData2 evt = value as LogicNotifyData2;
        string clipName = evt.playAnimName;
        // run and walk stand in for each other: the other one plays only if the model has it, and
        // missing clips with any other name are ignored.
        if (clipName == "run")
        {
            if (m_npcObject.GetAnimation().GetClip("walk") != null)
            {
                m_npcObject.PlayAnimation("walk", 0.3f, WrapMode.Loop, false);
            }
        }
        else if(clipName == "walk")
        {
            if (m_npcObject.GetAnimation().GetClip("run") != null)
            {
                m_npcObject.PlayAnimation("run", 0.3f, WrapMode.Loop, false);
            }
        }
    }
}
