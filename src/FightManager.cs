
    //战斗管理类

    public class FightManager : CoreSingleton<FightManager>
    {
        //声明攻击逻辑函数
        public delegate bool CanAttackLua(RoleObject role);
        private CanAttackLua canAttackLua;

        /// <summary>
        /// Until this runs and the Lua global __CanAttack is found, canAttackLua stays null.
        /// </summary>
        public void GetLuaDelegate()
        {
            LuaManager.Instance.Global.Get<string, CanAttackLua>("__CanAttack", out canAttackLua);
        }

        public bool CanAttack(RoleObject obj)
        {
            // With no bound delegate, every role is refused.
            if (canAttackLua != null)
                return canAttackLua(obj);
            return false;
        }

    }
