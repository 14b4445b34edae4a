using Logic.Mono;

namespace Part
{
    /// <summary>
    /// Hands out pooled part objects and takes them back released and reset.
    /// </summary>
    public class ExchangePartController
    {
        private static ExchangePartController s_Instance = null;
        public static ExchangePartController Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new ExchangePartController();
                return s_Instance;
            }
        }

        protected ExchangePartObjectPool m_Pool = new ExchangePartObjectPool();

        /// <summary>
        /// The part is not initialised yet; callBack runs when its model has loaded.
        /// </summary>
        public ExchangePartObject GetPart(LoadPartCallBack callBack, bool bCanPool)
        {
            ExchangePartObject part = m_Pool.GetPartNode(bCanPool);
            part.loadPartCallBack = callBack;
            return part;
        }

        public void ReleasePart(ExchangePartObject part)
        {
            if (part == null)
                return;
            if (part.State == ModelObjectState.Running)
                part.Release();
            if (part.State == ModelObjectState.Destory)
                part.Destory();
            m_Pool.RecoverNode(part);
        }

        public void ClearPool()
        {
            m_Pool.ClearPool();
        }
    }
}
