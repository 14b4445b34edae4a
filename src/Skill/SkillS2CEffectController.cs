/*
 * Builds timed S2C effects from a skill script's PlayS2CEffect commands and advances them every
 * frame. AddSkillS2CEffect picks those commands out, orders them by start time, pairs the i-th
 * command with the i-th position, and stores the resulting effect in m_datas. Update, registered
 * by Init, ticks every stored effect and queues finished ones in m_removes. Queued effects are
 * recycled and removed at the start of the next Update, not during the loop. RemoveSkillS2CEffect
 * uses the same queue, so a removal also takes effect on the next Update.
 */
using System;
using System.Collections.Generic;

namespace Skill
{
	public class SkillS2CEffectController
	{
		private static SkillS2CEffectController s_Instance = null;

		public static SkillS2CEffectController Instance
		{
			get
			{
				if(s_Instance ==null)
					s_Instance = new SkillS2CEffectController();

				return s_Instance;
			}
		}
		
		/// <summary>
		/// When false, AddSkillS2CEffect builds effects only for the local player.
		/// </summary>
		public static bool s_ShowEffect = true;
		
		List<SkillS2CEffect> m_datas = new List<SkillS2CEffect>();

		/// <summary>
		/// Effects waiting to be recycled; filled by RemoveSkillS2CEffect and by Update and emptied
		/// at the start of Update, so m_datas is not changed while its update loop runs.
		/// </summary>
		List<SkillS2CEffect> m_removes = new List<SkillS2CEffect>();
		
		
		public void Init()
		{
			LogicBaseGlobal.RegisterUpdate(Update, "SkillS2CEffectController");
		}

		/// <summary>
		/// Hoare-style partition on the first text field parsed as a float, which is the start
		/// time. funcCodes and paramList are swapped together so their entries stay paired.
		/// Example: start times 0.5, 0.1, 0.3 sort to 0.1, 0.3, 0.5.
		/// </summary>
		void QuickSort(ref List<ESkillExecuteFuncType> funcCodes, ref List<string[]> paramList, int left, int right)
		{
			if(left < right)
			{
				// Convert.ToSingle uses the current culture, so the time text must use that
				// culture's decimal separator.
				float fComparer = Convert.ToSingle(paramList[(left+right)/2][0]);
				int i = left-1;
				int j = right+1;
				
				while(true)
				{
					while(Convert.ToSingle(paramList[++i][0]) < fComparer && i < right){};
					while(Convert.ToSingle(paramList[--j][0]) > fComparer && j > 0 ){};
					
					if( i >= j )
						break;
					
					// 交换.
					ESkillExecuteFuncType funcCode = funcCodes[i];
					string[] text = paramList[i];
					
					funcCodes[i] = funcCodes[j];
					paramList[i] = paramList[j];
					
					funcCodes[j] = funcCode;
					paramList[j] = text;
				}
				
				QuickSort(ref funcCodes, ref paramList, left, i-1);
				QuickSort(ref funcCodes, ref paramList, j+1, right);
			}
		}

		/// <summary>
		/// Returns only the parameter arrays of PlayS2CEffect commands, sorted by start time; the
		/// list is empty when the script has no parsed commands.
		/// </summary>
		private List<string[]> GetSortParamFromSkillScriptData(SkillScriptData scData)
		{
			List<ESkillExecuteFuncType> tempFuncQuickSortList = new List<ESkillExecuteFuncType>();
			List<string[]> tempParamQuickSortList = new List<string[]>();

			if (scData == null || scData.funcCodes==null || scData.paramList == null)
				return tempParamQuickSortList;

			ESkillExecuteFuncType[] funcCodes = scData.funcCodes.ToArray();
			int iCodesLength = scData.paramList.Count;
			
			for(int i=0; i<iCodesLength; i++)
			{
				if(funcCodes[i] == ESkillExecuteFuncType.PlayS2CEffect)
				{
					tempFuncQuickSortList.Add( funcCodes[i]);
					tempParamQuickSortList.Add(scData.paramList[i].textParams);
				}
			}
			
			QuickSort(ref tempFuncQuickSortList, ref tempParamQuickSortList,0, tempFuncQuickSortList.Count-1);

			return tempParamQuickSortList;
		}

