/*
 * Profiler page that, while started, runs on a timer with interval 0.5. Each pass sums the runtime
 * memory of all loaded textures, meshes, animation clips and audio clips and keeps one shared
 * ranked list of the largest of them. It shows these next to the engine's allocated, Mono used,
 * Mono heap and reserved totals in MiB. The ranked list is a pool of reusable slots whose first
 * m_iSaveMaxNode entries are cleared each pass and filled by CalculateSizeSort.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;
using System.Text;

namespace DebugUI
{
	/// <summary>
	/// One ranked slot; its builders and size are overwritten in place each pass instead of being
	/// replaced.
	/// </summary>
	public class MemorySortData
	{
		public StringBuilder name = new StringBuilder();
		public long size = -1;
		public StringBuilder type = new StringBuilder();
	}

	public class MemoryProfiler : ProfilerBase
	{
		protected CustomTimer m_Timer;
		protected Text m_Text_Memory;
		protected InputField m_InputField_MaxCount;
		protected const string m_strModel = "Total:{0}M\r\nUser:{1}M\r\nHeap:{2}M\r\nReserved:{3}M\r\nTexture:{4}M\r\nMono:{5}M\r\nMesh:{6}M\r\nAnimation:{7}M\r\nAudio:{8}M";
		protected long m_lTextureCount = 0;
		protected long m_lMonoCount = 0;
		protected long m_lMeshCount = 0;
		protected long m_lAnimationCount = 0;
		protected long m_lAudioCount = 0;
		protected GameObject m_RootNode;
		protected StringBuilder m_StringBuffer = new StringBuilder();
		protected int m_iSaveMaxNode = 10;//保留大文件节点
		/// <summary>
		/// Holds at least m_iSaveMaxNode slots; only the first m_iSaveMaxNode are read.
		/// </summary>
		protected List<MemorySortData> m_ltSort = new List<MemorySortData>();

		public MemoryProfiler(ScrollRect scroll) : base(scroll)
		{
			m_RootNode = m_Scroll_Content.content.gameObject.transform.Find("Memory").gameObject;
			m_InputField_MaxCount = m_RootNode.transform.Find("InputField_MaxCount").gameObject.GetComponent<InputField>();
			m_Text_Memory = m_RootNode.transform.Find("Memory_Text").gameObject.GetComponent<Text>();

			m_InputField_MaxCount.text = m_iSaveMaxNode.ToString();

			for(int i = 0; i< m_iSaveMaxNode; ++i)
			{
				m_ltSort.Add(new MemorySortData());
			}
		}

		public override void Start()
		{
			base.Start();
			m_RootNode.SetActive(true);
			m_Timer = CustomTimerController.Instance.AddListener(OnUpdate, null, 0.5f);
			m_InputField_MaxCount.onEndEdit.AddListener(OnMaxCountChanged);
		}

		public override void Stop()
		{
			base.Stop();
			m_RootNode.SetActive(false);
			CustomTimerController.Instance.RemoveListener(m_Timer);
			m_Timer = null;
			m_Text_Memory.text = string.Empty;
			m_InputField_MaxCount.onEndEdit.RemoveListener(OnMaxCountChanged);
		}

		protected void OnMaxCountChanged(string value )
		{
			// int.Parse throws on empty or non-numeric text, leaving the old count.
			m_iSaveMaxNode = int.Parse(value);
			// The list only grows: lowering the count keeps the extra slots unread, and raising it
			// back reuses them.
			if( m_ltSort.Count < m_iSaveMaxNode)
			{
				for(int i = m_ltSort.Count; i < m_iSaveMaxNode; ++i)
				{
					m_ltSort.Add(new MemorySortData());
				}
			}
		}

		/// <summary>
		/// Writes the asset into the first slot whose size is smaller and shifts the later slots
		/// down by one, dropping the last. For example, slots 100 and 50 given a 200 become 200
		/// and 100.
		/// </summary>
		protected void CalculateSizeSort(ref long size, string name, string type)
		{
			for (int i = 0; i < m_iSaveMaxNode; ++i)
			{
				// The comparison is strict, so an asset equal in size to a slot goes below it, and
				// one no larger than the last slot is not ranked; after OnUpdate zeroes the slots,
				// zero-size assets never enter.
				if (m_ltSort[i].size < size)
				{
					// The dropped last slot object is reused for the new entry, so the list length
					// stays the same.
					MemorySortData last = m_ltSort[m_iSaveMaxNode - 1];
					m_ltSort.RemoveAt(m_iSaveMaxNode - 1);
					m_ltSort.Insert(i, last);
					m_ltSort[i].size = size;

					m_ltSort[i].name.Length = 0;
					m_ltSort[i].name.Append(name);

					m_ltSort[i].type.Length = 0;
					m_ltSort[i].type.Append(type);
					return;
				}
			}
		}

		protected void OnUpdate(CustomTimer timer, object param)
		{
			// Slots are reset to size 0 rather than -1, so an unfilled slot shows 0 bytes with
			// blank type and name.
			for(int i =0; i< m_iSaveMaxNode; ++i)
			{
				m_ltSort[i].name.Length = 0;
				m_ltSort[i].size = 0;
				m_ltSort[i].type.Length = 0;
			}

			m_lTextureCount = 0;
			m_lMonoCount = 0;
			m_lMeshCount = 0;
			m_lAnimationCount = 0;
			m_lAudioCount = 0;


			// All four loops feed the same ranked list, so the top entries mix textures, meshes
			// and clips.
			Object[] texs = Resources.FindObjectsOfTypeAll(typeof(Texture));
			for (int i = 0; i < texs.Length; ++i )
			{
				long size = Profiler.GetRuntimeMemorySizeLong(texs[i]);
				CalculateSizeSort(ref size, texs[i].name,"Texture" );
				m_lTextureCount += size;
			}
			
			Object[] meshs = Resources.FindObjectsOfTypeAll(typeof(Mesh));
			for (int i = 0; i < meshs.Length; ++i )
			{
				long size = Profiler.GetRuntimeMemorySizeLong(meshs[i]);
				CalculateSizeSort(ref size, meshs[i].name, "Mesh");
				m_lMeshCount += size;
			}
			
			Object[] animations = Resources.FindObjectsOfTypeAll(typeof(AnimationClip));
			for (int i = 0; i < animations.Length; ++i )
			{
				long size = Profiler.GetRuntimeMemorySizeLong(animations[i]);
				CalculateSizeSort(ref size, animations[i].name, "AnimationClip");
				m_lAnimationCount += size;
			}
			
			Object[] audios = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
			for (int i = 0; i < audios.Length; ++i )
			{
				long size = Profiler.GetRuntimeMemorySizeLong(audios[i]);
				CalculateSizeSort(ref size, audios[i].name, "AudioClip");
				m_lAudioCount += size;
			}


			// Shifting right by 20 divides by 2^20. For example, 4,194,304 bytes becomes 4, which
			// is the MiB figure.
			m_lTextureCount = m_lTextureCount >> 20;
			m_lMonoCount = m_lMonoCount >> 20;
			m_lMeshCount = m_lMeshCount >> 20;
			m_lAnimationCount = m_lAnimationCount >> 20;
			m_lAudioCount = m_lAudioCount >> 20;

			m_StringBuffer.Length = 0;
			// The shifts floor the byte counts, so 1,572,864 bytes shows as 1.
			m_StringBuffer.AppendFormat(m_strModel,
			Profiler.GetTotalAllocatedMemoryLong() >> 20,
			Profiler.GetMonoUsedSizeLong() >> 20,
			Profiler.GetMonoHeapSizeLong() >> 20,
			Profiler.GetTotalReservedMemoryLong() >> 20,
			m_lTextureCount.ToString(),
			m_lMonoCount.ToString(),
			m_lMeshCount.ToString(),
			m_lAnimationCount.ToString(),
			m_lAudioCount.ToString()
			);

			for (int i = 0; i < m_iSaveMaxNode; ++i)
			{
				m_StringBuffer.AppendFormat("\r\n{0} :{1}\t{2}\t{3}Byte ",i.ToString(),m_ltSort[i].type.ToString(), m_ltSort[i].name.ToString(), m_ltSort[i].size.ToString());
			}

			m_Text_Memory.text = m_StringBuffer.ToString();

			// Content height is the text plus the count field plus 30 so the scroll view fits the
			// list.
			m_Scroll_Content.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Text_Memory.preferredHeight + m_InputField_MaxCount.preferredHeight + 30);
		}
	}
}
