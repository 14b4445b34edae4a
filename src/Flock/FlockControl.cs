/*
 * Drives a leader object that wanders inside a box around its start point, and keeps a set of
 * pooled FlockItem followers that flock after it. InitData must run first: it turns the two layer
 * names into masks, raycasts for a height ceiling and floor, and creates item_count items.
 * StartMove then copies the tuning values into the items and picks the first target. Each Update
 * steers toward a random target, clamps height, and compares the public fields with the cached
 * temp values so that edits to count, scale or height bounds reach the items. The shared model
 * template arrives through loadFlockItem or AsyncLoadNotify.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Flock
{
    public class FlockControl : MonoBehaviour, IAsynLoadObject
    {
        public float Speed = 5.0f;

        public Vector3 BoundSize = new Vector3(10.0f, 10.0f, 10.0f);

        /// <summary>
        /// Names of the layers whose colliders cap and floor the flock's height; InitData turns
        /// them into raycast masks.
        /// </summary>
        public string MaxYLayer = "";
        public string MinYLayer = "";
        /// <summary>
        /// The float extremes mean "no limit" until a raycast finds a surface.
        /// </summary>
        float MaxHeight = float.MaxValue;
        float MinHeight = float.MinValue;

		public float Item_Scale = 1.0f;

        public float minSpeed = 5.0f;
        public float maxSpeed = 10.0f;
        public float minTurnSpeed = 5.0f;
        public float maxturnSpeed = 10.0f;
        public float randomFreq = 1.0f;
        public float randomForce = 5.0f;
        public float toHeadForce = 10.0f;
        public float toHeadRange = 5.0f;
        public float gravity = 2.0f;
        public float avoidRadius = 2.0f;
        public float avoidForce = 15.0f;
        public float followVelocity = 4.0f;
        public float followRadius = 5.0f;

        /// <summary>
        /// Supplied from outside to load the item model by path; the returned GameObject is kept
        /// hidden as a template that each item copies.
        /// </summary>
        public delegate GameObject LoadFlockItem(string path, FlockControl fc);

        public static LoadFlockItem loadFlockItem;

        public List<FlockItem> ItemList
        {
            get { return itemList; }
        }

        List<FlockItem> itemList = new List<FlockItem>();

        /// <summary>
        /// Current random target the leader steers toward; it is replaced whenever the leader comes
        /// within 5 units of it.
        /// </summary>
        Vector3 NextMovementPositoin;

        /// <summary>
        /// Centre of the wander box and origin of the height raycasts; here it is only assigned in
        /// InitData.
        /// </summary>
        public Vector3 OPos;
        private bool isInit = false;

        private bool isMove = false;
        private int MaxLayerMaskValue;
        private int MinLayerMaskValue;

        public string Item_path;
        private GameObject itemGo;

        public int item_count;

        /// <summary>
        /// Runs once only. The order matters: the masks must exist before the raycasts, and the
        /// heights must be known before CreateItems, because GetNewItem copies MaxHeight and
        /// MinHeight into every item.
        /// </summary>
        public void InitData()
        {
            if (isInit)
                return;

            isInit = true;

            MaxLayerMaskValue = 1 << LayerMask.NameToLayer(MaxYLayer);
            MinLayerMaskValue = 1 << LayerMask.NameToLayer(MinYLayer);

            OPos = gameObject.transform.position;

            bool bHit = false;

            MaxHeight = GetMaxHeight(OPos,ref bHit);
            MinHeight = GetMinHeight(OPos,ref bHit);
   
            CreateItems();
        }

        /// <summary>
        /// Items are not updated here directly; Update later sees MaxHeight or MinHeight differ
        /// from the temp copies and forwards them.
        /// </summary>
        public void RefreshMaxAndMinHeight()
        {
            bool bHit = false;

            MaxHeight = GetMaxHeight(OPos, ref bHit);
            MinHeight = GetMinHeight(OPos, ref bHit);
        }

        /// <summary>
        /// Update does nothing until both this flag and isInit are set, so InitData must also have
        /// run.
        /// </summary>
        public void StartMove()
        {
            if (isMove)
                return;

            isMove = true;

            RefreshAllItemConfig();

            CalcNextPos();
        }

        /// <summary>
        /// Copies only the motion tuning values; scale and height bounds reach the items through
        /// their own setters.
        /// </summary>
        public void RefreshAllItemConfig()
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.minSpeed = minSpeed;
                    item.maxSpeed = maxSpeed;
                    item.minTurnSpeed = minTurnSpeed;
                    item.MaxturnSpeed = maxturnSpeed;
                    item.randomFreq = randomFreq;
                    item.randomForce = randomForce;
                    item.toHeadForce = toHeadForce;
                    item.toHeadRange = toHeadRange;
                    item.gravity = gravity;
                    item.avoidRadius = avoidRadius;
                    item.avoidForce = avoidForce;
                    item.followVelocity = followVelocity;
                    item.followRadius = followRadius;
               }
            }
        }

        public void StopMove()
        {
            if (!isMove)
                return;

            isMove = false;
        }

        /// <summary>
        /// Loads the template at most once. It stays inactive so that only the per-item copies
        /// show; items created later get it in GetNewItem.
        /// </summary>
        public void LoadItem()
        {
            if (itemGo != null)
                return;

            if (string.IsNullOrEmpty(Item_path))
                return;

            if (loadFlockItem != null)
            {
                itemGo = loadFlockItem(Item_path, this);
                if (itemGo != null)
                {
                    itemGo.SetActive(false);
                    
                    for (int i = 0; i < itemList.Count; ++i)
                    {
                        FlockItem item = itemList[i];
                        if (item != null)
                        {
                            item.SetItemObject(itemGo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting tempScale stops Update from seeing a change and calling this again.
        /// </summary>
        public void SetItemScale(float scale)
        {
            for (int i = 0; i < itemList.Count; ++i )
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.ItemScale = scale;
                }
            }
			
			Item_Scale = scale;

            tempScale = scale;
        }

        public void SetItemMaxHeight(float height)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.MaxHeight = height;
                }
            }

            MaxHeight = height;

            tempMaxHeight = height;
        }

        public void SetItemMInHeight(float height)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
					item.MinHeight = height;
                }
            }

            MinHeight = height;

			tempMinHeight = height;
        }

        /// <summary>
        /// Grows the list by taking items from the pool, or shrinks it from the end. For example,
        /// with 5 items and count 3, indices 4 and then 3 are freed, returned to the pool and
        /// removed. Negative counts are ignored.
        /// </summary>
        public void SetItemCount(int count)
        {
            if (count < 0)
                return;

            int _count = 0;

            if (count == itemList.Count)
                return;

            if (count > itemList.Count)
            {
                _count = itemList.Count;
                for (int i = 0; i < count - _count; ++i )
                {
                    FlockItem item = GetNewItem();
                    itemList.Add(item);
                }
            }
            else if (itemList.Count > count)
            {
                _count = itemList.Count;
                for (int i = _count - 1; i >= count; --i )
                {
                    itemList[i].Free();
                    FlockPool.Instance.RecoveryFlackItem(itemList[i]);
                    itemList.RemoveAt(i);
                }
            }

            item_count = count;

            tempCount = count;
        }

        #region IAsynLoadObject implementation

        /// <summary>
        /// Places the loaded template under this object with zero local position and world
        /// rotation, hides it, and hands it to every current item. Each item keeps only the first
        /// model it receives.
        /// </summary>
        public bool AsyncLoadNotify(object resObj, string strObjectName, object iParameter)
        {
            itemGo = resObj as GameObject;
            itemGo.transform.parent = gameObject.transform;
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.eulerAngles = Vector3.zero;
            itemGo.SetActive(false);

            for (int i = 0; i < itemList.Count; ++i)
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.SetItemObject(itemGo);
                }
            }

            return true;
        }

        #endregion

        #region IAsynLoadObject Members

        /// <summary>
        /// Empty; it is virtual so that subclasses can react to load failures.
        /// </summary>
        public virtual void AsyncLoadError(string strFileName, object attachObject, string strErrorInfo)
        {
        }

        #endregion

        /// <summary>
        /// A pooled item starts at the leader's position with the current tuning and bounds. It is
        /// linked to this leader and starts moving, which also starts its random-push coroutine. If
        /// the template is not loaded yet, the model is attached later by LoadItem or
        /// AsyncLoadNotify.
        /// </summary>
        private FlockItem GetNewItem()
        {
            FlockItem item = FlockPool.Instance.GetFlackItem(Item_path);
            GameObject go = item.gameObject;
            go.transform.name = gameObject.name + "_item";
			go.transform.position = gameObject.transform.position;
            item.minSpeed = minSpeed;
            item.maxSpeed = maxSpeed;
            item.minTurnSpeed = minTurnSpeed;
            item.MaxturnSpeed = maxturnSpeed;
            item.randomFreq = randomFreq;
            item.randomForce = randomForce;
            item.toHeadForce = toHeadForce;
            item.toHeadRange = toHeadRange;
            item.gravity = gravity;
            item.avoidRadius = avoidRadius;
            item.avoidForce = avoidForce;
            item.followVelocity = followVelocity;
            item.followRadius = followRadius;
            item.MaxHeight = MaxHeight;
            item.MinHeight = MinHeight;
            item.SetHeadControl(this);
            item.StartMove();

            if (itemGo != null)
            {
                item.SetItemObject(itemGo);
            }

            return item;
        }

        /// <summary>
        /// tempCount is synced so that the first Update does not resize the list.
        /// </summary>
        void CreateItems()
        {
            for (int i = 0; i < item_count; ++i)
            {
                FlockItem item = GetNewItem();
                itemList.Add(item);
            }

            tempCount = item_count;
        }

        /// <summary>
        /// Picks a uniform point in the box centred on OPos. For example, with OPos.y 0 and
        /// BoundSize.y 10, y falls in -5..5; if MaxHeight is 3, a y of 4 becomes 3.
        /// </summary>
        void CalcNextPos()
        {
            float _x = UnityEngine.Random.Range(OPos.x - (BoundSize.x / 2f), OPos.x + (BoundSize.x / 2f));
            float _y = UnityEngine.Random.Range(OPos.y - (BoundSize.y / 2f), OPos.y + (BoundSize.y / 2f));
            float _z = UnityEngine.Random.Range(OPos.z - (BoundSize.z / 2f), OPos.z + (BoundSize.z / 2f));

            NextMovementPositoin = new Vector3(_x, _y, _z);

            if (NextMovementPositoin.y > MaxHeight)
            {
                NextMovementPositoin.y = MaxHeight;
            }

            if (NextMovementPositoin.y < MinHeight)
            {
                NextMovementPositoin.y = MinHeight;
            }
        }

        /// <summary>
        /// The leader always moves along its own forward axis and only turns gradually toward the
        /// target (Slerp factor 2·deltaTime), so its path curves instead of jumping straight there.
        /// </summary>
        void Update()
        {
            if (!isMove || !isInit)
                return;

            gameObject.transform.Translate(Vector3.forward * Speed * Time.deltaTime);

            gameObject.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(NextMovementPositoin - transform.position), 2 * Time.deltaTime);

            tempPos = gameObject.transform.position;
            if (tempPos.y > MaxHeight)   
            {
                tempPos.y = MaxHeight;
                gameObject.transform.position = tempPos;
            }

            if (tempPos.y < MinHeight)  
            {
                tempPos.y = MinHeight;
                gameObject.transform.position = tempPos;
            }

            // Once the leader comes within 5 units of the target, a new target is chosen.
            if (Vector3.Distance(gameObject.transform.position, NextMovementPositoin) <= 5)
            {
                CalcNextPos();
            }

            // The temp fields hold the values last pushed to the items, so inspector edits to
            // these public fields take effect on the next frame.
            if (tempCount != item_count)
            {
                SetItemCount(item_count);
            }

            if (tempScale != Item_Scale)
            {
                SetItemScale(Item_Scale);
            }

            if (tempMaxHeight != MaxHeight)
            {
                SetItemMaxHeight(MaxHeight);
            }

            if (tempMinHeight != MinHeight)
            {
                SetItemMInHeight(MinHeight);
            }
        }

        /// <summary>
        /// Stops the leader and sends every item back to the pool after the item clears its own
        /// links. The template and this object stay alive, so InitData can run again.
        /// </summary>
        public void Free()
        {
            isInit = false;
            isMove = false;

            for (int i = 0; i < itemList.Count; ++i )
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.Free();
                    FlockPool.Instance.RecoveryFlackItem(item);
                }
            }

            itemList.Clear();
        }

        /// <summary>
        /// Destroys the template, lets each item destroy itself, then destroys this object. The
        /// list is not cleared.
        /// </summary>
        public void Release()
        {
            if (itemGo != null)
            {
                itemGo.SetActive(true);
                GameObject.Destroy(itemGo);
            }

            for (int i = 0; i < itemList.Count; ++i)
            {
                FlockItem item = itemList[i];
                if (item != null)
                {
                    item.Release();
                }
            }

            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Casts down from y = 1000 over 2000 units for the first ceiling-layer collider. If
        /// nothing is hit, it casts up from the same point. It returns float.MaxValue when neither
        /// ray hits. bHit reports the result, but both callers here ignore it.
        /// </summary>
        float GetMaxHeight(Vector3 vPos,ref bool bHit)
        {
            Vector3 v = vPos;
            v.y = 1000.0f;

            RaycastHit hit;

            bHit = Physics.Raycast(v, Vector3.down, out hit, 2000.0f, MaxLayerMaskValue);
            if (bHit)
                return hit.point.y; 
            else
            {
                bHit = Physics.Raycast(v, Vector3.up, out hit, 2000.0f, MaxLayerMaskValue);
                if (bHit)
                {
                    return hit.point.y;
                }
                else
                {
                    return float.MaxValue;
                }
            }
        }

        /// <summary>
        /// Casts down from 1 unit above vPos, then up from 1 unit below it. For example, with
        /// vPos.y 10 and a floor at y 2, the first ray hits and 2 is returned; float.MinValue means
        /// no floor was found.
        /// </summary>
        float GetMinHeight(Vector3 vPos, ref bool bHit)
        {
            Vector3 v = vPos;
            v.y = v.y + 1.0f;

            RaycastHit hit;
            bHit = Physics.Raycast(v, Vector3.down, out hit, 2000.0f, MinLayerMaskValue);
            if (bHit)
                return hit.point.y;
            else
            {
                v = vPos;
                v.y = v.y - 1.0f;
                bHit = Physics.Raycast(v, Vector3.up, out hit, 2000.0f, MinLayerMaskValue);
                if (bHit)
                {
                    return hit.point.y;
                }
                else
                {
                    return float.MinValue;
                }
            }
        }

        /// <summary>
        /// Shows the wander box used by CalcNextPos while the object is selected.
        /// </summary>
        private void OnDrawGizmosSelected()
        {
            if (this.enabled)
            {
                Gizmos.DrawWireCube(OPos, BoundSize);
            }
        }

        /// <summary>
        /// Values last pushed to the items, compared in Update to detect changes.
        /// </summary>
        private Vector3 tempPos;
        private int tempCount;
        private float tempScale;
        private float tempMaxHeight;
        private float tempMinHeight;
    }
}
