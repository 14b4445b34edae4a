/*
 * Runs one cast of a skill. Init sets the owner, SetData sets the skill, target and position,
 * Begin turns each function code of the script data into a pooled command, and Run is called each
 * frame to tick those commands and the enabled components until none is still active. Components
 * are fetched from a pool per type on first use, with a shared static placeholder in every slot
 * not yet used, and Recover returns commands and components to their pools. For a verified cast,
 * the server is told once and the cooldown started, either in Begin or when the pre-animation
 * ends, and cancel requests are weighed against the interrupt and join components.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Skill;
using Action.Base;
using Effect;
using Action.Controller;

namespace Action.SubAction
{
    //技能执行Action
    public class SkillAction : IObjectAction
    {
        protected CreatureObject m_Owner = null;                                  //技能的持有者
        protected CreatureObject m_target = null;
        protected Vector3 m_vTargetPos;            //技能锁定的位置
        protected SkillScriptData m_ScriptData = null;                            //技能数据
        protected int m_iSkillID = -1;                                            //技能的ID
        /// <summary>
        /// True for a cast that reports to the server and starts the cooldown; it also decides how
        /// Cancel answers.
        /// </summary>
        bool m_bIsVerify = false;

        public bool m_needPreAni = false;//释放技能时是否需要前摇
        public int m_joinPreShowID = -1;//可被打断时，前摇所要转换成的动作

        /// <summary>
        /// Guards TellServerAndStartCD so the report and cooldown happen at most once per cast;
        /// Recover clears it.
        /// </summary>
        bool m_isTellServerAndStartCD = false;
        /// <summary>
        /// Optional static hook used by ReSetTargetByCompType to snap a rush end point given the
        /// end point and the owner position.
        /// </summary>
        public static GetNearestRushPos getNearestRushPos;

        //此处技能流程不定，所以需要的命令组件和组件都是动态创建的
        protected List<bool> m_runStateList;                                      //该次释放所有执行命令的状态
        List<SkillCmd.SkillCmdBase> m_cmds;                       //本次能够执行的所有命令
        /// <summary>
        /// Indexed by (int)ESkillCompType, with one slot per type up to Count;
        /// SkillCompStatic.Instance in a slot means no component has been taken from the pool yet.
        /// </summary>
        List<SkillComponents.SkillCompBase> m_Comps;              //本次能够执行的所有组件
        public string __Type
        {
            get
            {
                return "_Skill";
            }
        }

        public SkillAction()
        {
            m_runStateList = new List<bool>();
            m_cmds = new List<SkillCmd.SkillCmdBase>();
            m_Comps = new List<SkillComponents.SkillCompBase>();

            // Filling every slot with the placeholder lets GetCmdComp and Run index any type
            // without null checks.
            for (int i = 0; i < (int)SkillComponents.ESkillCompType.Count; i++)
            {
                m_Comps.Add( SkillComponents.SkillCompStatic.Instance);
            }
        }
        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        public void SetData(int iSkillID, SkillScriptData ScriptData, CreatureObject target, Vector3 vTargetPos, bool bIsVerify)
        {
            m_iSkillID = iSkillID;
            m_ScriptData = ScriptData;
            m_target = target;
            m_vTargetPos = vTargetPos;
            m_bIsVerify = bIsVerify;
        }

        public bool GetIsVerify()
        {
            return m_bIsVerify;
        }

        public SkillScriptData GetData()
        {
            return m_ScriptData;
        }

        public int SkillID
        {
            get
            {
                return m_iSkillID;
            }
        }

        //获取技能的释放的目标
        public CreatureObject GetNowTarget()
        {
            return m_target;
        }

        //根据组件类型获取本次启用的技能组件
        public SkillComponents.SkillCompBase GetCmdComp(SkillComponents.ESkillCompType type)
        {
            // Lazy fetch: the first request for a type swaps the placeholder for a pooled
            // component, and later requests get that same component until Recover.
            int icompType = (int)type;
            SkillComponents.SkillCompBase ret = m_Comps[icompType];
            if (ret == SkillComponents.SkillCompStatic.Instance)
            {
                ret = m_Comps[icompType] = SkillComponents.SkillCompPool.Instance.GetComponent(type);
            }
            return ret;
        }

        /// <summary>
        /// Untargeted skills use the stored position. A targeted skill follows the target's live
        /// render position, except when it has a Rush function code or the target has no render
        /// object; then it uses the stored position too.
        /// </summary>
        public Vector3 GetTargetPosition()
        {
            if(m_ScriptData.targetType == ESkillTargetType.None)
            {
                return m_vTargetPos;
            }
            else if (m_target != null)
            {
                if (m_target.RenderGameObject != null && !m_ScriptData.funcCodes.Contains(Skill.ESkillExecuteFuncType.Rush))
                {
                    return m_target.RenderGameObject.transform.position;                    
                }
            }
        

            return m_vTargetPos;
        }

        public Vector3 ReSetTargetByCompType(SkillComponents.ESkillCompType type,ref Vector3 endPos)
        {

            // Only Rush changes anything. The stored target and the caller's endPos are both moved
            // to the nearest rush position, and every other type just returns the stored target
            // position.
            switch (type)
            {
                case SkillComponents.ESkillCompType.Rush:
                    if(getNearestRushPos != null)
                    {
                        m_vTargetPos = getNearestRushPos(endPos,m_Owner.GetPosition());
                        endPos = m_vTargetPos;
                    }
                    break;
            }

            return m_vTargetPos;
        }

        public CreatureObject GetOwner()
        {
            return m_Owner;
        }

        public void Begin()
        {
            // Script data whose function codes were never parsed is converted from text here
            // before any command is built.
            if(m_ScriptData.funcCodes == null)
            {
                SkillScriptData.TextToData(m_ScriptData,true);
            }

            m_cmds.Clear();
            m_runStateList.Clear();
            float fDelay = 0.0f;
            if(m_needPreAni)
            {
                if (m_ScriptData.preAnimationParamList != null)
                {
                    // The delay is the sum of entries 0 and 3 of the pre-animation parameters.
                    // Example: "0.3" and "0.2" delay the other commands by 0.5.
                    fDelay = Convert.ToSingle(m_ScriptData.preAnimationParamList[0]) + Convert.ToSingle(m_ScriptData.preAnimationParamList[3]);
                }
            }
            //创建所有本次技能释放需要的命令
            for (int i = 0; i < m_ScriptData.funcCodes.Count; i++)
            {
                m_cmds.Add(SkillCmd.SkillCmdPool.Instance.GetCommand(m_ScriptData.funcCodes[i]));
                // A code the pool gives no command for still takes a slot, marked as not running,
                // so indexes in m_cmds, m_runStateList and paramList stay aligned.
                if (m_cmds[i] == null)
                {
                    m_runStateList.Add(false);
                }
                else
                {
                    m_runStateList.Add(true);

                    // The pre-animation command itself starts at once; only the other commands
                    // wait for it.
                    if(m_ScriptData.funcCodes[i] != ESkillExecuteFuncType.PreAnimation)
                    {
                        m_cmds[i].m_fDelay = fDelay;
                    }

                    m_cmds[i].SetData(this, m_ScriptData.paramList[i]);
                }
            }

            // With no pre-animation delay the cast is reported at once; otherwise
            // PreAnimationCmdEnd reports it when the delay is over.
            if(fDelay <= 0f)
            {
                TellServerAndStartCD();
            }

            // A verified cast starts as not cancellable and with joining off; Cancel reads these
            // flags.
            if (m_bIsVerify)
            {
                (GetCmdComp(SkillComponents.ESkillCompType.Interrupt) as SkillComponents.SkillCompInterrupt).DisableCancel = true;
                (GetCmdComp(SkillComponents.ESkillCompType.Join) as SkillComponents.SkillCompJoin).EnableJoin = false;
            }
        }

        private void TellServerAndStartCD()
        {
            if (!m_bIsVerify)
                return;
            // A cast is reported, and its cooldown started, once.
            if (m_isTellServerAndStartCD)
                return;
            m_isTellServerAndStartCD = true;
            // Both the no-target and the missing-target branches send a null target and the stored
            // position; only a live target sends the target and GetTargetPosition.
            if(m_ScriptData.targetType != ESkillTargetType.None)
            {
                if (m_target != null)
                {
                    LogicBaseGlobal.LogicGlobalNotify.Notify("TellServerSkill", LogicNotifyData.G(m_iSkillID, m_Owner, m_target, GetTargetPosition()));
                }
                else
                {
                    LogicBaseGlobal.LogicGlobalNotify.Notify("TellServerSkill", LogicNotifyData.G(m_iSkillID, m_Owner, null, m_vTargetPos));
                }
            }
            else
            {
                LogicBaseGlobal.LogicGlobalNotify.Notify("TellServerSkill", LogicNotifyData.G(m_iSkillID, m_Owner, null, m_vTargetPos));
            }

            //开始CD
            SkillCDManager.Instance.StartCD(m_Owner, m_iSkillID);
        }

        //一次循环
        public bool Run()
        {
            // Returns true while at least one command was still running this frame or any
            // component reports that it is still updating.
            bool bIsRunComp = false;
            //释放更新所有命令
            for (int i = 0; i < m_runStateList.Count; i++)
            {
                if (!m_runStateList[i])
                    continue;

                bIsRunComp = true;

                // A command that returns false is dropped for the rest of the cast, but the other
                // commands keep running.
                bool bBreak = !m_cmds[i].Run();
                if (bBreak)
                {
                    m_runStateList[i] = false; //特殊命令会暂停整个技能流程
                }
            }

            //更新所有启用的组件
            for (int i = 0; i < (int)SkillComponents.ESkillCompType.Count; i++)
            {
                if (m_Comps[i].Update())
                {
                    bIsRunComp = true;
                }
            }

            return bIsRunComp;
        }

        /// <summary>
        /// Both overloads start a move on the Move component, taking it from the pool on first use.
        /// </summary>
        public bool TryPassiveMoving(Vector3[] paths, int iPathLength, bool bTellServer = false)
        {
            return (GetCmdComp(SkillComponents.ESkillCompType.Move) as SkillComponents.SkillCompMove).StartMove(paths, iPathLength, bTellServer);

        }

        public bool TryPassiveMoving(Vector3 vTargetPos, bool bFindPath = true, bool bTellServer = false)
        {
           
           return (GetCmdComp(SkillComponents.ESkillCompType.Move) as SkillComponents.SkillCompMove).StartMove(vTargetPos, bFindPath, bTellServer);
        }

        public  bool TryStopPassiveMoving()
        {
            // Returns whether a move was in progress, and stops it if so.
            SkillComponents.SkillCompMove compMove = GetCmdComp(SkillComponents.ESkillCompType.Move) as SkillComponents.SkillCompMove;

            if (compMove == null)
                return false;

            bool b = compMove.IsMove();
            if (b)
            {
                compMove.StopMove();
            }

            return b;
        }

        public void End()
        {
            
        }

        /// <summary>
        /// Recycles everything through Recover, then drops the run-state list itself.
        /// </summary>
        public void Release()
        {
            Recover();
            m_runStateList = null;
        }

        public void Recover()
        {
            // Components go back to the pool and every slot gets the placeholder again, so the
            // next cast starts with no components fetched.
            for (int i = 0; i < (int)SkillComponents.ESkillCompType.Count; i++)
            {
                SkillComponents.SkillCompPool.Instance.RecoveryComponent(m_Comps[i]);
                m_Comps[i] = SkillComponents.SkillCompStatic.Instance;
            }
            for(int i = 0;i<m_cmds.Count;i++)
            {
                SkillCmd.SkillCmdPool.Instance.RecoveryCommand(m_cmds[i]);
            }
            m_cmds.Clear();
            m_Owner = null;
            m_target = null;
            m_ScriptData = null;
            m_iSkillID = -1;
            m_needPreAni = false;
            m_joinPreShowID = -1;
            m_isTellServerAndStartCD = false;

            m_runStateList.Clear() ;       
        }

        //当被其他action取消的时候对应着怎么处理
        public EActionCancelType Cancel(IObjectAction action)
        {
            // Death and no-move always end the skill; effect commands are cleared first because
            // the cast animation stops.
            if (action.GetType() == typeof(DieAction) ||
                action.GetType() == typeof(NoMoveAction))
            {
                //释放技能动画停止，所以强制关闭连击特效
                for (int i = 0; i < m_runStateList.Count; i++)
                {
                    if(m_cmds[i] is SkillCmd.SkillCmdEffect)
                    {
                        (m_cmds[i] as SkillCmd.SkillCmdEffect).ClearEffect();
                    }
                }

                return EActionCancelType.Cancel;
            }

            // An unverified cast gives way to any other action unless its Move component is still
            // moving.
            if (!m_bIsVerify)
            {
                SkillComponents.SkillCompMove comp = GetCmdComp(SkillComponents.ESkillCompType.Move) as SkillComponents.SkillCompMove;
                if (comp != null)
                {
                    if (comp.IsMove())
                    {
                        return EActionCancelType.DontCancel;
                    }
                }

                return EActionCancelType.Cancel;
            }

            // The check on DisableCancel takes the Interrupt component from the pool if this cast
            // has none yet.
            if ((GetCmdComp(SkillComponents.ESkillCompType.Interrupt) as SkillComponents.SkillCompInterrupt).DisableCancel)
            {
                // While cancel is disabled, only another skill or move-attack can take over, and
                // only if the Join component accepts that action's showID. On a join, the new
                // action skips its own pre-animation and is given this skill's showID as the one
                // to join from.
                if (action is SkillAction || action is MoveAttackAction)
                {
                    //判断是否可以打断的文本，如果不能，就无法转换
                    int showID = -1;
                    if (action is SkillAction)
                    {
                        showID = (action as SkillAction).GetData().showID;
                    }
                    else if(action is MoveAttackAction)
                    {
                        showID = (action as MoveAttackAction).GetData().showID;
                    }

                    bool canJoin = (GetCmdComp(SkillComponents.ESkillCompType.Join) as SkillComponents.SkillCompJoin).canJoin(showID);
                    if (canJoin)
                    {
                        if (action is SkillAction)
                        {
                            (action as SkillAction).m_needPreAni = false;
                            (action as SkillAction).m_joinPreShowID = m_ScriptData.showID;
                        }
                        else if (action is MoveAttackAction)
                        {
                            (action as MoveAttackAction).m_needPreAni = false;
                            (action as MoveAttackAction).m_joinPreShowID = m_ScriptData.showID;
                        }
                    }
                    else
                    {

                        // A rejected join is refused without waiting; a skill or move-attack that
                        // may join, and every other action type, get DontCancel.
                        return EActionCancelType.DontCancelAndNoWait;
                    }
                }

                return EActionCancelType.DontCancel;
            }
            else
            {
                return EActionCancelType.Cancel;
            }
        }

        /// <summary>
        /// Called when the pre-animation ends, to send the report that Begin held back because of
        /// the delay.
        /// </summary>
        public void PreAnimationCmdEnd()
        {
            TellServerAndStartCD();
        }
    }
}
