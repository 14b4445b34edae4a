/*
 * Static helpers for loading file bytes, UI asset bundles, sprites and text. GetBufferFormFile
 * reads a whole file from FileSystem into an allocator buffer. TryGetAssetsBundleFullPath resolves
 * a bundle name against FileSystem first and the download version list second. LoadABToUI and
 * UnLoadABToUI share m_AbToUI and m_AbUse to count references per bundle, loading on the first
 * request and unloading after the last release. The other methods wrap Unity's Resources,
 * Texture2D and Sprite calls, and SetSprite forwards to FaceBookHeadImageTools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ResourceLoad;
using SevenZip.Compression.LZMA;
using Memory;
using UnityEngine;
using UI.MUI;
using UI;
using UI.UIRes;

namespace GameEntry.Base
{
	//-------【Code Summary】-------------------------------------------------------		
	// 2018-11-17 杂项功能集合	
	//-------------------------------------------------------------------------------
	public class GameEntryUtils
	{
		public GameEntryUtils()
		{
		}
		
		/// <summary>
		/// Returns null if the file cannot be opened. rawMemorySize chooses GetFixedBuffer over
		/// GetBuffer. The content is read with one Read call of fileContent.size bytes, and the
		/// stream is closed through FileSystem rather than directly.
		/// </summary>
		public static MemoryBuffer GetBufferFormFile(string name, bool rawMemorySize = false)
        {
            FileStream stream = null;

            if (!FileSystem.Instance.OpenFileStreamRead(name, out stream, false))
            {
                return null;
            }
            MemoryBuffer fileContent = null;
            if (!rawMemorySize)
            {
                fileContent = MemoryAllocator.Instance.GetBuffer((uint)stream.Length);
            }
            else
            {
                fileContent = MemoryAllocator.Instance.GetFixedBuffer((uint)stream.Length);
            }
            stream.Read(fileContent.bytes, 0, (int)fileContent.size);
            FileSystem.Instance.CloseOpeningFile(name, stream);
            return fileContent;
        }

        /// <summary>
        /// Returns an empty string only when a version entry exists but is not flagged
        /// DowmLoadFile. With no entry, it falls back to AppPath plus the name and logs the
        /// attempt. Because fileName is passed by ref, any path built afterwards uses the name
        /// GetFileVersion leaves in it.
        /// </summary>
        public static string TryGetAssetsBundleFullPath(string fileName)
        {
            string fullPath = string.Empty;
            //优先检测在VFS中查找路径
            if (FileSystem.Instance.Exists(fileName))
            {
                fullPath = FileSystem.Instance.GetFullPath(fileName, false);
            }
            else
            {
                //当前文件中找不到时，从Version中寻找该文件是否存在
                Download.DownloadResVersion.stFileVersion _fileVersion = Download.DownloadResVersion.Instance.GetFileVersion(ref fileName);
                if (_fileVersion == null)
                {
                    fullPath = SystemSetting.AppPath + fileName;
                    LogSystem.Instance.Log("Try Get File: " + fullPath);
                }
                else if (_fileVersion.eFileFlag == Download.DownloadResVersion.EFileFlag.DowmLoadFile)
                {
                    fullPath = SystemSetting.AppPath + fileName;
                }
                else
                {
                    LogSystem.Instance.LogError("File: " + fileName + "  Not Download LoadUi Fail");
                }
            }
            return fullPath;
        }

        /// <summary>
        /// Maps the name given to LoadABToUI to its resolved path. m_AbUse holds the matching
        /// request count under the same key. Both are created together on the first successful
        /// resolve.
        /// </summary>
        public static Dictionary<string, string> m_AbToUI = null;

        public static Dictionary<string, int> m_AbUse;

        /// <summary>
        /// The lower-cased name is used only to resolve the path, and the original name is the key.
        /// Example: the first LoadABToUI("Main") records "Main" with count 1 and loads the bundle,
        /// and a second call only raises the count to 2. The name is recorded before loading, so it
        /// stays counted even when the load returns null.
        /// </summary>
        public static void LoadABToUI(string strFileName)
        {
            string filename = strFileName;
            filename = TryGetAssetsBundleFullPath(strFileName.ToLower());
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }
            if (m_AbToUI == null)
            {
                m_AbToUI = new Dictionary<string, string>();
                m_AbUse = new Dictionary<string, int>();
            }


           
            if (!m_AbToUI.ContainsKey(strFileName))
            {
                m_AbToUI.Add(strFileName, filename);
                m_AbUse.Add(strFileName, 1);
            }
            else
            {
                m_AbUse[strFileName]++;
                return;
            }


            //加载AB资源
            object result = AsyncLoadInterface.Instance.SyncLoadResource(string.Empty, filename, string.Empty, typeof(object[]));
            if (result == null)
            {
                LogSystem.Instance.LogError("File: " + filename + " SyncLoadResource Fail");
                return;
            }
            UnityEngine.Object[] resBuffer = result as UnityEngine.Object[];

            GIU.resMgr.AddResBundle(strFileName, resBuffer, true);
        }

        /// <summary>
        /// Each call lowers the count. At zero, it clears the UI bundle, unloads the resource by
        /// its resolved path and forgets the name. Example: after two loads of "Main", the first
        /// unload leaves 1 and the second unloads. Unknown names are ignored.
        /// </summary>
        public static void UnLoadABToUI(string strFileName)
        {
            if (m_AbToUI == null)
            {
                return;
            }

            string filename = string.Empty;
            if (m_AbToUI.TryGetValue(strFileName, out filename))
            {
                m_AbUse[strFileName]--;
                if (m_AbUse[strFileName] <= 0)
                {
                    UIResBundle bundle = GIU.resMgr.GetBundleByUrl(strFileName);
                    if (bundle != null)
                    {
                        bundle.Clear();
                    }
                    AsyncLoadInterface.Instance.SyncUnloadResource(filename);
                    m_AbToUI.Remove(strFileName);
                    m_AbUse.Remove(strFileName);
                }
            }
        }

        /// <summary>
        /// 加载本地图片
        /// </summary>
        /// <param name="path">路径</param>
        public static Sprite LoadRes(string path)
        {
            // Returns null when no Sprite exists at that path under a Resources folder.
            return Resources.Load<Sprite>(path);
        }

        public static void SetSprite(string userId, MImage image)
        {
            FaceBookHeadImageTools.GetInstance().RequestHeadImage(userId,image);
        }

        /// <summary>
        /// 释毁图片
        /// </summary>
        /// <param name="sprite">图片对象</param>
        public static void UnLoadRes(Sprite sprite)
        {
            if (sprite != null)
                Resources.UnloadAsset(sprite);
        }

        /// <summary>
        /// 加载Text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string LoadResText(string text)
        {
            // Returns an empty string when no TextAsset exists at that path.
            TextAsset textAsset = Resources.Load<TextAsset>(text);
            if (textAsset != null)
            {
                return textAsset.text;
            }
            return string.Empty;
        }

        /// <summary>
        /// 将本地rgb字节加载成图片
        /// </summary>
        /// <param name="bytes">bytes</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <returns></returns>
        public static Sprite LoadSprite(byte[] bytes, int width, int height)
        {
            // The bytes must match the raw layout of the texture's default format at the given
            // size. The sprite spans the whole texture with a centred pivot.
            Texture2D texture = new Texture2D(width, height);
            texture.LoadRawTextureData(bytes);
            texture.Apply();
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            return sprite;
        }

        /// <summary>
        /// 释毁图片
        /// </summary>
        /// <param name="sprite">图片对象</param>
        public static void UnLoadSprite(Sprite sprite)
        {
            UnityEngine.Object.Destroy(sprite);
        }

    }
}
