/*
 * Defines state names for model objects and the per-model load data. Static delegate slots hand
 * loading, destroying, replacing and cancelling a request for a ModelObject to code that assigns
 * them.
 */
using UnityEngine;

namespace Logic.Mono
{
    public class ModelObjectState
    {

        /// <summary>
        /// State values are plain strings, so they are compared by string equality.
        /// </summary>
        public static string None = "None";
        public static string Destory = "Destory";
        public static string Running = "Running";
    };
    public class ModelData
    {
        /// <summary>
        /// Static hooks shared by every ModelData; each stays null until some code assigns it.
        /// </summary>
        public delegate GameObject LoadModelCallBack(string strPath, ModelObject mo);
        public static LoadModelCallBack LoadModelRes;
        public delegate void DestoryModleFunc(ModelObject obj);
        public static DestoryModleFunc DestoryModelRes;
        public delegate void ReplaceModleFunc(ModelObject obj);
        public static ReplaceModleFunc ReplaceModleRes;
        public delegate void CancleRequestFunc(ModelObject obj);
        public static CancleRequestFunc CancleRequestRes;

        protected internal bool m_bCanPool = false;
        protected internal bool m_bCreateImmd = true;
        protected internal bool m_bIsLoaded = false; 

        protected internal Vector3 m_ResScale = Vector3.zero;

        protected internal string m_RequestResPath = string.Empty;

        protected internal string m_ResPath = string.Empty;

        protected internal string m_ReplacePath = string.Empty;
        protected internal bool m_bIsReplace = false;
        protected internal string m_strObjectName = string.Empty;
        protected internal int m_Layer = -1;

        public string RequestResPath { get { return m_RequestResPath; } }

        public string ResPath { get { return m_ResPath; } }

        public string ReplacePath { get { return m_ReplacePath; } }
        public bool IsLoaded { get { return m_bIsLoaded; } }
        public bool bCanPool {
            get { return m_bCanPool; }
            set { m_bCanPool = value; } 
        }
        public  bool bCreateImmd
        {
            get { return m_bCreateImmd; }
            set { m_bCreateImmd = value; }
        }
        /// <summary>
        /// Clears the instance for reuse and sets m_Layer back to -1. bCreateImmd ends up false
        /// here, while a newly constructed instance starts with it true.
        /// </summary>
        public void Reset()
        {
            m_Layer = -1;
            m_bCanPool = false;
            m_bCreateImmd = false;
            m_bIsLoaded = false;
            m_ResPath = string.Empty;
            m_RequestResPath = string.Empty;
            m_ReplacePath = string.Empty;
            m_bIsReplace = false;
            m_strObjectName = string.Empty;
            m_ResScale = Vector3.zero;
        }
    }
}
