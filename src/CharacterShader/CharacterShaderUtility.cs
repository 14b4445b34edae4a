/*
 * Toggles three shader keywords on Unity materials and reads them back, treating them as mutually
 * exclusive effects. Each Set method that enables its keyword also disables the other two, so at
 * most one of the three is left on after an enable call. Passing false clears only that method's
 * own keyword and leaves the others unchanged. The is methods report the material's current state
 * of a single keyword.
 */
using UnityEngine;

namespace CharacterShader
{
    public class CharacterShaderUtility
    {
        public static string MonsterShaderName = "AFTShader/Character/Monster";
        public static string PlayerShaderName = "AFTShader/Character/Player";

        //keywords
        public static string AFT_CHARACTER_DISSOLVE = "AFT_CHARACTER_DISSOLVE";
        /// <summary>
        /// These strings are passed directly as keyword names to EnableKeyword, DisableKeyword and
        /// IsKeywordEnabled, so changing one changes which shader keyword is toggled.
        /// </summary>
        public static string AFT_CHARACTER_GROW = "AFT_CHARACTER_GROW";
        public static string AFT_CHARACTER_COVER = "AFT_CHARACTER_COVER";

        /// <summary>
        /// A null material makes this call a no-op.
        /// </summary>
        public static void SetDissEnable(Material m, bool enable)
        {
            if (m == null)
                return;

            if (enable)
            {
                m.EnableKeyword(AFT_CHARACTER_DISSOLVE);
                //互斥
                m.DisableKeyword(AFT_CHARACTER_GROW);
                m.DisableKeyword(AFT_CHARACTER_COVER);
            }
            else
                m.DisableKeyword(AFT_CHARACTER_DISSOLVE);
       
        }

        /// <summary>
        /// Enabling grow turns on its keyword and then switches off dissolve and cover; disabling
        /// touches only grow.
        /// </summary>
        public static void SetGrowEnable(Material m, bool enable)
        {
            if (enable)
            {
                m.EnableKeyword(AFT_CHARACTER_GROW);
                //互斥
                m.DisableKeyword(AFT_CHARACTER_DISSOLVE);
                m.DisableKeyword(AFT_CHARACTER_COVER);
            }
            else
                m.DisableKeyword(AFT_CHARACTER_GROW);
          
        }

        /// <summary>
        /// Works the same way for cover, which switches off dissolve and grow when enabled.
        /// </summary>
        public static void SetCoverEnable(Material m, bool enable)
        {
            if (enable)
            {
                m.EnableKeyword(AFT_CHARACTER_COVER);
                //互斥
                m.DisableKeyword(AFT_CHARACTER_DISSOLVE);
                m.DisableKeyword(AFT_CHARACTER_GROW);
            }
            else
                m.DisableKeyword(AFT_CHARACTER_COVER);
        }

        public static bool isDissEnable(Material m)
        {
            return m.IsKeywordEnabled(AFT_CHARACTER_DISSOLVE);
        }

        public static bool isGrowEnable(Material m)
        {
            return m.IsKeywordEnabled(AFT_CHARACTER_GROW);
        }

        public static bool isCoverEnable(Material m)
        {
            return m.IsKeywordEnabled(AFT_CHARACTER_COVER);
        }

    }
}
