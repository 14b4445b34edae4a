/*
 * Collects text fields as parallel key and value lists and turns them into a WWWForm once, when
 * UploadManager starts the request on its next Update, so fields added after that are not sent.
 * Release empties both lists so a pooled item comes back without old fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Download
{
    /// <summary>
    /// Posts text fields; add them right after UploadManager.UploadForm, before the next frame.
    /// </summary>
    public class UploadItemForm : UploadItemBase
    {
        protected List<string> m_ltKeys = new List<string>();
        protected List<string> m_ltValues = new List<string>();

        /// <summary>
        /// Returns the item so calls can be chained.
        /// </summary>
        public UploadItemForm AddFormField(string key, string value)
        {
            m_ltKeys.Add(key);
            m_ltValues.Add(value);
            return this;
        }

        protected internal override WWWForm BuildForm()
        {
            WWWForm form = new WWWForm();
            for (int i = 0; i < m_ltKeys.Count; i++)
            {
                form.AddField(m_ltKeys[i], m_ltValues[i]);
            }
            return form;
        }

        protected internal override void Release()
        {
            base.Release();
            m_ltKeys.Clear();
            m_ltValues.Clear();
        }
    }
}
