/*
 * Picks player clips from the mount state and the clip now playing, moving the player between
 * standing, running and mounted poses through exchange transition clips. IsUseMount reads the
 * owner's MountComponent, if it has one, to choose the mounted clip family. Each exchange clip
 * plays once, and AnimationEnd chains it into the loop it leads to; for example, when
 * exchange3_stand2_stand1 ends, stand1 loops. The static name helpers count a transition clip as
 * already being in its target state, so requests neither restart a loop nor interrupt a transition
 * toward it. Added and Removed set and clear the cached owner that every method uses.
 */
using UnityEngine;

public class PlayerAnimationComp : ActionAnimationComp
{
    protected PlayerObject m_playerObject;

    public PlayerAnimationComp()
    {

    }
    static bool IsRunAnimation(string name)
    {
        if (name == "run" || name == "exchange1_stand2_run")
            return true;
        return false;
    }

    static public bool IsStand1Animation(string name)
    {
        if (name == "stand1" || name == "exchange3_stand2_stand1" )
            return true;
        return false;
    }

    static public bool IsStand2Animation(string name)
    {
        if (name == "stand2" || name == "exchange4_stand1_stand2" || name == "exchange2_run_stand2")
            return true;
        return false;
    }

    static public bool IsMountStandAnimation(string name)
    {
        if (name == "mountstand1" )
            return true;
        return false;
    }



    public override string DefaultName
    {
        get
        {
            return "stand1";
        }
    }
    protected bool IsUseMount()
    {
        MountComponent pMount = m_playerObject.GetComponent<MountComponent>() as MountComponent;
        if (pMount != null)
        {
            return pMount.IsUseMount;
        }
        return false;
    }  
    

    public override void PlayMoveAnimation(bool isRun)
    {
        if (IsUseMount())
        {
            // Mounted moves play mountrun on every call; unlike the unmounted branch, there is no
            // check for an already running clip.
            m_playerObject.PlayAnimation("mountrun", 0.1f, WrapMode.Loop, false);
        }
        else
        {
            // Returns when the player is already running or is in the transition into run, so the
            // loop is not restarted on each move request.
            if (IsRunAnimation(m_playerObject.AnimName) )
            {
                return;
            }

            m_playerObject.PlayAnimation("run", 0.3f, WrapMode.Loop, false);
        }
    }

    public override void PlayStandAnimation()
    {
        if (IsUseMount())
        {
            if (!IsMountStandAnimation(m_playerObject.AnimName))
            {
                m_playerObject.PlayAnimation("mountstand1", 0.3f, WrapMode.Loop, false);
            }
        }
        else
        {
            // Leaving stand2 or a hit clip goes through the one-shot stand2-to-stand1 transition,
            // which AnimationEnd turns into the stand1 loop. Any other clip that is not
            // stand1-like switches straight to stand1.
            if (m_playerObject.AnimName == "stand2" || m_playerObject.AnimName == "injured1" || m_playerObject.AnimName == "injured2" )
            {
                m_playerObject.PlayAnimation("exchange3_stand2_stand1", 0.3f, WrapMode.Once, false);
            }
            else if (!IsStand1Animation(m_playerObject.AnimName))
            {
                m_playerObject.PlayAnimation("stand1", 0.3f, WrapMode.Loop, false);
            }
        }      
    }

    public override void PlayInjuredAnimation(bool ClearPreAnim = false)
    {
        if (m_AniSpeed == 0f)
        {
            return;
        }
        // Hit reactions only replace standing, hit or stand-switching clips. The two hits have
        // even odds: Random.value above 0.5 picks injured1, otherwise injured2.
        if (m_playerObject.AnimName == "stand1"
            || m_playerObject.AnimName == "stand2"
            || m_playerObject.AnimName == "stand3"
            || m_playerObject.AnimName == "injured1"
            || m_playerObject.AnimName == "injured2"
            || m_playerObject.AnimName == "exchange3_stand2_stand1" 
            || m_playerObject.AnimName == "exchange4_stand1_stand2")
        {
            if (Random.value > 0.5f)
                m_playerObject.PlayAnimation("injured1", 0.1f, WrapMode.Once, ClearPreAnim);
            else
                m_playerObject.PlayAnimation("injured2", 0.1f, WrapMode.Once, ClearPreAnim);
        }
    }

    public override void PlayIdleAnimation()
    {
        if (this.m_playerObject.IsFight)
        {
            return;
        }

        if (IsUseMount())
        {
            m_playerObject.PlayAnimation("mountstand3", 0.3f, WrapMode.Once, false);
        }
        else
        {
            m_playerObject.PlayAnimation("stand3", 0.3f, WrapMode.Once, false);
        }
    }

    public void RePlayMountAnimation()
    {
        // Standing clips or an IdleAction replay the stand choice, and moving clips or a
        // MovementAction replay the move choice; any other state keeps its clip. GetNowAction is
        // only reached when no clip name earlier in the same condition matched.
        if (m_playerObject.AnimName == "stand1"
            || m_playerObject.AnimName == "stand2"
            || m_playerObject.AnimName == "stand3"
            || m_playerObject.AnimName == "mountstand1"
            || m_playerObject.AnimName == "mountstand3"
            || m_playerObject.GetNowAction().GetType() == typeof(Action.SubAction.IdleAction))
        {
            this.PlayStandAnimation();
        }
        else if (m_playerObject.AnimName == "run" 
            || m_playerObject.AnimName == "walk" 
            || m_playerObject.AnimName == "mountrun"
            || m_playerObject.AnimName == "exchange1_stand2_run"
            || m_playerObject.GetNowAction().GetType() == typeof(Action.SubAction.MovementAction)
            )
        {
            // The player's PlayMoveAnimation ignores isRun, so the false passed here changes
            // nothing.
            this.PlayMoveAnimation(false);
        }
    }

    private void MountChange(object value,object param)
    {
    }

    protected override void AnimationEnd(AnimationObject anim, string nowName, string preName, WrapMode preWrapMode)
    {
        base.AnimationEnd(anim, nowName, preName, preWrapMode);

        // One-shot idle and talk clips return to the stand choice, which also picks mountstand1
        // when a mount is in use.
        if ( nowName == "stand3" ||  nowName == "talk" ||  nowName == "mountstand3")
        {
            PlayStandAnimation();
        }
        else if (nowName == "exchange1_stand2_run")
        {
            m_playerObject.PlayAnimation("run", 0.1f, WrapMode.Loop, false);
        }
        else if (nowName == "exchange4_stand1_stand2" || nowName == "exchange2_run_stand2")
        {
            m_playerObject.PlayAnimation("stand2", 0.1f, WrapMode.Loop, false);
        }
        else if (nowName == "exchange3_stand2_stand1" )
        {
            m_playerObject.PlayAnimation("stand1", 0.1f, WrapMode.Loop, false);
        }
    }

    public override void Added()
    {
        base.Added();
        m_playerObject = this.Owner as PlayerObject;
    }
    public override void Removed()
    {
        base.Removed();
        m_playerObject = null;
    }
}
