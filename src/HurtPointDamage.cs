/*
 * Picks the point on a creature where a hit lands, based on the NPC's hurtPointType. The point is
 * the nearest of a list of mount points, the nearest raycast hit toward the creature's capsule
 * colliders, or a point on an ellipse around the creature read from the NpcannularData table.
 * GetTargetHurtPoint and GetAmmoHurtPoint dispatch to these helpers and report through an out flag
 * whether the point should be used. Non-NPC targets and the normal type give Vector3.zero with the
 * flag false. GetTargetHurtPosEffectScale reads the same table entry to get an effect scale.
 */
using Logic.Mono;
using MountPoint;
using System.Collections.Generic;
using UnityEngine;

public class HurtPointDamage : CoreSingleton<HurtPointDamage>
{
    private Dictionary<int, MountPointRawData> m_MountPointDic;
    
    public HurtPointDamage()
    {
    }

    /// <summary>
    /// Creates the map on the first call and hands it to the parser by ref, so repeated loads pass
    /// the same map to the parser.
    /// </summary>
    public void LoadHurtMountData(string text)
    {
        if ( null == m_MountPointDic )
            m_MountPointDic = new Dictionary<int, MountPoint.MountPointRawData>();

        MountPointManager.Instance.ParserData(text, ref m_MountPointDic);
            
    }

