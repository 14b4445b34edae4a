/*
 * Client code uses this singleton to start actions on creatures. Each action method gets a pooled
 * action object through GetActionForType, calls Init with the creature, passes the parameters
 * through setters, and hands the object to the creature with AddAction. Several methods first look
 * at the creature's current action through GetNowAction, so that a running skill action can handle
 * a move or stop request itself. The ShowSkillEffect switch is copied into static flags on the
 * skill command and controller classes. The query methods report death, damage and forced movement
 * from the exact type of the current action.
 */
using UnityEngine;

namespace Action
{
    /// <summary>
    /// Action 接口
    /// 客户端代码中调用该接口进行Action以及一些操作
    /// </summary>
    public class ActionInterface
    {
        #region 动作接口
        /// <summary>
        /// Action 接口单例
        /// </summary>
        public static ActionInterface Instance
        { 
            // The instance is created on first read and then reused. The constructor is private,
            // so this getter is the only way to get an ActionInterface.
            get 
            {
                if (s_Instance == null)
                {
                    s_Instance = new ActionInterface();
                }
                return s_Instance;
            }
        }
        static ActionInterface s_Instance = null;

        /// <summary>
        /// This field backs ShowSkillEffect. It starts as true, so skill effects show until
        /// something switches them off.
        /// </summary>
        protected bool m_bShowSkillEffect = true;

        private ActionInterface()
        {
        }
        
