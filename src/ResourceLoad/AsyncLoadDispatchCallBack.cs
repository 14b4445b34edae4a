using UnityEngine;

namespace ResourceLoad
{
	/// <summary>
	///	异步加载bundle Item CallBack 基类
	/// </summary>
	public abstract class AsyncLoadDispatchCallBack 
	{
		/// <summary>
		/// 回收接口
		/// </summary>
		public virtual void Recover()
		{

		}
	}
}