		public SkillS2CEffect AddSkillS2CEffect(LogicObjectBase release,int showID,UnityEngine.Vector3[] posList,bool isLocalPlayer)
		{
			SkillScriptData tempScriptData = SkillScript.Instance.GetScriptData(showID);
			if (release == null ||tempScriptData == null || posList == null || posList.Length == 0)
			{
				return null;
			}
			// When s_ShowEffect is off, effects for other players are dropped and the local
			// player's effects still play.
			if (!s_ShowEffect && !isLocalPlayer)
				return null;
			// As in SkillAction.Begin, the script text is parsed on first use.
			if (tempScriptData.funcCodes == null)
				SkillScriptData.TextToData(tempScriptData, true);

			List<string[]> tempParamQuickSortList = GetSortParamFromSkillScriptData(tempScriptData);

			if (tempParamQuickSortList == null || tempParamQuickSortList.Count == 0)
			{
				return null;
			}
			
			SkillS2CEffect ret = SkillS2CEffect.getEffect();
			ret.m_startTime = UnityEngine.Time.time;

			SkillS2CEffectData data;
			// Positions beyond the number of PlayS2CEffect commands are ignored, and so are
			// commands beyond the number of positions. Example: three positions and two commands
			// yield two data entries.
			for(int i=0;i< posList.Length;i++)
			{
				if(i< tempParamQuickSortList.Count){

					data = SkillS2CEffectData.getData();
					// Field order is start time, effect path, during time and rotate type.
					data.m_startTime = Convert.ToSingle(tempParamQuickSortList[i][0]);
					data.m_effectPath = tempParamQuickSortList[i][1];
					data.m_duringTime = Convert.ToSingle(tempParamQuickSortList[i][2]);

					data.m_postion = posList[i];
					
					// Field 3 is the rotate type: 0 keeps no facing, 1 faces away from the
					// releaser, 2 faces toward it; other values leave the data's default facing.
					if(Convert.ToInt32(tempParamQuickSortList[i][3]) == 0)
					{
						data.m_forward = UnityEngine.Vector3.zero;
					}
					else if (Convert.ToInt32(tempParamQuickSortList[i][3]) == 1)
					{
						data.m_forward = (posList[i] - release.GetPosition()).normalized;//从自身方向攻击
					}
					else if (Convert.ToInt32(tempParamQuickSortList[i][3]) == 2)
					{
						data.m_forward = (release.GetPosition() - posList[i]).normalized;//朝向释放者攻击
					}

					ret.m_dataList.Add(data);
				}
			}		
			
			m_datas.Add(ret);

			return ret;
		}


		/// <summary>
		/// Deferred: the effect is recycled on the next Update, and a repeated request is ignored.
		/// </summary>
		public void RemoveSkillS2CEffect(SkillS2CEffect effect )
		{
			if (m_removes.Contains(effect))
				return;
			
			m_removes.Add(effect);
		}
		
		public void Update()
		{
			if (m_removes.Count>0)
			{
				for(int i= 0; i < m_removes.Count; i++)
				{
					SkillS2CEffect.recycleEffect(m_removes[i]);
					m_datas.Remove(m_removes[i]);
				}
				
				m_removes.Clear();
			}
			
			if( m_datas.Count>0)
			{
				for(int i=0; i < m_datas.Count; i++)
				{
					
					// A true result from update marks the effect as finished; it stays in m_datas
					// until the next Update recycles it.
					if(m_datas[i].update())
					{
						if(m_removes.Contains(m_datas[i]))
							return;
						
						m_removes.Add(m_datas[i]);
					}
				}
			}
		}
	}
}