    /// <summary>
    /// mountIDs is an underscore-separated list of mount point names; for example, "a_b" gives two
    /// candidates. Each candidate is positioned on the target and compared by its distance to the
    /// releaser. The nearest name is returned, and its position goes to hurtPoint.
    /// </summary>
    private string GetNearestMountID(CreatureObject releaser, CreatureObject target, string mountIDs, ref Vector3 hurtPoint)
    {
        string[] mps = mountIDs.Split('_');
        string result = string.Empty;
        Vector3 pos;
        float dis;
        float nearestDis = float.MaxValue;
        for (int i = 0; i < mps.Length; i++)
        {
            pos = MountPointManager.Instance.GetMountPointPosByName(target, mps[i]);
            dis = Vector3.Distance(pos, releaser.GetPosition());
            if (dis < nearestDis)
            {
                nearestDis = dis;
                hurtPoint = pos;
                result = mps[i];
            }
        }
        return result;
    }
    /// <summary>
    /// Casts one ray from the reference point toward the world-space center of each CapsuleCollider
    /// under the target's render object, limited to that center's distance. It keeps every hit from
    /// any collider the ray crosses and returns the hit nearest the reference point. With no hits,
    /// it returns the target position with isUse false.
    /// </summary>
    private Vector3 GetNearestCapsuleColliderHit(SceneObject releaser, CreatureObject target, ref bool isUse)
    {
        if (target.MainBody == null)
        {
            isUse = false;
            return target.GetPosition();
        }
        Vector3 releaserPos = releaser.GetPosition();

        // Lerp with t = 0 yields its first argument, so the reference point is the releaser's head
        // position.
        Vector3 point = Vector3.Lerp(releaser.GetHeadPosition(true), releaserPos, 0.0f);

        CapsuleCollider[] colliderList = target.RenderGameObject.GetComponentsInChildren<CapsuleCollider>();
        Vector3 pos; //胶囊体位置
        int i = 0;
        int j = 0;
        Vector3 dir;//从缩放中心到胶囊体的方向
        float dis;//缩放中心到胶囊体的距离
        Ray ray;
        RaycastHit[] raycastHitList;
        List<Vector3> hittedPos = new List<Vector3>();


        for (i = 0; i < colliderList.Length; i++)
        {
            // The collider center is local to its transform, so it is mapped to world space before
            // the ray is aimed.
            pos = colliderList[i].gameObject.transform.localToWorldMatrix.MultiplyPoint(colliderList[i].center);

            dis = Vector3.Distance(pos, point);

            dir = (pos - point).normalized;

            ray = new Ray(point, dir);

            raycastHitList = Physics.RaycastAll(ray, dis);

            for (j = 0; j < raycastHitList.Length; j++)
            {
                hittedPos.Add(raycastHitList[j].point);
            }
        }

        if (hittedPos.Count == 0)
        {
            isUse = false;
            return target.GetPosition();
        }

        Vector3 result = target.GetPosition();
        //取离它最近的碰撞点
        float nearestDis = float.MaxValue;

        for(i = 0;i < hittedPos.Count;i++)
        {
            pos = hittedPos[i];
            dis = Vector3.Distance(pos, point);
            if (dis < nearestDis)
            {
                nearestDis = dis;
                result = pos;
            }
        }

        isUse = true;
        return result;

    }
    //计算环形爆炸位置
    public Vector3 GetAnnularHurtPoint(CreatureObject releaser, CreatureObject target,bool isMount, ref bool isUse)
    {
        // Only NPCs with a body and a hurtPointIDs string that parses as an int reach the table
        // lookup; each failure returns the target position with isUse false.
        if ( target.MainBody == null )
        {
            isUse = false;
            return target.GetPosition();
        }

        if ( !(target is NpcObject) )
        {
            isUse = false;
            return target.GetPosition();
        }

        string index = (target as NpcObject).hurtPointIDs;
        index = index.Trim();
        int id_index = 0;
        bool flag = int.TryParse(index, out id_index);
        if( !flag )
        {
            isUse = false;
            LogSystem.Instance.Log(string.Format("生物ID:{0}， 爆点类型3， 爆点id：{1} 转化int失败", (target as NpcObject).TableID, index));
            return target.GetPosition();
        }
        Vector3 result = Vector3.zero; //结果放在这个地方 

        NpcannularDataEntry entry = CoreSingleton<TableCallLua>.Instance.GetEntryCS(EDatableType.NpcannularData, id_index) as NpcannularDataEntry;

        float lenAxis = 1.0f;  //长轴长    
        float hAxis = 1.0f;    //短轴长
        float h = 1.0f;        //相对于人脚底高度
        float centerX = 0.0f;      //椭圆中心偏移人物位置X轴
        float centerY = 0.0f;      //椭圆中心偏移人物位置Y轴
      
        if( entry == null )
        {
            isUse = false;
            return target.GetPosition();
        }

        lenAxis = entry.FrontLen;
        hAxis = entry.SideLen;
        h = entry.Height;
        centerX = entry.CenterX;
        centerY = entry.CenterY;
      

        Vector3 releasePos = releaser.GetPosition();
        Transform ts = null;
        if(!string.IsNullOrEmpty(entry.MPName))
        {
            ts = MountPointManager.Instance.FindChildTransform(target.RenderGameObject.transform, entry.MPName);
        }
        if( ts == null)
        {
            ts = target.RenderGameObject.transform;
        }
        Vector3 targetPos = ts.position; 
        //构建 追加坐标系 方便计算
        GameObject tempObj = new GameObject();
        // The temporary object gives a frame at the render root's position facing its forward, so
        // local x and z are the creature's side and forward axes.
        tempObj.transform.forward = target.RenderGameObject.transform.forward;
        tempObj.transform.position = target.RenderGameObject.transform.position;
        Matrix4x4 W2LMatrix = tempObj.transform.worldToLocalMatrix;
        Matrix4x4 L2WMatrix = tempObj.transform.localToWorldMatrix;
       //全部转换到本地矩阵
        releasePos = W2LMatrix.MultiplyPoint(releasePos);
     
        // The center offset is applied in that local frame, CenterX along x and CenterY along z.
        // It is added to the mount point, or to the root when MPName is empty or not found.
        targetPos = W2LMatrix.MultiplyPoint(targetPos)+ new Vector3(centerX, 0.0f, centerY);

        float k = 0.0f; 
        // k is the slope of the releaser-to-center line in the local x-z plane; when both x values
        // match, k stays 0.
        if( targetPos.x - releasePos.x != 0.0f )
            k = (targetPos.z - releasePos.z) / ( targetPos.x - releasePos.x );

        // Intersects the line z = kx through the center with the ellipse x*x/(lenAxis*lenAxis) +
        // z*z/(hAxis*hAxis) = 1, which gives x*x = lenAxis²·hAxis²/(hAxis² + k²·lenAxis²).
        // Example: lenAxis 2, hAxis 1 and k 1 give 4/5 = 0.8, so x ≈ 0.894 and z ≈ 0.894.
        float tempValue = lenAxis * lenAxis * hAxis * hAxis / (hAxis * hAxis + k * k * lenAxis * lenAxis);
        // Float division by zero does not throw, so the zero denominator is checked after the
        // division; the temporary object is destroyed on this exit too.
        if (tempValue < 0.0f || hAxis * hAxis + k * k * lenAxis * lenAxis == 0.0f)
        {
            GameObject.DestroyImmediate(tempObj);
            isUse = false;
            return target.GetPosition();
        }
        float x = (float)System.Math.Sqrt(tempValue);
        float z = k * x;
   
        Vector3 targetOne = new Vector3(x,h,z) +  targetPos;

        Vector3 targetTwo = new Vector3(-x,h,-z) +  targetPos;

        // Of the two opposite intersections, both raised by h, the one closer to the releaser is
        // kept.
        if (Vector3.Distance(releasePos, targetOne) < Vector3.Distance(releasePos, targetTwo))
        {
            result = targetOne;
        }
        else
        {
            result = targetTwo;
        }

        // With isMount set, the point is returned in the local frame instead of world space.
        if(!isMount)
            result = L2WMatrix.MultiplyPoint(result);

        //销毁临时物体
        GameObject.DestroyImmediate(tempObj);
        
        isUse = true;
        return result;
    }


