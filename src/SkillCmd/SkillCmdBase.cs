using UnityEngine;

namespace SkillCmd
{
	/// <summary>
	/// 技能处理命令抽象类
	/// </summary>
	public abstract class SkillCmdBase
	{
		protected Action.SubAction.SkillAction m_Action;

		protected float m_fExcuteTime = 0.0f;	//持续时间
		public float m_fDelay = 0.0f;
		protected float m_fStartTime = 0.0f;    //执行命令开始时的时刻
		
		/// <summary>
		/// 获取命令的类型
		/// </summary>
		public abstract Skill.ESkillExecuteFuncType GetCmdType();

		/// <summary>
		/// 命令设置参数，子类需要重写此方法，读取config数据
		/// </summary>
		/// <param name="action">技能行为</param>
		public virtual void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			m_Action = action;
			m_fStartTime = Time.time;
			// A pending delay is folded into this command's wait and then cleared, so it applies
			// to one SetData only.
			m_fExcuteTime = data.fExcuteTime + m_fDelay;
			m_fDelay = 0.0f;
		}
		
		/// <summary>
		/// 处理命令
		/// </summary>
		/// <returns>命令是否仍在等待执行</returns>
		public virtual bool Run()
		{
		    // E.g. started at 10.0 with execute time 0.5, Run returns true until 10.5.
		    return !(m_fStartTime + m_fExcuteTime <= Time.time);
		}
		
		/// <summary>
		/// 命令回收
		/// </summary>
		public virtual void Recovery()
		{
            m_Action = null;
        }
	}
}
