/*
 * Singleton manager whose Init method has an empty body.
 */
using UnityEngine;

namespace DebugUI
{
    class DebugWindowMrg :CoreSingleton<DebugWindowMrg>
    {
        public void Init()
        {

        }
    }
}
