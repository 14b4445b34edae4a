/*
 * Holds a flat string-to-string table read from key=value text lines, coming either from a UTF-8
 * memory buffer or from a file loaded through FileSystem. Parsed entries and later SetString calls
 * share one dictionary. GetInt, GetBool and GetFloat convert values on each call and fall back to
 * 0 or false.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameEntry.SY
{
    public class GameEntryConfig : CoreSingleton<GameEntryConfig>
    {
        protected Dictionary<string, string> m_ConfigEntrys = new Dictionary<string, string>();
        public void Parser( Memory.MemoryBuffer buffer )
        {
            // Only the first buffer.size bytes of the array are decoded as UTF-8.
            string text = Encoding.UTF8.GetString( buffer.bytes, 0, ( int )buffer.size );
            ParserText( new StringReader( text ) );
        }

        public void Parser( string fileName )
        {
            string text = string.Empty;
            FileSystem.Instance.LoadText( fileName, out text );
            ParserText( new StringReader( text ) );
        }

        /// <summary>
        /// A missing, empty or unparsable value gives 0, because int.TryParse writes 0 on failure.
        /// Example: "12" gives 12, while "12.5" or "abc" gives 0.
        /// </summary>
        public int GetInt( string key )
        {
            string strValue = GetString( key );
            int iValue = 0;
            if ( !string.IsNullOrEmpty( strValue ) )
            {
                int.TryParse( strValue, out iValue );
            }
            return iValue;
        }

        public bool GetBool( string key )
        {
            string strValue = GetString( key );
            bool bValue = false;
            if ( !string.IsNullOrEmpty( strValue ) )
            {
                bool.TryParse( strValue, out bValue );
            }
            return bValue;
        }

        public float GetFloat( string key )
        {
            string strValue = GetString( key );
            float fValue = 0;
            if ( !string.IsNullOrEmpty( strValue ) )
            {
                float.TryParse( strValue, out fValue );
            }
            return fValue;
        }

        /// <summary>
        /// Returns string.Empty for a null or empty key but null for an absent key, because
        /// TryGetValue writes the default on a miss.
        /// </summary>
        public string GetString( string key )
        {
            string strValue = string.Empty;
            if ( string.IsNullOrEmpty( key ) )
            {
                return strValue;
            }
            m_ConfigEntrys.TryGetValue( key, out strValue );
            return strValue;
        }
        /// <summary>
        /// Unlike GetString, a null key here makes Dictionary.ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public bool HaveKey( string key )
        {
            return m_ConfigEntrys.ContainsKey( key );
        }
        public void SetString( string key, string strValue )
        {
            if ( string.IsNullOrEmpty( key ) )
            {
                return;
            }
            m_ConfigEntrys[key] = strValue;
        }
        /// <summary>
        /// The line is split at '=' through StringUtility.Substring, and iSplitPoint carries where
        /// the value read begins. Lines whose key or value comes out empty are skipped, and a
        /// repeated key overwrites the earlier value.
        /// </summary>
        private void ParseLine( string lineText )
        {
            int iSplitPoint = 0;
            string key = StringUtility.Substring( lineText, 0, lineText.Length, '=', ref iSplitPoint );
            string value = StringUtility.Substring( lineText, iSplitPoint, lineText.Length );
            if ( !string.IsNullOrEmpty( key ) && !string.IsNullOrEmpty( value ) )
            {
                SetString( key, value );
            }
        }

        protected void ParserText( TextReader reader )
        {
            LogSystem.Instance.Assert( null != reader, "Parser text");

            // Peek returns -1 at the end of the text. A line whose parsing throws is logged and
            // skipped, so the remaining lines are still read.
            while ( reader.Peek() >= 0 )
            {
                string lineText = reader.ReadLine();
                try
                {
                    ParseLine( lineText );
                }
                catch ( System.Exception e )
                {
                    LogSystem.Instance.LogError( e.Message );
                }
            }
        }
    }
}
