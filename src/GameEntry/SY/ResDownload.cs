/*
 * Runs a batch of URL downloads through DownloadDispatch and reports on the batch as a whole.
 * Callers chain AddDownloadURL and the On* setters, then call Start. Start attaches each pooled
 * DownloadItmeData to its resource so the shared dispatch callbacks can find it. Progress is
 * summed across items, and each success or error moves m_iIndex forward. When m_iIndex reaches the
 * item count, Completed reports the first recorded error or else success. Clear returns the items
 * to the pool for the next batch.
 */
using System.Collections.Generic;

using Download;
using Memory;

using GameEntry.SY;

namespace GameEntry.SY
{
    /// <summary>
    /// fPrecent keeps the last progress reported for this URL, and downloaded becomes true once the
    /// URL has succeeded or failed.
    /// </summary>
    public class DownloadItmeData
    {
        public float fPrecent;
        public string url = string.Empty;
        public object param;
        public bool downloaded;
    }

    public class ResDownload : CoreSingleton<ResDownload>
    {
        protected int m_iIndex;
        protected List<DownloadItmeData> m_ltDownloadList = new List<DownloadItmeData>();
        protected ResDownloadBatchSuccess m_sucFunc;
        protected ResDownloadBatchProgress m_proFunc;
        protected ResDownloadBatchError m_errFunc;
        protected ResDownloadSingleSuccess m_singleSuccFunc;
        protected string m_strErrorInfo = string.Empty;

        protected OnDownloadDispatchSuccess m_OnDownloadDispatchSucessFunc;
        protected OnDownloadDispatchError m_OnDownloadDispatchErrorFunc;
        protected OnDownloadDispatchProgress m_OnDownloadDispatchProgressFunc;

        protected float m_fTotalPerent;

        protected SimpleObjectPoll<DownloadItmeData> m_pool = new SimpleObjectPoll<DownloadItmeData>();

        /// <summary>
        /// The three dispatch delegates are built once and shared by every item. Each call tells
        /// items apart by the attach object that Start registers with it.
        /// </summary>
        public ResDownload()
        {
            m_OnDownloadDispatchSucessFunc = new OnDownloadDispatchSuccess(DownloadCompleted);
            m_OnDownloadDispatchErrorFunc = new OnDownloadDispatchError(DownloadError);
            m_OnDownloadDispatchProgressFunc = new OnDownloadDispatchProgress(OnDownloadDispatchProgress);
        }
        public int Count
        {
            get
            {
                return m_ltDownloadList.Count;
            }
        }
        public int Downloaded
        {
            get
            {
                return m_iIndex;
            }
        }
        public float TotalPerent
        {
            get
            {
                return m_fTotalPerent;
            }
        }
        /// <summary>
        /// Empty URLs are ignored. Items come from m_pool and go back to it in Clear.
        /// </summary>
        public ResDownload AddDownloadURL( string url, object param )
        {
            if ( string.IsNullOrEmpty( url ) )
            {
                return this;
            }

            DownloadItmeData item = m_pool.GetNode();
            item.url = url;
            item.param = param;

            m_ltDownloadList.Add( item );
            return this;
        }

        public ResDownload OnError( ResDownloadBatchError func )
        {
            m_errFunc = func;
            return this;
        }
        public ResDownload OnSuccess( ResDownloadBatchSuccess func )
        {
            m_sucFunc = func;
            return this;
        }
        public ResDownload OnProgress( ResDownloadBatchProgress func )
        {
            m_proFunc = func;
            return this;
        }
        public ResDownload OnSingleSucc( ResDownloadSingleSuccess func )
        {
            m_singleSuccFunc = func;
            return this;
        }
        /// <summary>
        /// Only items that have neither succeeded nor failed are stopped.
        /// </summary>
        public ResDownload Stop()
        {
            for ( int i = 0; i < m_ltDownloadList.Count; ++i )
            {
                if ( !m_ltDownloadList[i].downloaded )
                {
                    DownloadDispatch.Instance.GetResource( m_ltDownloadList[i].url ).Stop();
                }
            }
            return this;
        }
        /// <summary>
        /// Each item's fields are reset before it goes back to the pool, so a reused node starts
        /// blank.
        /// </summary>
        public ResDownload Clear()
        {
            m_strErrorInfo = string.Empty;
            m_sucFunc = null ;
            m_proFunc = null ;
            m_errFunc = null ;
            m_iIndex = 0;

            for ( int i = 0; i < m_ltDownloadList.Count; ++i )
            {
                m_ltDownloadList[i].fPrecent = 0f;
                m_ltDownloadList[i].param = null;
                m_ltDownloadList[i].downloaded = false;
                m_ltDownloadList[i].url = string.Empty;

                m_pool.RecoverNode( m_ltDownloadList[i] );
            }

            m_ltDownloadList.Clear();
            return this;
        }

