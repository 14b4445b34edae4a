/*
 * Static factory for head items. CreateHeadItem takes an instance of the requested type from a
 * shared pool constructed with 128, initialises it with the text and image templates and sets its
 * value; RecycleHeadItem returns it to the pool. TxtBase and ImgBase stay null until
 * HeadInfoManager.Init assigns them.
 */
using UI.DynDraw;
using Logic.Component;
using UI.MUI;
using UI.UICtrl.ObjPool;


namespace HeadInfo
{
    public class HeadItemBase
    {
        public static MImage ImgBase = null;
        public static MText TxtBase = null;

        protected static ObjTypePool<DynItemBase> s_itemPool = new ObjTypePool<DynItemBase>(128);

        public static DynItemBase CreateHeadItem<T>(string value) where T : DynItemBase, new()
        {
            DynItemBase item = s_itemPool.GetObj<T>();
            item.Init(TxtBase, ImgBase);
            item.SetValue(value);
            return item;
        }

        public static void RecycleHeadItem(DynItemBase headItem)
        {
            s_itemPool.RecycleObj(headItem);
        }

        public static void ClearPool()
        {
            s_itemPool.ClearPool();
        }

        public static void RevoerPool()
        {
            s_itemPool.RecoverPool();
        }
    }
}
