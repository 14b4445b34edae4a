/*
 * Reads a CRLF-separated list of asset bundle names and appends each one, plus its dependencies,
 * to allDepends, skipping names already present. Lines starting with "ui/", and lines already
 * starting with the scene bundle root, are added as they are. Other lines get the scene root
 * prefixed and also pull in every dependency from ResLoadManifest.GetAllDepends, each prefixed the
 * same way. Empty lines are skipped.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ScenePreDownloadData : CoreSingleton<ScenePreDownloadData>
{
    static string PREDOWNLOD_UI_ROOT = "ui/";
        
    private string[] m_Scripts;

    public ScenePreDownloadData()
    {

    }

    public void ParseScenePreDownLoad(string script, List<string> allDepends)
    {
        // Splits only on CRLF, so a list using bare LF stays a single entry.
        m_Scripts = System.Text.RegularExpressions.Regex.Split(script, "\r\n", RegexOptions.None);

        if (m_Scripts.Length == 0)
        {
            return;
        }

        string assetbundle;
        for (int i = 0; i < m_Scripts.Length; i++)
        {
            if (string.IsNullOrEmpty(m_Scripts[i]))
            {
                continue;
            }

            // IndexOf returning 0 means the line starts with the prefix.
            if (m_Scripts[i].IndexOf(PREDOWNLOD_UI_ROOT) == 0)   //ui
            {
                assetbundle = m_Scripts[i];
                if (!allDepends.Contains(assetbundle))
                {
                    allDepends.Add(assetbundle);
                }

                continue;
            }

            if (m_Scripts[i].IndexOf(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT) != 0)
            {
                // Example: a line "forest" becomes the scene root followed by "forest".
                assetbundle = string.Concat(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_Scripts[i]);
                if (!allDepends.Contains(assetbundle))
                {
                    allDepends.Add(assetbundle);
                }

                // Dependencies are looked up by the unprefixed name and come back relative to the
                // scene root.
                string[] assetbundles = ResLoadManifest.GetAllDepends(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_Scripts[i]);
                for (int j = 0; j < assetbundles.Length; j++)
                {
                    assetbundle = string.Concat(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, assetbundles[j]);
                    // Contains scans the whole list, so the duplicate check costs grow with
                    // allDepends.
                    if (!allDepends.Contains(assetbundle))
                    {
                        allDepends.Add(assetbundle);
                    }
                }
            }
            else
            {
                assetbundle = m_Scripts[i];
                if (!allDepends.Contains(assetbundle))
                {
                    allDepends.Add(assetbundle);
                }
            }
        }
    }

    private void ParseTxt(string txt)
    {
        return;
    }
}
