/*
 * Declares a public class in the DalreVan namespace that has no members.
 */
using UnityEngine;

namespace DalreVan
{
    public class MeshFactory
    {
    }
}
