/*
 * Creates the NetSystem instance and initializes it through one static entry point.
 */
using UnityEngine;
using DalreVan;

namespace NetFrameWork
{
    public class NetGlobal1
    {
        public const string NET_NAME = "NET";
        public static void Init()
        {
            NetSystem.Instance = new NetSystem();
            NetSystem.Instance.Init();
        }
    }
}
