/*
 * Connects the model and ground mesh data classes to the async mono pool by installing load,
 * destroy, replace and cancel delegates on ModelData and GroundMeshData. Models are always
 * requested through the pool, while ground mesh materials are first looked up with Resources.Load
 * and fall back to the pool. The load callbacks send a null result to the object's OnLoadError and
 * any other result to OnLoadSuccess. Init must run before those hooks are used, and it also starts
 * the pool.
 */
using UnityEngine;
using Logic.Mono;
using MonoDispatch;
using GroundMesh;

namespace MonoDispatch
{
    public class LogicMonoManager : CoreSingleton<LogicMonoManager>
    {
        public  LogicMonoManager()
        {

        }
        public void Init()
        {
            CoreSingleton<AsynLoadMonoPool>.Instance.Start();

            ModelData.LoadModelRes = LoadModelRes;
            ModelData.DestoryModelRes = DestoryModelRes;
            ModelData.ReplaceModleRes = ReplaceModleRes;
            ModelData.CancleRequestRes = CancleRequestRes;

            GroundMeshData.LoadMaterialRes = LoadGroundMeshMaterial;
            GroundMeshData.DestoryMaterialRes = DestoryMaterialRes;
        }
        void DestoryMaterialRes(GroundMeshObject gmo)
        {
            // Any pending request for this object is cancelled first so a late load does not
            // deliver to it; the material is handed back only if it had loaded.
            AsynLoadMonoPool.Instance.CancelRequestObject(gmo.GData.ResPath, typeof(Material), MaterailLoaded, gmo);
            if (gmo.GData.IsLoaded)
            {
                LogSystem.Instance.Assert(gmo.Mat != null, "Destory GroundMeshObject resource");
                AsynLoadMonoPool.Instance.DestoryObject(gmo.GData.ResPath, typeof(Material), gmo.Mat, gmo.GData.CanPool);
            }
        }
        protected void MaterailLoaded(string fileName, UnityEngine.Object resObj, object gmo)
        {
            if (resObj == null)
            {
                LogSystem.Instance.Assert(gmo != null, "Async MaterailLoaded sucess.attachObject is null");
                (gmo as GroundMeshObject).OnLoadError(fileName, resObj, "Async MaterailLoaded sucess. attachObject is null");
                return;
            }
            LogSystem.Instance.Assert(gmo != null, "Async MaterailLoaded sucess.");
            (gmo as GroundMeshObject).OnLoadSuccess(resObj);
        }
        Material LoadGroundMeshMaterial(GroundMeshObject gmo)
        {
            Material mat = null;
            UnityEngine.Object obj = Resources.Load(gmo.GData.ResPath, typeof(Material));
            if (obj != null)
            {
                // new Material makes a copy, so the asset from Resources is not modified, and the
                // copy is delivered synchronously through MaterailLoaded. Both paths return null,
                // so callers get the material only through OnLoadSuccess.
                mat = new Material(obj as Material);
                MaterailLoaded(gmo.GData.ResPath, mat, gmo);
            }
            else
            { 
                AsynLoadMonoPool.Instance.RequestObject(gmo.GData.ResPath, typeof(Material), MaterailLoaded, gmo);
                return null;
            }
            return null;
        }

        protected void ModleLoaded(string fileName, UnityEngine.Object resObj, object mo)
        {
            if (resObj == null)
            {
                LogSystem.Instance.Assert(mo != null, "Async ModleLoaded sucess.attachObject is null");
                (mo as ModelObject).OnLoadError(fileName, resObj, "Async ModleLoaded sucess. attachObject is null");
                return;
            }
            LogSystem.Instance.Assert(mo != null, "Async sound sucess.");
            (mo as ModelObject).OnLoadSuccess(resObj);
        }
        private GameObject LoadModelRes(string strPath, ModelObject obj)
        {
            // The request uses the object's RequestResPath, and the model arrives later through
            // ModleLoaded.
            AsynLoadMonoPool.Instance.RequestObject(obj.MData.RequestResPath, typeof(GameObject), ModleLoaded, obj);
            return null;
        }
        private void DestoryModelRes(ModelObject obj)
        {
            LogSystem.Instance.Assert(obj.MainBody != null, "Destory model resource");
            AsynLoadMonoPool.Instance.DestoryObject(obj.MData.ResPath, typeof(GameObject), obj.MainBody, obj.MData.bCanPool);
        }
        private void ReplaceModleRes(ModelObject obj)
        {
            LogSystem.Instance.Assert(obj.MainBody != null, "Replace model resource");
            // The current body goes back under ReplacePath rather than ResPath, so later reuse in
            // the pool matches that name.
            AsynLoadMonoPool.Instance.DestoryObject(obj.MData.ReplacePath, typeof(GameObject), obj.MainBody, obj.MData.bCanPool);
        }
        private void CancleRequestRes(ModelObject obj)
        {
            // Matches the same method and the same ModelObject that LoadModelRes passed, so it
            // finds that request.
            AsynLoadMonoPool.Instance.CancelRequestObject(obj.MData.RequestResPath, typeof(GameObject), ModleLoaded, obj);
        }
    }
}
