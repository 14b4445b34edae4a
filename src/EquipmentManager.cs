/*
 * Sends equipment part requests for a logic object to that object's ExchangePartComponent, through
 * one lazily created shared manager. SetPart and both ClearPart overloads attach a fresh component
 * when the object has none, so they can be called on any object. GetPart only reads and does not
 * attach one. Creating the manager sets PartCombine.ENABLE_COMBINE_PART to false.
 */
using Part;
using Logic.Component;
using UnityEngine;



    //敌人、NPC装备管理类
    // 写这个类是为了后面方便扩展
    public class EquipmentManager
    {

        //实例化装备管理类
        private static EquipmentManager instance;
        /// <summary>
        /// The constructor is public, so other code can create further instances, and each one sets
        /// the static combine flag to false again.
        /// </summary>
        public EquipmentManager()
        {
            PartCombine.ENABLE_COMBINE_PART = false;
        }
        //得到实例化对象
        public static EquipmentManager Instance
        {
            get 
            {
                // The instance is built on first read of Instance, so the combine flag is only
                // switched off once something has asked for the manager.
                if (instance == null)
                {
                    instance = new EquipmentManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// 设置part
        /// </summary>
        public ExchangePartObject SetPart(LogicObjectBase ob, string partName, int changeType, string resLocation, string mountID, float scale = 1f, Vector3 pos = default(Vector3), Vector3 fw = default(Vector3), bool isMatchMain = true,bool isRefresh=false)
        {
            ExchangePartComponent epc = ob.GetComponent<ExchangePartComponent>() as ExchangePartComponent;
            if (epc == null)
            {
                epc = ob.AddComponent(ExchangePartComponent.CompName, ExchangePartComponent.GetNewComp()) as ExchangePartComponent;
            }

            // changeType is cast straight to EChangePartType with no range check, so the caller
            // must pass an int that matches a member of that enum.
            return epc.Exchangepart(partName,(EChangePartType)changeType, resLocation, mountID, scale, pos, fw, isMatchMain,isRefresh);
        }

        //描述:GetPart得装备根据装备in_装备得名字in_为装备管理组建得名
        /// <summary>
        /// 获取装备
        /// </summary>
        /// <param name="ob">["ob"] = 描述:目标__类型:参数_类型类__值:空</param>
        /// <param name="partName">["partName"] = 描述:装备名字__类型:参数_类型类__值:空</param>
        /// <returns>[""] = 类型:参数_类型类__值:空</returns>
        public ExchangePartObject GetPart(LogicObjectBase ob,string partName)
        {
            ExchangePartComponent epc = ob.GetComponent<ExchangePartComponent>() as ExchangePartComponent;
            if (epc == null)
            {
                // Unlike the other methods, a missing component is reported as null here rather
                // than created, so callers must handle a null result.
                return null;
            }
            return epc.GetPartByName(partName);
        }

        //描述:ClearPart卸载装备根据装备in_装备得名字
        /// <summary>
        /// 根据名字卸载装备
        /// </summary>
        public void ClearPart(LogicObjectBase ob,string partName)
        {
            ExchangePartComponent epc = ob.GetComponent<ExchangePartComponent>() as ExchangePartComponent;
            if (epc == null)
            {
                // Clearing a part on an object that never had any still leaves a new, empty
                // component attached to it.
                epc = ob.AddComponent(ExchangePartComponent.CompName, ExchangePartComponent.GetNewComp()) as ExchangePartComponent;
            }
            epc.clearPart(partName);
        }

        //描述:ClearPart卸载装备根据装备管理组建
        /// <summary>
        /// 根据装备管理组建卸载
        /// </summary>
        public void ClearPart(LogicObjectBase ob, ExchangePartObject epo)
        {
            ExchangePartComponent epc = ob.GetComponent<ExchangePartComponent>() as ExchangePartComponent;
            if (epc == null)
            {
                epc = ob.AddComponent(ExchangePartComponent.CompName, ExchangePartComponent.GetNewComp()) as ExchangePartComponent;
            }
            epc.clearPart(epo);
        }
    }