    /// <summary>
    /// Dispatches on hurtPointType. The mount mode always reports the point as usable, while the
    /// collider and annular modes report their own success. Any other case leaves hurtPoint at zero
    /// with isUseReturn false.
    /// </summary>
    public Vector3 GetTargetHurtPoint(SceneObject releaser, CreatureObject target, int iDamageID, int handleCount, out bool isUseReturn, bool isMount)
    {      
        Vector3 hurtPoint = Vector3.zero;
        isUseReturn = false;
        if ( target is NpcObject )
        {
            NpcObject noTarget = target as NpcObject;
            if (noTarget != null)
            {
                //hurtPointType Type  1 为挂点模式  2 碰撞体
				if ( noTarget.hurtPointType == (int)EhurtPointType.useMountID )
                {
                    GetNearestMountID(releaser, target, noTarget.hurtPointIDs, ref hurtPoint);
                    isUseReturn = true;
                }
				else if ( noTarget.hurtPointType == (int)EhurtPointType.CapsuleCollider )
                {
                    hurtPoint = GetNearestCapsuleColliderHit(releaser, target, ref isUseReturn);
                }
                else if (noTarget.hurtPointType == (int)EhurtPointType.Annular)
                {
                    hurtPoint = GetAnnularHurtPoint(releaser, target,isMount, ref isUseReturn);
                }
				else if (noTarget.hurtPointType == (int)EhurtPointType.normal)
				{
					isUseReturn = false;
				}
            }
        }
        else if ( target is PlayerObject )
        {
           
        }
        return hurtPoint;
    }

    /// <summary>
    /// Returns the table entry's EffectScale only for an annular NPC with a parseable id and a
    /// non-zero scale; every other case gives zero with isUse false.
    /// </summary>
    public Vector3 GetTargetHurtPosEffectScale(CreatureObject target, out bool isUse)
    {
        isUse = false;
        if (target is NpcObject)
        {
            NpcObject noTarget = target as NpcObject;
            if (noTarget != null)
            {
                if (noTarget.hurtPointType == (int)EhurtPointType.Annular)
                {
                    string index = noTarget.hurtPointIDs;
                    index = index.Trim();
                    int id_index = 0;
                    bool flag = int.TryParse(index, out id_index);
                    if ( !flag )
                    {
                        return Vector3.zero;
                    }
                    NpcannularDataEntry entry = CoreSingleton<TableCallLua>.Instance.GetEntryCS(EDatableType.NpcannularData, id_index) as NpcannularDataEntry;
                    if( entry != null )
                    {
                        Vector3 v = entry.EffectScale;
                        if( v != Vector3.zero )
                        {
                            isUse = true;
                            return v;
                        }
                    }
                    
                }
            }
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Same dispatch as GetTargetHurtPoint, except that the annular point is always in world space;
    /// data is set to null and not assigned afterwards.
    /// </summary>
    public Vector3 GetAmmoHurtPoint(SceneObject releaser, CreatureObject target, out bool isUseReturn, out MountPointRawData data)
    {
        Vector3 hurtPoint = Vector3.zero;
        isUseReturn = false;
        data = null;
        if (target is NpcObject)
        {
            NpcObject noTarget = target as NpcObject;
            if (noTarget != null)
            {
                //hurtPointType Type  1 为挂点模式  2 碰撞体
                if (noTarget.hurtPointType == (int)EhurtPointType.useMountID)
                {
                    GetNearestMountID(releaser, target, noTarget.hurtPointIDs, ref hurtPoint);
                    isUseReturn = true;
                }
                else if (noTarget.hurtPointType == (int)EhurtPointType.CapsuleCollider)
                {
                    hurtPoint =  GetNearestCapsuleColliderHit(releaser, target, ref isUseReturn);
                }
                else if (noTarget.hurtPointType == (int)EhurtPointType.Annular)
                {
                    hurtPoint = GetAnnularHurtPoint(releaser, target, false, ref isUseReturn);
                }
                else if (noTarget.hurtPointType == (int)EhurtPointType.normal)
                {
                    isUseReturn = false;
                }
            }
        }
        else if (target is PlayerObject)
        {

        }    
        return hurtPoint;
    }
}
