/*
 * Story step that spawns NPC models at set times and can release them again. Each
 * StoryModelCreateData holds a model table id, a local GUID, a spawn time, a transform, a speed,
 * visibility and a job filter, and derives the game id that the spawned object is tagged with, so
 * other steps can find it through LogicObjectManager by client GUID. Execute is called repeatedly
 * with the elapsed time, handles each due entry once, and marks the step executed on the first
 * call that finds all entries handled. ClearAll releases the spawned objects of entries flagged
 * mIsJump. Write and Read persist each entry as two lines, one of scalar fields and one of
 * position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace StoryEditor
{
    public class StoryModelCreateData
    {
        /// <summary>
        /// Per-run flag, reset by Start and not saved.
        /// </summary>
        public bool mIsHaveExecute = false;
        public int mGUID = 0;
        public float mStartTime = 0f;
        private int m_ModelTableID = 0;
        /// <summary>
        /// Assignment goes through SetModelTableID, so setting a table id also recomputes
        /// mModelGameID.
        /// </summary>
        public int mModelTableID
        {
            get { return m_ModelTableID; }
            set
            {
                SetModelTableID(value);
            }
        }
        public ulong mModelGameID = 0;
        public float mSpeed = 0f;
        public bool mHeightFixed = false;
        public int mJob = 0;
        public Vector3 mPos = Vector3.zero;
        public Vector3 mAspect = Vector3.zero;
        public bool mVisible = true;
        public bool mIsJump = true;
        public StoryModelCreateData()
        {

        }
        public void SetModelTableID(int value)
        {
            // Nothing changes when the value is the same, so mModelGameID is not refreshed for a
            // new mGUID unless the table id changes too.
            if (m_ModelTableID != value)
            {
                m_ModelTableID = value;
                if (m_ModelTableID > 0)
                {
                    // The game id is tableID * 100000 + mGUID, so table id 12 with GUID 3 gives
                    // 1200003. mGUID must be set before this runs, and a negative mGUID makes
                    // Convert.ToUInt64 throw OverflowException.
                    mModelGameID = System.Convert.ToUInt64(m_ModelTableID) * 100000 + System.Convert.ToUInt64(mGUID);
                }
                else
                {
                    mModelGameID = 0;
                }
            }
        }
    }

    public class Script_ModelCreateData : Script_BaseData
    {
        public List<StoryModelCreateData> mModelDataList = new List<StoryModelCreateData>();
        public Script_ModelCreateData(): base()
        {

        }
        public override void Start()
        {
            base.Start();
            for (int i = 0; i < mModelDataList.Count; i++)
            {
                mModelDataList[i].mIsHaveExecute = false;
            }
        }
        public override void Execute(float time)
        {
            base.Execute(time);
            bool checkEnd = mModelDataList.Exists(x => x.mIsHaveExecute == false);
            if (checkEnd)
            {
                int jobValue = 0;
                // Looks up the player's role entry to get the race; with no entry, jobValue stays
                // 0 and only entries with job 0 can spawn.
                CreatureRoleEntry roleData = CoreSingleton<TableCallLua>.Instance.GetEntryCS(EDatableType.CreatureRole,
                    StoryController.Instance.mPlayerTableID) as CreatureRoleEntry;
                if (roleData != null)
                {
                    jobValue = roleData.Race;
                }
                for (int i = 0; i < mModelDataList.Count; i++)
                {
                    if (time > mModelDataList[i].mStartTime)
                    {
                        if (!mModelDataList[i].mIsHaveExecute)
                        {
                            NpcObject npcTmp = null;
                            // Job 0 means any race; any other value spawns only when it equals the
                            // player's race.
                            if (mModelDataList[i].mJob == jobValue || mModelDataList[i].mJob == 0)
                            {
                                npcTmp = CoreScript.RequestNpcObject(mModelDataList[i].mModelTableID, 0);
                            }
                            if (npcTmp != null)
                            {
                                npcTmp.Visible = mModelDataList[i].mVisible;
                                // Tags the NPC with the derived game id, which is the key ClearAll
                                // and other steps use to find it again.
                                npcTmp.ClientGUID = mModelDataList[i].mModelGameID;
                                if (!mModelDataList[i].mHeightFixed)
                                {
                                    // Snaps y to the ground and writes it back into the stored
                                    // mPos, so a later Write saves the grounded height.
                                    mModelDataList[i].mPos.y = PhysicsUtil.GetGroundHeight(mModelDataList[i].mPos);
                                }
                                npcTmp.SetPosition(mModelDataList[i].mPos);
                                npcTmp.SetRotation(mModelDataList[i].mAspect);
                                npcTmp.SetMoveSpeed(mModelDataList[i].mSpeed);
                            }
                            // Set even when no NPC was spawned because of a job mismatch or a
                            // failed request, so the entry is not retried on later calls.
                            mModelDataList[i].mIsHaveExecute = true;
                        }
                    }
                }
            }
            else
            {
                mIsHaveExecute = true;
            }
        }
        public void ClearAll()
        {
            if (mModelDataList != null)
            {
                for (int i = 0; i < mModelDataList.Count; i++)
                {
                    LogicObjectBase tmp = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelDataList[i].mModelGameID);
                    if (tmp != null)
                    {
                        // Only entries flagged mIsJump are released; the others stay in the scene.
                        if (mModelDataList[i].mIsJump)
                        {
                            tmp.Release();
                        }
                    }
                }
            }
        }
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            base.Write(writer);
            int list_size = mModelDataList != null ? mModelDataList.Count : 0;
            string field = string.Format("Count_{0}", list_size);
            writer.WriteLine(field);
            for (int i = 0; i < list_size; i++)
            {
                field = string.Format("mGUID_{0}|mStartTime_{1}|mModelTableID_{2}|mModelGameID_{3}|mSpeed_{4}|mHeightFixed_{5}|mVisible_{6}|mIsJump_{7}|mJob_{8}", mModelDataList[i].mGUID,
                    mModelDataList[i].mStartTime, mModelDataList[i].mModelTableID, mModelDataList[i].mModelGameID, mModelDataList[i].mSpeed, mModelDataList[i].mHeightFixed,
                     mModelDataList[i].mVisible, mModelDataList[i].mIsJump, mModelDataList[i].mJob);
                writer.WriteLine(field);
                // Vector components are joined by '_' and the two vectors by '#', for example
                // 'mPos|1_0_2#mAspect|0_90_0'.
                field = string.Format("mPos|{0}_{1}_{2}#mAspect|{3}_{4}_{5}", mModelDataList[i].mPos.x, mModelDataList[i].mPos.y,
                    mModelDataList[i].mPos.z, mModelDataList[i].mAspect.x, mModelDataList[i].mAspect.y, mModelDataList[i].mAspect.z);
                writer.WriteLine(field);
            }
        }
        public override void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }
            base.Read(reader);
            string tableData = reader.ReadLine();
            string[] fields = tableData.Split('_');
            if (fields[0].Equals("Count"))
            {
                int list_size = System.Convert.ToInt32(fields[1]);
                // Count_0 keeps the current list; a positive count replaces it with a new one.
                if (list_size > 0)
                {
                    mModelDataList = new List<StoryModelCreateData>();
                }
                for (int i = 0; i < list_size; i++)
                {
                    StoryModelCreateData tmp = new StoryModelCreateData();
                    tableData = reader.ReadLine();
                    fields = tableData.Split('|');
                    for (int j = 0, count = fields.Length; j < count; j++)
                    {
                        string[] items = fields[j].Split('_');
                        if (items[0].Equals("mGUID"))
                        {
                            tmp.mGUID = System.Convert.ToInt32(items[1]);
                        }
                        else if (items[0].Equals("mStartTime"))
                        {
                            tmp.mStartTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mModelTableID"))
                        {
                            // Goes through the setter, so mModelGameID is derived here from the
                            // mGUID read earlier on the same line; this relies on mGUID coming
                            // before mModelTableID on the line.
                            tmp.mModelTableID = System.Convert.ToInt32(items[1]);
                        }
                        else if (items[0].Equals("mModelGameID"))
                        {
                            // The stored mModelGameID comes after the table id on the line and
                            // overwrites the derived value.
                            tmp.mModelGameID = System.Convert.ToUInt64(items[1]);
                        }
                        else if (items[0].Equals("mSpeed"))
                        {
                            tmp.mSpeed = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mHeightFixed"))
                        {
                            tmp.mHeightFixed = System.Convert.ToBoolean(items[1]);
                        }
                        else if (items[0].Equals("mVisible"))
                        {
                            tmp.mVisible = System.Convert.ToBoolean(items[1]);
                        }
                        else if (items[0].Equals("mIsJump"))
                        {
                            tmp.mIsJump = System.Convert.ToBoolean(items[1]);
                        }
                        else if (items[0].Equals("mJob"))
                        {
                            tmp.mJob = System.Convert.ToInt32(items[1]);
                        }
                    }
                    tableData = reader.ReadLine();
                    // The second line of each entry is split on '#' into the two vectors, then
                    // each vector at '|' into its key and its 'x_y_z' components.
                    fields = tableData.Split('#');
                    for (int j = 0, count = fields.Length; j < count; j++)
                    {
                        string[] items = fields[j].Split('|');
                        for (int k = 0, num = items.Length; k < num; k++)
                        {
                            if (items[0].Equals("mPos"))
                            {
                                string[] pos_fields = items[1].Split('_');
                                tmp.mPos = new Vector3(System.Convert.ToSingle(pos_fields[0]), System.Convert.ToSingle(pos_fields[1]), System.Convert.ToSingle(pos_fields[2]));
                            }
                            else if (items[0].Equals("mAspect"))
                            {
                                string[] aspect_fields = items[1].Split('_');
                                tmp.mAspect = new Vector3(System.Convert.ToSingle(aspect_fields[0]), System.Convert.ToSingle(aspect_fields[1]), System.Convert.ToSingle(aspect_fields[2]));
                            }
                        }
                    }
                    mModelDataList.Add(tmp);
                }
            }
        }
    }
}
