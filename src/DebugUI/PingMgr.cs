/*
 * Keeps the last ping value: after Init subscribes, each RecvPing message is converted with
 * Convert.ToInt32 and stored in Ping.
 */
using UnityEngine;

namespace DebugUI
{
	public class PingMgr : CoreSingleton<PingMgr>
	{
		protected int m_iPing;
		public int Ping
		{
			get
			{
				return m_iPing;
			}
			set
			{
				m_iPing = value;
			}
		}

		public void Init()
		{
			LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.RecvPing, OnRecvPing);
		}

		protected void OnRecvPing(object value, object attachParam)
		{
			Ping = System.Convert.ToInt32(value);
		}
	}

}
