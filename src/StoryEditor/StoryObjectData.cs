/*
 * Holds a 64-bit GUID together with any associated object.
 */
using UnityEngine;

namespace StoryEditor
{
    public class StoryObjectData
    {
        public ulong GUID;
        public object obj;
    }
}
