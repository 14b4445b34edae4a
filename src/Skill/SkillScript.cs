/*
 * Holds skill script records keyed by show ID, parses them from a text table and writes them back
 * in the same layout. Records are separated by "###" followed by CRLF. Each record's first line
 * holds tab-separated header fields: ID, annot, distance, target type and, at index 9,
 * isDirectRelease. Its remaining lines are kept unparsed in rawData for
 * SkillScriptData.TextToData. Creating the singleton also fills the per-command parameter counts
 * that TextToData reads.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;


namespace Skill
{
	public class SkillScript
	{
		private static SkillScript s_instance;
		public static SkillScript Instance
		{
			get 
			{
				if(s_instance == null)
				{
					s_instance = new SkillScript();

					// Command types not set below keep a count of 0.
					s_ScriptParamCount = new int[ (int)ESkillExecuteFuncType.Count ];
					s_ScriptParamCount[(int)ESkillExecuteFuncType.PlayAnimation] = 4;			// objectID_actionName

					s_ScriptParamCount[(int)ESkillExecuteFuncType.PlayEffect] = 6;				// objectID_helpPointPath_url_playTime
					s_ScriptParamCount[(int)ESkillExecuteFuncType.PlayS2CEffect] = 4;				// time_url_duringtime(0原位RotateType)_postion


					s_ScriptParamCount[(int)ESkillExecuteFuncType.PlaySound] = 4;				// objectID_soundPath_url_playTime


					s_ScriptParamCount[(int)ESkillExecuteFuncType.PreAnimation] = 1;
				}
				return s_instance;
				
			}
		}
		
		static int[] s_ScriptParamCount;

		/// <summary>
		/// Reading Instance is what creates this table, so the getter touches Instance first.
		/// </summary>
		public static int[] ScriptParamCount
		{
			get
			{
				if (s_ScriptParamCount == null)
				{
					SkillScript temp = Instance;
				}
				return s_ScriptParamCount;
			}
		}

		Dictionary<int, SkillScriptData> m_ScriptDataDic;
		
		private  SkillScript() 
		{			
			m_ScriptDataDic = new Dictionary<int, SkillScriptData>();
		}
		
		public SkillScriptData GetScriptData( int iScriptID )
		{
			SkillScriptData info;
			m_ScriptDataDic.TryGetValue(iScriptID, out info);
			return info;
		}
		public void LoadData(string infoText)
		{
			LoadScriptData(infoText);
		}

		/// <summary>
		/// Clears and fills the dictionary passed in, or fills the singleton's own dictionary when
		/// none is given. The singleton's dictionary is not cleared, so loading again overwrites
		/// matching IDs and keeps the others.
		/// </summary>
		public Dictionary<int, SkillScriptData> LoadScriptData(string infoText,Dictionary<int, SkillScriptData> ScriptDataDic = null)
		{
			if(ScriptDataDic == null)
			{
				ScriptDataDic = m_ScriptDataDic;
			}
			else
			{
				ScriptDataDic.Clear();
			}
			if (string.IsNullOrEmpty(infoText))
			{
				return ScriptDataDic;
			}
			
			// Line breaks must be CRLF; text with LF-only breaks stays one record made of one
			// line.
			string[] texts = Regex.Split(infoText, ("###\r\n"));
			
			for (int i=0; i<texts.Length; i++)
			{
				string[] lines = Regex.Split(texts[i], ("\r\n"));
				string[] wordsFirst = lines[0].Split('\t');
				
				// Blocks whose first line has fewer than two tab fields are skipped, such as the
				// empty text after the final separator.
				if (wordsFirst.Length < 2)
				{
					continue;
				}
				
				// A later record with the same ID replaces an earlier one.
				int iScriptID = System.Convert.ToInt32(wordsFirst[0]);
				
				// script
				ScriptDataDic[iScriptID] = new SkillScriptData();
				ScriptDataDic[iScriptID].showID = iScriptID;
				ScriptDataDic[iScriptID].annot = wordsFirst[1];
				if (wordsFirst.Length > 2)
				{
					// Distance is parsed with the invariant culture, which matches how
					// GetScriptText writes it.
					ScriptDataDic[iScriptID].distance = System.Convert.ToSingle(wordsFirst[2], System.Globalization.CultureInfo.InvariantCulture);
				}
				if (wordsFirst.Length > 3)
				{
					ScriptDataDic[iScriptID].targetType = (ESkillTargetType)System.Enum.Parse(typeof(ESkillTargetType), wordsFirst[3]);
				}
				if (wordsFirst.Length > 9)
				{
					ScriptDataDic[iScriptID].isDirectRelease = System.Convert.ToInt32(wordsFirst[9]);
				}

				List<string> list = lines.ToList();
				list.RemoveAt(0);
				ScriptDataDic[iScriptID].rawData = string.Join("\r\n", list.ToArray());
			}

			return ScriptDataDic;
		}

		
		/// <summary>
		/// Writes the dictionary back in LoadScriptData's format: the first four header fields,
		/// plus isDirectRelease at index 9 when it is set.
		/// </summary>
		public string GetScriptText(Dictionary<int, SkillScriptData> data )
		{
			string tempRawTxt = "";
			
			foreach(KeyValuePair<int,SkillScriptData> ele in data)
			{
				string rawData = ele.Value.rawData;
				// Trailing CRLF pairs are trimmed so the single CRLF appended below does not pile
				// up on each load and save.
				int i = rawData.Length-1;
				while (i >= 0)
				{
					if (rawData[i] == '\n' && rawData[i - 1] == '\r')
					{
						i -= 2;
					}
					else
					{
						break;
					}
				}
				rawData = rawData.Substring(0, i + 1);

				tempRawTxt +=   ele.Key.ToString()+"\t"+ ele.Value.annot +"\t" ;
				tempRawTxt += ( ele.Value.distance ).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\t" + ( ele.Value.targetType ).ToString();
				if (ele.Value.isDirectRelease != 0)
				{
					// Six tabs place isDirectRelease at field index 9 and leave fields 4 to 8
					// empty.
					tempRawTxt += "\t\t\t\t\t\t" + ele.Value.isDirectRelease.ToString();
				}
				tempRawTxt += "\r\n";
				tempRawTxt += rawData + "\r\n";
				tempRawTxt += "###" + "\r\n";
			}
			return tempRawTxt;
		}
	}
}