        /// <summary>
        /// After Destory or Release the list and pool are null, so Count, AddDownloadURL, Start and
        /// Clear would throw NullReferenceException.
        /// </summary>
        public ResDownload Destory()
        {
            m_ltDownloadList = null;
            m_pool = null;
            return this;
        }

        /// <summary>
        /// Every item gets its callbacks and priority in the first loop before any download is
        /// started in the second. Each item is passed as the attach object.
        /// </summary>
        public ResDownload Start( int iPriority )
        {
            m_fTotalPerent = 0f;
            m_iIndex = 0;
            for ( int i = 0; i < m_ltDownloadList.Count; ++i )
            {
                DownloadDispatch.Instance.GetResource( m_ltDownloadList[i].url ).OnSuccess( m_OnDownloadDispatchSucessFunc, m_ltDownloadList[i] ).OnProgress( m_OnDownloadDispatchProgressFunc, m_ltDownloadList[i] ).OnError( m_OnDownloadDispatchErrorFunc, m_ltDownloadList[i] ).priority = iPriority;
            }

            for ( int i = 0; i < m_ltDownloadList.Count; ++i )
            {
                DownloadDispatch.Instance.GetResource( m_ltDownloadList[i].url ).Start( false, AsyncFilePathDispatch.DOWNLOAD_TIMER_OUT );
            }
            return this;
        }
        /// <summary>
        /// An error is reported only when an error callback is set. Without one, a batch with
        /// errors still calls m_sucFunc if that is set.
        /// </summary>
        protected void Completed( object param )
        {
            if ( null != m_errFunc && !string.IsNullOrEmpty( m_strErrorInfo ) )
            {
                m_errFunc.Invoke( param, m_strErrorInfo );
            }
            else if ( null != m_sucFunc )
            {
                m_sucFunc.Invoke( param );
            }
        }
        protected void OnDownloadDispatchProgress( float fPrecent, object attachObject )
        {
            DownloadItmeData item = attachObject as DownloadItmeData;
            // Only the change since this item's last report is added. Example with 2 items: A at
            // 0.5 gives a total of 0.5 and passes on 0.25; A at 1.0 adds 0.5 for a total of 1.0
            // (0.5); B at 0.4 gives 1.4 (0.7).
            m_fTotalPerent += fPrecent - item.fPrecent;
            item.fPrecent = fPrecent;
            if ( null != m_proFunc && m_ltDownloadList.Count > 0 )
            {
                m_proFunc.Invoke( item.param, m_fTotalPerent / m_ltDownloadList.Count );
            }
        }
        /// <summary>
        /// Successes and errors both advance m_iIndex. The batch completes on whichever item brings
        /// it to Count, and Completed receives that item's param.
        /// </summary>
        protected void DownloadCompleted( string strFileName, MemoryBuffer buffer, object attachObject )
        {
            DownloadItmeData item = attachObject as DownloadItmeData;
            LogSystem.Instance.Assert( null != item, "DownloadPatch Error" );
            item.downloaded = true;
            ++m_iIndex;

            if ( null != m_singleSuccFunc )
            {
                m_singleSuccFunc.Invoke( item.param, item.url );
            }

            if ( m_iIndex == m_ltDownloadList.Count )
            {
                Completed( item.param );
            }
        }
        /// <summary>
        /// Only the first error message is kept. The failed item still counts toward completion, so
        /// Completed runs once every item has ended and then reports that error.
        /// </summary>
        protected void DownloadError( string strFileName, object attachObject, string strErrorInfo )
        {
            DownloadItmeData item = attachObject as DownloadItmeData;
            LogSystem.Instance.Assert( null != item, "DownloadPatch Error" );
            item.downloaded = true;

            if ( string.IsNullOrEmpty( m_strErrorInfo ) )
            {
                m_strErrorInfo = strErrorInfo;
            }
            ++m_iIndex;
            if ( m_iIndex == m_ltDownloadList.Count )
            {
                Completed( item.param );
            }
        }

        public void Release()
        {
            if ( null != m_ltDownloadList )
            {
                m_ltDownloadList.Clear();
                m_ltDownloadList = null;
            }
            m_strErrorInfo = null;
            m_sucFunc = null;
            m_proFunc = null;
            m_errFunc = null;
            m_pool = null;
        }
    }
}
