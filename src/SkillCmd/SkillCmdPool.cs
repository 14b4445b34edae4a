/*
 * Keeps reusable skill command objects in one stack per command type, behind a singleton created
 * on first access. GetCommand pops a pooled command for the requested type, or builds a new one
 * when that type's stack is empty. RecoveryCommand resets a finished command through its Recovery
 * method and pushes it back onto the stack for the type the command reports. The pool keeps no
 * record of commands it has handed out, so each command should be recovered exactly once after
 * use.
 */
using System;
using System.Collections.Generic;
using Skill;

namespace SkillCmd
{
	/// <summary>
	/// 技能指令池
	/// </summary>
	public class SkillCmdPool 
	{
		/// <summary>
		/// Set on the first read of Instance; the constructor is still public, so other code can
		/// create separate pools with their own stacks.
		/// </summary>
		private static SkillCmdPool s_Instance;

	    public static SkillCmdPool Instance
	    {
	        get
	        {
	            if (s_Instance == null)
	            {
                    s_Instance = new SkillCmdPool();
	            }
	            return s_Instance;
	        }
	    }

	    /// <summary>
	    /// One stack per command type; because stacks are last in, first out, the most recently
	    /// recovered command of a type is the next one reused.
	    /// </summary>
	    private Dictionary<ESkillExecuteFuncType, Stack<SkillCmdBase>> m_poolDic;
		
		/// <summary>
		/// All stacks are built up front, so GetCommand and RecoveryCommand only read the
		/// dictionary and never add keys.
		/// </summary>
		public SkillCmdPool()
		{
			m_poolDic = new Dictionary<ESkillExecuteFuncType, Stack<SkillCmdBase>>();
            // Stacks exist only for enum values 0 to 23; other types have no stack and lookup
            // throws.
            for (int i = 0; i < (int)ESkillExecuteFuncType.Count; i++)
            {
                m_poolDic[(ESkillExecuteFuncType)i] = new Stack<SkillCmdBase>();
            }
		}
		
		/// <summary>
		/// 获取命令
		/// </summary>
        /// <param name="type">命令枚举</param>
		/// <returns>命令抽象类</returns>
		public SkillCmdBase GetCommand(ESkillExecuteFuncType type)
		{
            SkillCmdBase cmd = null;
            Stack<SkillCmdBase> stack;
            // The bool result is ignored; for a key with no entry, stack stays null and the Count
            // check below throws.
            m_poolDic.TryGetValue(type, out stack);
            // Types without a case here, such as the damage ones, leave cmd null and the caller
            // receives null.
            if (stack.Count == 0)
			{
                // A new object is built only when nothing of this type is pooled; each case maps
                // one enum value to one concrete class, e.g. PlaySound gives SkillCmdSound.
                switch (type)
                {
                    case ESkillExecuteFuncType.DisableCancel:
                        cmd = new SkillCmdDisableCancel();
	                    break;
                    case ESkillExecuteFuncType.EnableCancel:
                        cmd = new SkillCmdEnableCancel();
                        break;
                    case ESkillExecuteFuncType.FaceToTarget:
                        cmd = new SkillCmdFaceToTarget();
                        break;
                    case ESkillExecuteFuncType.PlaySound:
                        cmd = new SkillCmdSound();
                        break;
                    case ESkillExecuteFuncType.PlayAnimation:
                        cmd = new SkillCmdAnimation();
                        break;
                    case ESkillExecuteFuncType.AnimationSpeedChange:
                        cmd = new SkillCmdAnimationSpeed();
                        break;
                    case ESkillExecuteFuncType.PlayEffect:
                        cmd = new SkillCmdEffect();
                        break;
                    case ESkillExecuteFuncType.PlayFilter:
                        cmd = new SkillCmdFilter();
                        break;
                    case ESkillExecuteFuncType.CameraShake:
                        cmd = new SkillCmdCameraShake();
				        break;
                    case ESkillExecuteFuncType.PlayAmmo:
                        cmd = new SkillCmdAmmo();
				        break;
					case ESkillExecuteFuncType.Rush:
                        cmd = new SkillCmdRush();
                        break;
					case ESkillExecuteFuncType.CanApproach:
                        cmd = new SkillCmdCanApproach();
                        break;
                    case ESkillExecuteFuncType.DontApproach:
                        cmd = new SkillCmdDontApproach();
                        break;
                    case ESkillExecuteFuncType.CanMove:
                        cmd = new SkillCmdCanMove();
                        break;
                    case ESkillExecuteFuncType.DontMove:
                        cmd = new SkillCmdDontMove();
                        break;
					case ESkillExecuteFuncType.Complete:
                        cmd = new SkillCmdComplete();
                        break;
                    case ESkillExecuteFuncType.EnableJoin:
                        cmd = new SkillCmdEnableJoin();
                        break;
                    case ESkillExecuteFuncType.DisableJoin:
                        cmd = new SkillCmdDisableJoin();
                        break;
                    case ESkillExecuteFuncType.PreAnimation:
                        cmd = new SkillCmdPreAnimation();
                        break;
                }
			}
			else
			{
				// Pooled commands are returned as they are; SetData must be called again before
				// use.
				cmd = stack.Pop();
			}

			return cmd;
		}
		
		/// <summary>
		/// 回收命令
		/// </summary>
		/// <param name="cmd">命令</param>
		public void RecoveryCommand(SkillCmdBase cmd)
		{
			// A null command, such as one GetCommand returned for an unhandled type, is skipped so
			// callers need no check of their own.
			if (cmd == null)
			{
				return;
			}
            // Recovery runs before pooling so reused commands hold no stale action.
            cmd.Recovery();
		    // The stack is chosen by the type the command reports, not by the type it was
		    // requested for, so GetCmdType must match the case that built it or the command is
		    // later handed out for the wrong type.
		    ESkillExecuteFuncType type = cmd.GetCmdType();
            Stack<SkillCmdBase> stack;
            m_poolDic.TryGetValue(type, out stack);
            // Stacks are capped at 100 commands; extras are dropped.
            if (stack.Count < 100)
            {
                // The pushed command becomes the next one returned by GetCommand for this type.
                stack.Push(cmd);
            }
        }
	}
}
