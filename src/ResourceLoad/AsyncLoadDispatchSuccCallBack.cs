/*
 * Pooled holder for one success callback and its attach object, which Recover clears for reuse.
 */
namespace ResourceLoad
{
    public class AsyncLoadDispatchSuccCallBack : AsyncLoadDispatchCallBack
    {
        public OnSuccess func;
        public object attachObject;

        public override void Recover()
        {
            func = null;
            attachObject = null;
        }
    }
}
