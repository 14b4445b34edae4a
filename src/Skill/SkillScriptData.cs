/*
 * Stores one skill script record and turns its rawData lines into parallel lists of command types
 * and command data. Each line of the form Name(a,b,c) becomes an ESkillExecuteFuncType parsed from
 * Name and a SkillCmdDataBase built from the comma-split arguments. Lines without both parentheses
 * are skipped. With bTimerOrder set, the two lists are sorted together by fExcuteTime; DataToText
 * writes them back in the same Name(args) form.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Skill
{
	public class SkillScriptData
	{
		public SkillScriptData()
		{
			
		}		
		
		public int		showID = 0;
		public string	annot = "";
		public string	rawData = "";
		public float	distance = 0.0f;
		public ESkillTargetType	targetType = ESkillTargetType.None;
		public int		isDirectRelease = 0;
		public int		isJumpRelease = 0;
		
		/// <summary>
		/// funcCodes and paramList are parallel, so index i of each describes the same command;
		/// both stay null until TextToData first runs.
		/// </summary>
		public List<ESkillExecuteFuncType>		funcCodes;		
		public string[]							preAnimationParamList;
		public List<SkillCmd.SkillCmdDataBase> paramList=null;


		public static void TextToData(SkillScriptData value, bool bTimerOrder = false)
		{
			
			// Parsing again reuses the existing lists after clearing them.
			if (value.funcCodes == null) {
				value.funcCodes = new List<ESkillExecuteFuncType>();
				value.paramList = new List<SkillCmd.SkillCmdDataBase>();
			}
			else
			{
				value.funcCodes.Clear();
				value.paramList.Clear();
			}
			
			string[] lines = Regex.Split(value.rawData, ("\r\n"));
			
			for (int i = 0; i < lines.Length; i++)
			{				
				int iParBegin = lines[i].IndexOf('(');
				int iParEnd = lines[i].IndexOf(')');
				if (iParBegin < 0 || iParEnd < 0)
				{
					continue;
				}
				string funcString = lines[i].Substring(0, iParBegin);
				// Takes the text between the first "(" and the first ")". Every comma splits, and
				// an empty argument list still yields one empty string.
				string paramString = lines[i].Substring(iParBegin+1, iParEnd-iParBegin-1);				
				
				List<string> texts = new List<string>();
				
				int iBegin = 0;
				int iComma;
				while(true)
				{
					iComma = paramString.IndexOf(',', iBegin );
					if (iComma < 0)
					{
						break;
					}
					texts.Add( paramString.Substring(iBegin, iComma-iBegin) );
					iBegin = iComma+1;
				}
				texts.Add( paramString.Substring(iBegin, paramString.Length-iBegin) );
				
				// Enum.Parse throws when the name is not an ESkillExecuteFuncType member.
				ESkillExecuteFuncType func = (ESkillExecuteFuncType)System.Enum.Parse(typeof(ESkillExecuteFuncType), funcString);
				// When the argument count differs from ScriptParamCount, empty strings are
				// appended; surplus arguments are kept.
				if (!(texts.Count == SkillScript.ScriptParamCount[(int)func]))
				{
					for (int j = texts.Count - 1; j < SkillScript.ScriptParamCount[(int)func]; j++)
					{
						texts.Add("");
					}
				}
				value.funcCodes.Add(func);
				value.paramList.Add(SkillCmd.SkillCmdDataBase.GetCmdDataBase(func, texts.ToArray()));

				if (func == ESkillExecuteFuncType.PreAnimation)
				{
					// Only the arguments of the last PreAnimation line are kept.
					value.preAnimationParamList = texts.ToArray();
				}
			}
			
			
			
			if (bTimerOrder)
			{
				QuickSort(value, 0,value.funcCodes.Count-1);
			}
		}
		
		/// <summary>
		/// Uses the same partition scheme as the controller's QuickSort, keyed on fExcuteTime;
		/// commands with equal times may change order.
		/// </summary>
		public static void QuickSort(SkillScriptData value, int left, int right)
		{
			if( left < right )
			{			
				float fComparer = value.paramList[(left+right)/2].fExcuteTime;
				int i = left-1;
				int j = right+1;
				
				while(true)
				{
					while(value.paramList[++i].fExcuteTime < fComparer && i < right){};
					while(value.paramList[--j].fExcuteTime > fComparer && j > 0 ){};
					
					if( i >= j )
						break;
					
					ESkillExecuteFuncType funcCode = value.funcCodes[i];
					SkillCmd.SkillCmdDataBase cmdData = value.paramList[i];
					
					value.funcCodes[i] = value.funcCodes[j];
					value.paramList[i] = value.paramList[j];
					
					value.funcCodes[j] = funcCode;
					value.paramList[j] = cmdData;
				}
				
				QuickSort(value, left, i-1);
				QuickSort(value, j+1, right);
			}
		}
		
		
		
		/// <summary>
		/// Arguments are taken from textParams, so the output reflects the current command data
		/// rather than rawData.
		/// </summary>
		public static string DataToText(SkillScriptData value)
		{
			string text = "";
			
			for (int i = 0; i < value.funcCodes.Count; i++)
			{
				text += System.Enum.GetName(typeof(ESkillExecuteFuncType), value.funcCodes[i]) + "(";
				for (int j=0; j<value.paramList[i].textParams.Length; j++)
				{
					if (j != 0)
					{
						text += ",";
					}
					text += value.paramList[i].textParams[j];
				}
				text += ")\r\n";
			}
			
			return text;
		}
	}
}
