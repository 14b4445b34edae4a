/*
 * Static helpers that attach effects and models to models through mount points. Effect binding
 * returns early if either object has no render GameObject. Otherwise it records the effect on the
 * target through AttachFrom and has MountPointManager bind the effect's GameObject, either by
 * mount point name or by parent and child names with a position and rotation. Model binding and
 * unbinding go through the target's ModelMountPointComponent and do nothing if the target has
 * none.
 */
using Effect;
using Logic.Component;
using MountPoint;
using UnityEngine;

namespace Logic.Mono
{
    public class MonoInterface
    {
        /// <summary>
        /// When omitted, pos and fw default to the zero vector.
        /// </summary>
        public static void BindEffectTo(EffectObject sourceObject, ModelObject destObject, string mpName, Vector3 pos = new Vector3(),
            Vector3 fw = new Vector3())
        {
            if (sourceObject.RenderGameObject == null || destObject.RenderGameObject == null)
            {
                return;
            }

            destObject.AttachFrom(sourceObject);
            MountPointManager.Instance.BindTo2(sourceObject.RenderGameObject, destObject, mpName, pos, fw);
        }

        /// <summary>
        /// This overload names the mount by a parent name and a child name instead of a single
        /// mount point name.
        /// </summary>
        public static void BindEffectTo(EffectObject sourceObject, ModelObject destObject, string fatherName, string name, Vector3 position,
            Vector3 rotation)
        {
            if (sourceObject.RenderGameObject == null || destObject.RenderGameObject == null)
            {
                return;
            }

            destObject.AttachFrom(sourceObject);
            MountPointManager.Instance.BindTo2(sourceObject.RenderGameObject, destObject, fatherName, name, position, rotation);
        }

        public static void BindModleTo(ModelObject sourceObject, ModelObject destObject, string mpName, Vector3 pos = new Vector3(),
            Vector3 fw = new Vector3())
        {
            if (sourceObject == null || destObject == null)
            {
                return;
            }
            // If the component is missing, the cast yields null and binding is skipped without any
            // error.
            ModelMountPointComponent mountpointcomp = destObject.GetComponent<ModelMountPointComponent>() as ModelMountPointComponent;
            if (mountpointcomp != null)
                mountpointcomp.BindModle(sourceObject, mpName, pos, fw);
        }

        public static void RemoveBindModleTo(ModelObject sourceObject, ModelObject destObject)
        {
            if (sourceObject == null || destObject == null)
            {
                return;
            }
            // Looks up the same component as BindModleTo, so unbinding works only on targets that
            // have it.
            ModelMountPointComponent mountpointcomp = destObject.GetComponent<ModelMountPointComponent>() as ModelMountPointComponent;
            if (mountpointcomp != null)
                mountpointcomp.RemoveBind(sourceObject);
        }
    }
}
