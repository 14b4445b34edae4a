/*
 * Moves one follower of a flock. Each frame it reacts to the other items in its FlockControl's
 * ItemList and to the leader's transform. It adds together separation and alignment (avoid), a
 * pull toward the group's centroid, a pull toward the leader, and a random push that a coroutine
 * refreshes. Velocity is then speed-clamped, rotated toward that sum, applied, and kept within
 * MinHeight and MaxHeight. Update does nothing until SetHeadControl has linked a leader, and Free
 * unlinks it so the pool can reuse the item. The visible model is a child copied from the
 * controller's template.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace Flock
{
    public class FlockItem : MonoBehaviour
    {
        public float minSpeed = 5.0f;
        public float maxSpeed = 10.0f;
        public float minTurnSpeed = 5.0f;
        public float MaxturnSpeed = 10.0f;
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
        /// Turn rate in radians per second for RotateTowards. It stays zero until UpdateRandom's
        /// first wait ends.
        /// </summary>
        float randomTrunSpeed;
        FlockControl headControl;
        Transform head;

        /// <summary>
        /// World-space units per second. Neighbours read normalizedVelocity for alignment.
        /// </summary>
        Vector3 velocity;
        Vector3 normalizedVelocity;
        Vector3 randomPush;
        Vector3 originPush;
        FlockItem[] m_AllObjects;

        private float m_ItemScale = 1.0f;

        /// <summary>
        /// The scale is stored for a model attached later, and applied at once if one is already
        /// attached.
        /// </summary>
        public float ItemScale
        {
            set
            {
                m_ItemScale = value;
                if (ItemObejct != null)
                {
                    ItemObejct.transform.localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale); 
                }
            }
        }

        public bool isMove = false;

        public float MaxHeight;
        public float MinHeight;

        public string m_ItemPath;
        private GameObject ItemObejct;


        /// <summary>
        /// Keeps the first model only. The template is inactive, so the copy is activated, parented
        /// with zero local offset and rotation, scaled, and started on its animation.
        /// </summary>
        public void SetItemObject(GameObject o)
        {
            if (ItemObejct != null)
                return;

            if (o == null)
                return;

            if (ItemObejct != null)
            {
                GameObject.Destroy(ItemObejct);
                ItemObejct = null;
            }

            ItemObejct = GameObject.Instantiate(o) as GameObject;
            ItemObejct.SetActive(true);
            ItemObejct.transform.parent = gameObject.transform;
            ItemObejct.transform.localPosition = Vector3.zero;
            ItemObejct.transform.localEulerAngles = Vector3.zero;
            ItemObejct.transform.localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale); 

            PlayDefaultAnimation();
        }

        private static string DEFAULT_SWIM_ANIMATION = "stand1";

        /// <summary>
        /// A random start time keeps items from animating in step. It does nothing unless the model
        /// has an Animation component with a clip of that name.
        /// </summary>
        public void PlayDefaultAnimation()
        {
            if (ItemObejct == null)
                return;

            Animation ani = ItemObejct.GetComponent<Animation>();
            if (ani != null)
            {
                if (ani.GetClip(DEFAULT_SWIM_ANIMATION) != null)
                {
                    ani[DEFAULT_SWIM_ANIMATION].speed = 1.0f;
                    ani[DEFAULT_SWIM_ANIMATION].time = UnityEngine.Random.Range(0, ani[DEFAULT_SWIM_ANIMATION].length);
                    ani[DEFAULT_SWIM_ANIMATION].wrapMode = WrapMode.PingPong;
                    ani[DEFAULT_SWIM_ANIMATION].enabled = true;
                    ani.Play(DEFAULT_SWIM_ANIMATION);
                }
            }
        }

        public void SetHeadControl(FlockControl fc)
        {
            if (fc == null)
                return;

            headControl = fc;
            head = headControl.gameObject.transform;
        }

        /// <summary>
        /// Turns randomFreq from pushes per second into a wait in seconds. For example, 2 becomes
        /// 0.5, so each wait is 0.25 to 0.75 s. StopMove only clears the flag that Update reads;
        /// the coroutine keeps running.
        /// </summary>
        public void StartMove()
        {
            if (isMove)
                return;

            isMove = true;
            randomFreq = 1.0f / randomFreq;
            StartCoroutine(UpdateRandom());

            PlayDefaultAnimation();
        }

        public void StopMove()
        {
            if (!isMove)
                return;

            isMove = false;
        }

        /// <summary>
        /// Both the model and this object are destroyed only when a model is attached.
        /// </summary>
        public void Release()
        {
            if (ItemObejct != null)
            {
                ItemObejct.SetActive(true);
                GameObject.Destroy(ItemObejct);
                GameObject.Destroy(gameObject);
            }
        }

        /// <summary>
        /// Clearing headControl makes Update return early while the item sits in the pool.
        /// </summary>
        public void Free()
        {
            isMove = false;
            headControl = null;
            head = null;
            m_AllObjects = null;
        }

        /// <summary>
        /// Each push is held for a whole random interval, and a new turn speed is drawn after every
        /// wait.
        /// </summary>
        IEnumerator UpdateRandom()
        {
            while (true)
            {
                randomPush = UnityEngine.Random.insideUnitSphere * randomForce;
                yield return new WaitForSeconds(randomFreq + UnityEngine.Random.Range(-randomFreq / 2.0f, randomFreq / 2.0f));
                randomTrunSpeed = UnityEngine.Random.Range(minTurnSpeed, MaxturnSpeed);
            }
        }

        Vector3 tempPos;

        void Update()
        {
            if (!isMove)
                return;

            if (headControl == null)
                return;

            float _velocity = velocity.magnitude;
            Vector3 avoid = Vector3.zero;
            Vector3 center = Vector3.zero;
            float centerCount = 0.0f;
            float v = 0.0f;
            float d = 0.0f;

            Vector3 so = gameObject.transform.position;

            // The snapshot includes this item itself, which the loop skips by comparing
            // transforms.
            m_AllObjects = headControl.ItemList.ToArray(); ;

            for (int i = 0; i < m_AllObjects.Length; ++i)
            {
                Transform go = m_AllObjects[i].gameObject.transform;
                if (go != gameObject.transform)
                {
                    centerCount++;

                    Vector3 _pos = go.position;

                    center += _pos;

                    // Separation grows linearly as a neighbour gets closer. For example, d 0.5
                    // with avoidRadius 2 gives v 0.75, so the push away is 0.75·15 = 11.25. The d
                    // > 0 check avoids dividing by zero when two items overlap.
                    Vector3 o = so - _pos;
                    d = o.magnitude;
                    if (d < followRadius)
                    {
                        if (d < avoidRadius)
                        {
                            v = 1 - (d / avoidRadius);
                            if (d > 0)
                            {
                                avoid += (o / d) * v * avoidForce;
                            }
                        }

                        // Alignment weights each neighbour's heading by d/followRadius, so farther
                        // neighbours inside the radius count more. For example, d 4 of 5 gives
                        // 0.8·4 = 3.2.
                        v = d / followRadius;
                        FlockItem forwardItem = m_AllObjects[i].GetComponent<FlockItem>();
                        if (forwardItem)
                        {
                            avoid += forwardItem.normalizedVelocity * v * followVelocity;
                        }
                    }
                }
            }

            Vector3 gravityCenter;

            // Averages over every other item, not just those within followRadius. gravityCenter
            // points from this item to the centroid of the others.
            if (centerCount > 0)
            {
                avoid /= centerCount;
                gravityCenter = (center / centerCount) - so;
            }
            else
            {
                gravityCenter = Vector3.zero;
            }

            // The pull toward the leader grows with distance: d 10 with toHeadRange 5 gives v 2, a
            // force of 20. At d 0 the previous push is kept.
            Vector3 pp = head.position - so;
            d = pp.magnitude;
            v = d / toHeadRange;
            if (d > 0)
            {
                originPush = (pp / d) * v * toHeadForce;
            }

            // The clamp acts on last frame's velocity. A zero velocity is left as is, since it has
            // no direction to scale.
            if (_velocity < minSpeed && _velocity > 0.0f)
            {
                velocity = (velocity / _velocity) * minSpeed;
            }
            else if (_velocity > maxSpeed)
            {
                velocity = (velocity / _velocity) * maxSpeed;
            }

            // Starts from velocity less a deltaTime share of itself, then adds each force scaled
            // by deltaTime. Cohesion uses only the direction to the centroid, times gravity.
            Vector3 dir = velocity;
            dir -= dir * Time.deltaTime;
            dir += originPush * Time.deltaTime;
            dir += randomPush * Time.deltaTime;
            dir += avoid * Time.deltaTime;
            dir += (gravityCenter.normalized) * gravity * Time.deltaTime;

            // Turns at most randomTrunSpeed·deltaTime radians per frame. The magnitude step of 100
            // lets the length follow dir almost at once.
            velocity = Vector3.RotateTowards(velocity, dir, randomTrunSpeed * Time.deltaTime, 100f);
            gameObject.transform.rotation = Quaternion.LookRotation(velocity);
            gameObject.transform.Translate(velocity * Time.deltaTime, Space.World);

            normalizedVelocity = velocity.normalized;

            // Inside the 2-unit band below the ceiling, vertical speed is damped in proportion to
            // itself and to depth. For example, MaxHeight 10 and y 9 give a factor of 0.5, so
            // velocity.y -= avoidForce·deltaTime·velocity.y·0.5. Above the limit, the position is
            // clamped.
            tempPos = gameObject.transform.position;
            if (tempPos.y > MaxHeight - 2.0f)
            {
                velocity.y -= avoidForce * Time.deltaTime * ((velocity.y) * (((tempPos.y - MaxHeight) + 2.0f) / 2.0f));
                if (tempPos.y > MaxHeight)   //防止问题
                {
                    tempPos.y = MaxHeight;
                    gameObject.transform.position = tempPos;
                }
            }

            // The same damping near the floor: at MinHeight + 1 the factor is 0.5, and below the
            // floor the position is clamped.
            if (tempPos.y < MinHeight + 2.0f)
            {
                velocity.y -= avoidForce * Time.deltaTime * ((velocity.y) * ((MinHeight - tempPos.y) + 2.0f) / 2.0f);
                if (tempPos.y < MinHeight)  //防止问题
                {
                    tempPos.y = MinHeight;
                    gameObject.transform.position = tempPos;
                }
            }
        }
    }
}
