/*
 * Pooled holder for one error callback and its attach object, cleared by Recover.
 */
namespace ResourceLoad
{
    public class AsyncLoadDispatchErrorCallBack : AsyncLoadDispatchCallBack
    {
        public OnError func;
        public object attachObject;

        public override void Recover()
        {
            func = null;
            attachObject = null;
        }
    }
}