        /// <summary>
        /// 释放技能特效开关
        /// </summary>
        public bool ShowSkillEffect
        {
            get
            {
                return m_bShowSkillEffect;

            }
            // The setter copies the value into four static s_ShowEffect flags, so those classes
            // read the switch without a reference to this instance. If one of those statics is
            // written directly elsewhere, it can differ from what the getter returns.
            set
            {
                m_bShowSkillEffect = value;
                SkillCmd.SkillCmdEffect.s_ShowEffect = value;
                SkillCmd.SkillCmdAmmo.s_ShowEffect = value;
                Skill.SkillDamageController.s_ShowEffect = value;
                Skill.SkillS2CEffectController.s_ShowEffect = value;
            }
        }
        /// <summary>
        /// 从Action池中获取对应动作
        /// </summary>
        public Action.Base.IObjectAction GetActionForType(System.Type type)
        {
            // Each check compares the exact runtime type, so a subclass of a listed action does
            // not match and falls through to null. Each branch asks the pool for that class under
            // a string key. For the action classes whose code is shown, the key equals that
            // class's __Type value, for example "_DBB" for DamageBeatBackAction and "_Die" for
            // DieAction.
            if (type == typeof(Action.SubAction.DamageBeatBackAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.DamageBeatBackAction>("_DBB");
            }
            else if (type == typeof(Action.SubAction.DamageConvergeAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.DamageConvergeAction>("_DC");
            }
			else if (type == typeof(Action.SubAction.DamageFlyAction))
			{
				return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.DamageFlyAction>("_DF");
			}
            else if (type == typeof(Action.SubAction.SkillAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.SkillAction>("_Skill");
            }
            else if (type == typeof(Action.SubAction.DieAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.DieAction>("_Die");
            }
            else if (type == typeof(Action.SubAction.EmptyAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.EmptyAction>("_Empty");
            }
            else if (type == typeof(Action.SubAction.IdleAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.IdleAction>("_Idle");
            }
            else if (type == typeof(Action.SubAction.JumpAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.JumpAction>("_Jump");
            }
            else if (type == typeof(Action.SubAction.MoveAttackAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.MoveAttackAction>("_MoveAK");
            }
            else if (type == typeof(Action.SubAction.MovementAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.MovementAction>("_Move");
            }
            else if (type == typeof(Action.SubAction.NoMoveAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.NoMoveAction>("_NMove");
            }
            else if (type == typeof(Action.SubAction.ReviveAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.ReviveAction>("_Revive");
            }
            else if (type == typeof(Action.SubAction.SlipAction))
            {
                return Action.Base.ActionPool.Instance.GetObject<Action.SubAction.SlipAction>("_Slip");
            }
            // Any type not listed returns null. Every caller in this class casts and uses the
            // result at once, so only the listed types should be requested here.
            return null;
        }

        /// <summary>
        /// CameraShake 震动动作
        /// </summary>
        /// <param name="offsetX">x方向震动幅度</param>
        /// <param name="offsetY">y方向震动幅度</param>
		/// <param name="offsetZ">z方向震动幅度(负数偏远 正数偏近)</param>
		/// <param name="ContinueTime">update持续时间</param>
        public void CameraShake(float offsetX, float offsetY, float offsetZ, float ContinueTime = 2.0f)
        {
            // The call forwards all four values to the CameraShakeController singleton. If the
            // caller gives no duration, ContinueTime is 2 seconds.
            CameraShakeController.Instance.SetData(offsetX, offsetY, offsetZ, ContinueTime);
        }

        /// <summary>
        /// Idle 空闲动作
        /// 当前动作结束后自动执行空闲动作
        /// </summary>
        public void Idle(CreatureObject gameObject)
        {
            // If the current action is exactly a SkillAction, the skill first gets a chance to
            // stop its passive movement.
            Action.Base.IObjectAction preAction = gameObject.GetNowAction();

            if (preAction != null && preAction.GetType() == typeof(Action.SubAction.SkillAction))
            {
                bool ret = (preAction as Action.SubAction.SkillAction).TryStopPassiveMoving();
                // When the skill reports that it handled the stop, no IdleAction is queued and the
                // skill keeps running. Otherwise an idle action is added, as for any other current
                // action.
                if (ret)
                {
                    return;
                }
            }

            Action.SubAction.IdleAction idleAction = (Action.SubAction.IdleAction)GetActionForType(typeof(Action.SubAction.IdleAction));
            idleAction.Init(gameObject);
            gameObject.AddAction(idleAction);
        }

        /// <summary>
        /// EmptyAction 空动作
        /// </summary>
        public void EmptyAction(CreatureObject gameObject)
        {
            // EmptyAction's Run always returns true and its Cancel always returns Cancel. It
            // therefore holds the creature until the next action of any kind replaces it.
            Action.SubAction.EmptyAction emptyAction = (Action.SubAction.EmptyAction)GetActionForType(typeof(Action.SubAction.EmptyAction));
            emptyAction.Init(gameObject);
            gameObject.AddAction(emptyAction);
        }

        /// <summary>
        /// MoveTo移动动作
        /// 此动作可以中断技能
        /// </summary>
        /// <param name="gameObject">移动的对象</param>
        /// <param name="vTargetPos">移动的目标位置</param>
        /// <param name="targetID">玩家在移动指向怪物时  可通过id传入targetID用于服务器校验朝向</param>
        /// <param name="bFindPath">是否追寻路点</param>
        /// <param name="bTellServer">是否向服务器发送起始点</param>
        /// <param name="endFunc">移动结束回调函数</param>
        /// <param name="endFunParam">移动结束回调参数</param>
        /// <param name="attach">附加参数</param>
        public void MoveTo(CreatureObject gameObject, Vector3 vTargetPos, ulong targetID, bool bFindPath = true, bool bTellServer = true, Action.SubAction.MovementActionEndCallBack endFunc = null, object endFunParam = null, object attach = null , bool trySkillMove = true,float offDis = 0.0f)
        {
            // When a SkillAction is current and trySkillMove is true, the skill is told the new
            // target. Unlike Idle, the result is not checked, so a MovementAction is queued in
            // every case. Passing trySkillMove as false skips the notice, and only the plain
            // movement is queued.
            Action.Base.IObjectAction preAction = gameObject.GetNowAction();
            if (preAction != null
                 && preAction.GetType() == typeof(Action.SubAction.SkillAction)
                 && trySkillMove)
            {
                (preAction as Action.SubAction.SkillAction).TryPassiveMoving(vTargetPos, bFindPath, bTellServer);
            }
            Action.SubAction.MovementAction movementAction = (Action.SubAction.MovementAction)GetActionForType(typeof(Action.SubAction.MovementAction));
            movementAction.Init(gameObject);
            // The argument order follows SetData, not the MoveTo signature: offDis, declared last,
            // goes in fourth, before bTellServer.
            movementAction.SetData(vTargetPos, targetID, bFindPath, offDis, bTellServer);
            movementAction.SetEndCallBack(endFunc, endFunParam);
            movementAction.AttachOgject = attach;
            gameObject.AddAction(movementAction);
        }

		/// <summary>
		/// MoveFromPath路径移动动作
        /// 此动作可以中断技能
		/// </summary>
		/// <param name="gameObject">移动的对象</param>
		/// <param name="paths">Path</param>
        /// <param name="iPathLength">得到路径后Path的实体长度</param>
        /// <param name="bIsRun">true 跑， false走</param>
        /// <param name="bTellServer">是否向服务器发送TargetPos </param>
        /// <param name="endFunc">移动结束回调函数</param>
        /// <param name="endFunParam">移动结束回调参数</param>
        /// <param name="attach">附加参数</param>
		public void MoveFromPath(CreatureObject gameObject, Vector3[] paths, int iPathLength, bool bIsRun, ulong targetID = 0, bool bTellServer = false, Action.SubAction.MovementActionEndCallBack endFunc = null, object endFunParam = null, object attach = null)
		{
            // This works like MoveTo but has no switch to skip the skill: whenever a SkillAction
            // is current, it is told the path.
            Action.Base.IObjectAction preAction = gameObject.GetNowAction();
            if (preAction != null
                && preAction.GetType() == typeof(Action.SubAction.SkillAction))
            {
                (preAction as Action.SubAction.SkillAction).TryPassiveMoving(paths, iPathLength, bTellServer);
            }
            Action.SubAction.MovementAction movementAction = (Action.SubAction.MovementAction)GetActionForType(typeof(Action.SubAction.MovementAction));
			movementAction.Init(gameObject);
			// iPathLength is the number of path entries in use, so the array may be longer than
			// the path.
			movementAction.SetPath(paths, iPathLength);
            movementAction.SetIsRun(bIsRun);
            // Here the target id and the server flag are set through properties, not SetData. By
            // default targetID is 0 and bTellServer is false, the opposite of MoveTo, where
            // sending the start point is on by default.
            movementAction.TargetID = targetID;
            movementAction.IsTellServer = bTellServer;
			movementAction.SetEndCallBack(endFunc, endFunParam);
            movementAction.AttachOgject = attach;
			gameObject.AddAction(movementAction);
		}

        /// <summary>
        /// NoMove 禁止移动动作
        /// </summary>
        /// <param name="gameObject">对象</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="duration">持续时间</param>
        /// <param name="animationName">播放的动画名</param>
        /// <param name="isPlayDamage">是否播放被击动画</param>
        public void NoMove(CreatureObject gameObject, float beginTime, float duration, string animationName, bool isPlayDamage = false)
        {
            // No action is queued when the lock window has already passed. For example, with
            // beginTime 10 and duration 2, a call at Time.time 12.5 gives 2.5 >= 2 and returns. A
            // call at Time.time 11 gives 1 < 2, so the action is queued and keeps the original
            // beginTime.
            if (Time.time - beginTime >= duration)
            {
                return;
            }
            Action.SubAction.NoMoveAction noMoveaction = (Action.SubAction.NoMoveAction)GetActionForType(typeof(Action.SubAction.NoMoveAction));
            noMoveaction.Init(gameObject);
            noMoveaction.SetData(beginTime, duration, animationName, isPlayDamage);
            // The skill-animation flag depends on the action that is current when this method is
            // called, before the new action is added.
            if (gameObject.GetNowAction() is SubAction.SkillAction)
                noMoveaction.m_isPlaySkillAnimation = true;
            gameObject.AddAction(noMoveaction);
        }

        /// <summary>
        /// JumpTo 跳跃动作
        /// </summary>
        /// <param name="gameObject">对象</param>
        /// <param name="toPos">位置</param>
        /// <param name="time">时间</param>
        /// <param name="g">重力加速度</param>
        /// <param name="endcall">结束回调方法</param>
        /// <param name="endFunParam">结束回调参数</param>
        public void JumpTo(CreatureObject gameObject, Vector3 toPos, float time, float g = -9.8f, Action.SubAction.JumpActionEndCallBack endcall = null, object endFunParam = null)
        {
            // Here the data and the end callback are set before Init, unlike Idle or MoveTo, where
            // Init comes first. If no gravity is given, g is -9.8.
            Action.SubAction.JumpAction jump = (Action.SubAction.JumpAction)GetActionForType(typeof(Action.SubAction.JumpAction));
            jump.SetData(toPos, time, g);
            jump.SetEndCallBack(endcall, endFunParam);
            jump.Init(gameObject);
            gameObject.AddAction(jump);
        }

        /// <summary>
        /// SlipTo 滑翔类型动作
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="vStartPos">开始点</param>
        /// <param name="vToPos">滑翔目标点</param>
        /// <param name="vOnGroundPos">落地目标点</param>
        /// <param name="fJumpTime">抛物线时间</param>
        /// <param name="fSlipTime">滑翔总时间</param>
        /// <param name="groundTime">落地时间</param>
        /// <param name="iSlipSpeedCurveID">滑翔速度曲线ID</param>
        /// <param name="hook">挂点</param>
        /// <param name="sparkRes">火花特效地址</param>
        /// <param name="windRes">自带特效地址</param>
        /// <param name="landRes">落地特效地址</param>
        /// <param name="speedType">曲线类型 0：uniformSpeed 1：acceleration 2：speedCurve</param>
        /// <param name="uniformSpeed">匀速</param>
        /// <param name="acceleration">加速度 m/s^2</param>
        /// <param name="maxSpeed">最大速度 m/s</param>
        public void SlipTo(CreatureObject gameObject, Vector3 vStartPos, Vector3 vToPos, Vector3 vOnGroundPos, float fJumpTime, float fSlipTime, float groundTime, int speedType, float uniformSpeed, float acceleration, float maxSpeed, int iSlipSpeedCurveID = 0, GameObject hook = null, string sparkRes = "", string windRes = "", string landRes = "",bool isVerify = false, int slipId = 0)
        {
            // The slip data, verify flag, slip id and effect resources are all set before Init, in
            // the same order as JumpTo.
            Action.SubAction.SlipAction slip = (Action.SubAction.SlipAction)GetActionForType(typeof(Action.SubAction.SlipAction));
            slip.SetData(vStartPos , vToPos, vOnGroundPos, fJumpTime, fSlipTime, groundTime, speedType, uniformSpeed, acceleration, maxSpeed, iSlipSpeedCurveID);
            slip.IsVerify = isVerify;
            slip.SlipID = slipId;
            slip.SetRes(hook, sparkRes, windRes, landRes);
            slip.Init(gameObject);
            gameObject.AddAction(slip);
        }

        /// <summary>
        /// Die 死亡
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="direction"></param>
        public void Die(CreatureObject gameObject, Vector3 direction)
        {
            // The die action is queued in every case. It only faces a direction when one is given.
            Action.SubAction.DieAction dieAction = (Action.SubAction.DieAction)GetActionForType(typeof(Action.SubAction.DieAction));
            dieAction.Init(gameObject);
            // 如果带方向参数（清理对象无方向参数） 则改变目标朝向
            if (direction != Vector3.zero)
            {
                // A zero direction vector skips this call, so an exact zero can't be passed as a
                // real direction.
                dieAction.SetData(direction);
            }
            
            // DieAction.Cancel returns Cancel only for a ReviveAction.
            gameObject.AddAction(dieAction);
        }

        /// <summary>
        /// OnDamage 受击
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="vPos">目标位置</param>
        /// <param name="tick">受击的时间</param>
        /// <param name="tickOffset">延迟受击时间</param>
        /// <param name="layTick">受击后平躺时间</param>
        /// <param name="yAngleOffset">角度偏移</param>
        /// <param name="fHeight">击飞高度(暂时不用，需改重力直接击飞)</param>
        /// <param name="moveType">1 击退 2 击飞 3 收敛 4 绳索跳跃</param>
        /// <param name="isForceBackToTargetPos">是否强制打回原点</param>
        public void OnDamage(CreatureObject gameObject, Vector3 vPos, bool isLocal, float tick, float tickOffset, float layTick, float yAngleOffset, float fHeight, byte moveType, bool isForceBackToTargetPos = false)
		{
            // If any component of the position is NaN, the method returns before anything is
            // pooled or queued.
            if (float.IsNaN(vPos.x) || float.IsNaN(vPos.y) || float.IsNaN(vPos.z))
            {
                return;
            }
            Action.Base.IObjectAction damageAction;
			// moveType selects the action class. BeatBack and Converge receive isLocal, the
			// position and tick as their duration. PickFly receives every timing and angle
			// parameter. Jump uses vPos as the landing point and tick as the jump time, with
			// gravity fixed at -9.8.
			if (moveType == (byte)Skill.EDamageActionType.BeatBack)
			{
                damageAction = (Action.SubAction.DamageBeatBackAction)GetActionForType(typeof(Action.SubAction.DamageBeatBackAction));
                (damageAction as Action.SubAction.DamageBeatBackAction).SetData(isLocal, vPos, tick);
			}
			else if(moveType == (byte)Skill.EDamageActionType.PickFly)
			{
                damageAction = (Action.SubAction.DamageFlyAction)GetActionForType(typeof(Action.SubAction.DamageFlyAction));
                (damageAction as Action.SubAction.DamageFlyAction).SetData(isLocal, vPos, tick, tickOffset, layTick, yAngleOffset, fHeight, isForceBackToTargetPos);
			}
			else if(moveType == (byte)Skill.EDamageActionType.Converge)
			{
                damageAction = (Action.SubAction.DamageConvergeAction)GetActionForType(typeof(Action.SubAction.DamageConvergeAction));
                (damageAction as Action.SubAction.DamageConvergeAction).SetData(isLocal, vPos, tick);
			}
            else if (moveType == (byte)Skill.EDamageActionType.Jump)
            {
                // JumpAction is not a DamageAction, so IsOnDamageMove returns false for this hit.
                // IsOnEventMove still reports the jump's ToPos.
                damageAction = (Action.SubAction.JumpAction)GetActionForType(typeof(Action.SubAction.JumpAction));
                (damageAction as Action.SubAction.JumpAction).SetData(vPos, tick, -9.8f);
            }
            else
            {
                // Any moveType outside the four handled values returns without queuing an action.
                return;
            }
            // Init comes after SetData here and is shared by every branch.
            damageAction.Init(gameObject);
            gameObject.AddAction(damageAction);
		}

        public void Revive(CreatureObject gameObject)
        {
            //修复在中断坐标传送时客户端player 还在死亡动作的Bug
            if(gameObject== null)
                return;
            
                  
            // A revive is queued only when the current action is exactly a DieAction. A creature
            // that is alive, or one with no current action, is left as it is.
            if (gameObject.GetNowAction() == null || gameObject.GetNowAction().GetType() != typeof(Action.SubAction.DieAction))
                return;

            Action.SubAction.ReviveAction reviveAction = (Action.SubAction.ReviveAction)GetActionForType(typeof(Action.SubAction.ReviveAction));
            reviveAction.Init(gameObject);
            gameObject.AddAction(reviveAction);
        }
        #endregion

        #region 技能相关

        /// <summary>
        /// 释放技能
        /// </summary>
        /// <param name="releaser">释放者</param>
        /// <param name="iSkillID">技能ID</param>
        /// <param name="target">技能起始受击目标</param>
        /// <param name="vTargetPos">技能起始受击地点</param>
        /// <param name="bIsVerify">是否服务器验证过</param>
        /// <param name="bIsFindPath">追赶目标过程中是否寻路</param>
        public void ReleaseSkill(CreatureObject releaser, int iSkillID, int iShowID, CreatureObject target, Vector3 vTargetPos, bool bIsVerify, bool bIsFindPath = true)
        {
            // A null releaser returns before any lookup.
            if (releaser == null)
                return;
            // Script data is looked up by iShowID, not iSkillID. If no data exists, nothing is
            // queued. iSkillID is only passed on to the action.
            Skill.SkillScriptData data = Skill.SkillScript.Instance.GetScriptData(iShowID);
            if (data == null)
            {
                return;
            }

            // For a verified cast, JudgeAttackDistance can change vTargetPos through ref. When it
            // returns false, a MoveAttackAction receives the possibly changed position together
            // with the find-path flag. When it returns true, a SkillAction is queued with the
            // verified flag set.
            if (bIsVerify)
            {
                // 服务器验证与玩家而言目标不能识别的技能追击行为
                if (!Skill.SkillUtil.JudgeAttackDistance(releaser, data, target, ref vTargetPos))
                {
                    Action.SubAction.MoveAttackAction moveAttackAction = (Action.SubAction.MoveAttackAction)GetActionForType(typeof(Action.SubAction.MoveAttackAction));
                    moveAttackAction.Init(releaser);
                    moveAttackAction.SetData(iSkillID, data, target, vTargetPos, bIsFindPath, true);
                    releaser.AddAction(moveAttackAction);
                }
                else
                {
                    Action.SubAction.SkillAction skillAction = (Action.SubAction.SkillAction)GetActionForType(typeof(Action.SubAction.SkillAction));
                    skillAction.Init(releaser);
                    skillAction.SetData(iSkillID, data, target, vTargetPos, true);
                    releaser.AddAction(skillAction);
                }
            }
            else
            {
                // An unverified cast skips the distance check entirely and starts a SkillAction
                // with the verified flag false.
                Action.SubAction.SkillAction skillAction = (Action.SubAction.SkillAction)GetActionForType(typeof(Action.SubAction.SkillAction));
                skillAction.Init(releaser);
                skillAction.SetData(iSkillID, data, target, vTargetPos, false);
                releaser.AddAction(skillAction);
            }
        }

        /// <summary>
        /// 设置技能音量大小
        /// </summary>
        /// <param name="volume"></param>
        public void SetSkillSoundVolume(float volume)
        {
            // The volume is a static value, so it applies to every skill sound command and not to
            // one creature.
            SkillCmd.SkillCmdDataSound.SoundVolume = volume;
        }

        #endregion
        #region 动作查询

        /// <summary>
        /// 是否死亡
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns>是否死亡</returns>
        public bool IsDie(CreatureObject obj)
        {
            // Unlike IsOnDamageMove, this method does not check obj for null before calling
            // GetNowAction. The test is an exact type match, so a subclass of DieAction does not
            // count as dead.
            Action.Base.IObjectAction action = obj.GetNowAction();
            if (action != null && action.GetType() == typeof(Action.SubAction.DieAction))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否正在受击
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns>true 如果对象有damageAction</returns>
        public bool IsOnDamageMove(CreatureObject obj)
        {
            if (obj == null)
                return false;
            Action.Base.IObjectAction action = obj.GetNowAction();
            // The test uses "is", so any subclass counts. That includes DamageBeatBackAction,
            // DamageConvergeAction and DamageFlyAction.
            if (action != null && action is Action.SubAction.DamageAction)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否处于被动移动
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <param name="moveEndPos">冲刺结束点</param>
        /// <returns>true 如果对象有冲刺 滑翔动作（带有常速移动）</returns>
        public bool IsOnEventMove(CreatureObject obj, out Vector3 moveEndPos)
        {
            // moveEndPos stays at Vector3.zero whenever the method returns false.
            moveEndPos = Vector3.zero;
            if (obj == null)
            {
                return false;
            }
            Action.Base.IObjectAction action = obj.GetNowAction();
            if (action == null)
            {
                moveEndPos = Vector3.zero;
                return false;
            }
            // The checks run in order: any DamageAction subclass first, then an exact JumpAction,
            // then an exact SlipAction.
            if (action is Action.SubAction.DamageAction)
            {
                moveEndPos = (action as Action.SubAction.DamageAction).ToPos;
                return true;
            }
            if (action.GetType() == typeof(Action.SubAction.JumpAction))
            {
                moveEndPos = (action as Action.SubAction.JumpAction).ToPos;
                return true;
            }
            if (action.GetType() == typeof(Action.SubAction.SlipAction))
            {
                // For a slip the result is the landing point, not the slip target.
                moveEndPos = (action as Action.SubAction.SlipAction).OnGroundPos;
                return true;
            }
            return false;
        }
        #endregion
    }
}
