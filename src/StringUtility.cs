/*
 * Index-range string scanning and parsing for text formats: each helper takes a string plus a
 * [begin, end) range and returns a position or a parsed value. The Substring variants read one
 * token up to a separator and report where the next one starts through iNextPos, which a caller
 * can feed back in to walk a line field by field. The numeric parsers work directly on characters
 * rather than through framework parsing, and Format chooses among them by target type.
 * RemoveSpaceChar and RemoveComments both reset and fill the shared CoreGlobal.s_strBuilder, so
 * its contents last only until the next call that uses it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class StringUtility
{
    /// <summary>
    /// Only space, tab, CR and LF count as whitespace here; other Unicode spaces do not.
    /// </summary>
    public static bool IsSpaceChar(char c) { switch (c) { case ' ': case '\t': case '\r': case '\n': return true; } return false; }
    /// <summary>
    /// Returns the index where the next line starts, -1 for an empty range, or iEnd when there is
    /// no line break.
    /// </summary>
    public static int FindLinePos(string p, int iBegin, int iEnd)
    {
        if (iBegin >= iEnd)
            return -1;

        for (int i = iBegin; i < iEnd; i++)
        {
            if (p[i] == '\r' || p[i] == '\n')
            {
                // A break followed by '\n' is consumed as one, so "ab\r\ncd" from 0 returns 4.
                if (i + 1 < iEnd && p[i + 1] == '\n')
                    return i + 2;
                else
                    return i + 1;
            }
        }
        return iEnd;
    }
    public static string RemoveSpaceChar(string str)
    {
        if (string.IsNullOrEmpty(str))
            return string.Empty;

        // Length is cleared before Capacity is set, because a StringBuilder's Capacity cannot be
        // lower than its current Length; only spaces and tabs are removed, so line breaks stay.
        CoreGlobal.s_strBuilder.Length = 0;
        CoreGlobal.s_strBuilder.Capacity = str.Length;

        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != ' ' && str[i] != '\t')
            {
                CoreGlobal.s_strBuilder.Append(str[i]);
            }
        }


        return CoreGlobal.s_strBuilder.ToString();
    }

    /// <summary>
    /// Example: " abc , def" with ',' returns "abc" and sets iNextPos to 6, just past the comma;
    /// when no separator follows the token, iNextPos is left unchanged, so a caller can detect the
    /// last field.
    /// </summary>
    public static string Substring(string p, int iBegin, int iEnd, char charTag, ref int iNextPos)
    {
        int iSubBegin = SkipSpaceChar(p, iBegin, iEnd);
        int iSubEnd = iEnd;
        for (int i = iSubBegin; i < iEnd; i++)
        {
            // A token ends at the first separator or whitespace, so an unquoted value cannot
            // contain spaces.
            if (p[i] == charTag || IsSpaceChar(p[i]))
            {
                iSubEnd = i;
                break;
            }
        }
        // The token stopped on whitespace or at the end, so the separator is searched for further on.
        if (iSubEnd >= iEnd || p[iSubEnd] != charTag)
        {
            for (int i = iSubEnd; i < iEnd; i++)
            {
                if (p[i] == charTag)
                {
                    iNextPos = i + 1;
                    break;
                }
            }
        }
        else
        {
            iNextPos = iSubEnd + 1;
        }
        if (iSubEnd == iSubBegin)
            return string.Empty;
        // A token both starting and ending with a double quote is returned without them.
        if (p[iSubBegin] == '\"' && p[iSubEnd - 1] == '\"')
            return p.Substring(iSubBegin + 1, iSubEnd - iSubBegin - 2);
        return p.Substring(iSubBegin, iSubEnd - iSubBegin);
    }
    /// <summary>
    /// Trims whitespace from both ends of the range and drops surrounding double quotes, with no
    /// separator handling.
    /// </summary>
    public static string Substring(string p, int iBegin, int iEnd)
    {
        int iSubBegin = SkipSpaceChar(p, iBegin, iEnd);
        int iSubEnd = iEnd;
        for (int i = iEnd; i > iSubBegin; i--)
        {
            if (IsSpaceChar(p[i - 1]) == false)
            {
                iSubEnd = i;
                break;
            }
        }
        if (iSubEnd == iSubBegin)
            return string.Empty;
        if (p[iSubBegin] == '\"' && p[iSubEnd - 1] == '\"')
            return p.Substring(iSubBegin + 1, iSubEnd - iSubBegin - 2);
        return p.Substring(iSubBegin, iSubEnd - iSubBegin);
    }
    public static int SkipSpaceChar(string p, int iBegin, int iEnd)
    {
        // Returns iEnd when the range is all whitespace, and -1 for a negative start.
        if (iBegin < 0)
            return -1;
        for (int i = iBegin; i < iEnd; i++)
        {
            if (IsSpaceChar(p[i]) == false)
                return i;
        }
        return iEnd;
    }
    /// <summary>
    /// FindCharPos and FindSpaceChar return iEnd when nothing matches, so callers compare the
    /// result to iEnd, not to -1.
    /// </summary>
    public static int FindCharPos(string p, int iBegin, int iEnd, char find)
    {
        for (int i = iBegin; i < iEnd; i++)
        {
            if (p[i] == find)
                return i;
        }
        return iEnd;
    }
    public static int FindSpaceChar(string p, int iBegin, int iEnd)
    {
        for (int i = iBegin; i < iEnd; i++)
        {
            if (IsSpaceChar(p[i]))
                return i;
        }
        return iEnd;
    }

    public static bool ToBool(string p, int iBegin, int iEnd)
    {
        int i = SkipSpaceChar(p, iBegin, iEnd);
        // Only the four letters "true" in any case, ending exactly at iEnd, count: " True" gives
        // true, but "true " or "yes" give false.
        if (i + 4 == iEnd && (p[i] == 't' || p[i] == 'T') && (p[i + 1] == 'r' || p[i + 1] == 'R') && (p[i + 2] == 'u' || p[i + 2] == 'U') && (p[i + 3] == 'e' || p[i + 3] == 'E'))
            return true;
        return false;
    }
    public static uint ToUInt(string p, int iBegin, int iEnd)
    {
        uint result = 0;

        int i = SkipSpaceChar(p, iBegin, iEnd);
        // An optional 0x or 0X prefix is skipped, but the digits are read as hexadecimal either
        // way, so "0x1F" and "1F" both give 31 and "10" gives 16.
        if (p[i] == '0' && i + 1 < iEnd && (p[i + 1] == 'x' || p[i + 1] == 'X'))
        {
            i += 2;
        }
        for (; i < iEnd; i++)
        {
            if (p[i] >= '0' && p[i] <= '9')
            {
                // Parsing stops quietly at the first non-hex character and returns what was read
                // so far.
                result = result * 16 + Convert.ToUInt32(p[i]) - Convert.ToUInt32('0');
            }
            else if (p[i] >= 'a' && p[i] <= 'f')
            {
                result = result * 16 + Convert.ToUInt32(p[i]) - Convert.ToUInt32('a') + 10;
            }
            else if (p[i] >= 'A' && p[i] <= 'F')
            {
                result = result * 16 + Convert.ToUInt32(p[i]) - Convert.ToUInt32('A') + 10;
            }
            else if (IsSpaceChar(p[i]))
            {
                break;
            }
            else { break; }
        }
        return result;
    }

    /// <summary>
    /// Lists each separator position in the range, then iEnd as a closing boundary unless the
    /// character at iEnd is itself a separator; e.g. "a,b" over 0..3 gives [1,3].
    /// </summary>
    public static List<int> Split(string p, int iBegin, int iEnd, char CharTag)
    {
        List<int> arraySplitPos = new List<int>();
        for (int i = iBegin; i < iEnd; i++)
        {
            if (p[i] == CharTag)
            {
                arraySplitPos.Add(i);
            }
        }
        if (iEnd == p.Length || p[iEnd] != CharTag)
        {
            arraySplitPos.Add(iEnd);
        }
        return arraySplitPos;
    }
    public static Vector3 ToVector3(string str, int iPosIndex, int Length)
    {
        List<int> arrayPos = StringUtility.Split(str, 0, Length, ',');
        // Split starts at 0, so the first comma opens the first number and any text before it is
        // skipped: "p,1,2,3" gives (1,2,3), while "1,2,3" has only three boundaries and gives
        // zero.
        if (arrayPos.Count == 4)
        {
            float fx = StringUtility.ToFloat(str, arrayPos[0] + 1, arrayPos[1]);
            float fy = StringUtility.ToFloat(str, arrayPos[1] + 1, arrayPos[2]);
            float fz = StringUtility.ToFloat(str, arrayPos[2] + 1, arrayPos[3]);
            return new Vector3(fx, fy, fz);
        }
        return new Vector3(0, 0, 0);
    }
    public static Vector2 ToVector2(string str, int iPosIndex, int Length)
    {
        List<int> arrayPos = StringUtility.Split(str, 0, Length, ',');
        // Same layout as ToVector3, with two numbers after a leading field, e.g. "p,1,2"; any
        // other count gives (0,0).
        if (arrayPos.Count == 3)
        {
            float fx = StringUtility.ToFloat(str, arrayPos[0] + 1, arrayPos[1]);
            float fy = StringUtility.ToFloat(str, arrayPos[1] + 1, arrayPos[2]);
            return new Vector2(fx, fy);
        }
        return new Vector2(0, 0);
    }

    public static int ToInt(string p, int iBegin, int iEnd)
    {
        int result = 0;
        int i = SkipSpaceChar(p, iBegin, iEnd);
        bool bNeg = false;
        // Only a leading '-' is recognized; digits stop at the first other character, e.g. "-42px"
        // gives -42.
        if (p[i] == '-')
        {
            bNeg = true;
            i++;
        }
        for (; i < iEnd; i++)
        {
            if (p[i] >= '0' && p[i] <= '9')
            {
                result = result * 10 + Convert.ToInt32(p[i]) - Convert.ToInt32('0');
            }
            else if (IsSpaceChar(p[i]))
            {
                break;
            }
            else
                break;
        }
        if (bNeg)
            return 0 - result;
        return result;
    }
    /// <summary>
    /// Reads the digits as a whole number, then divides by 10 once for each digit after the
    /// point, up to the first other character; an exponent moves the point. For example "3.25" is
    /// read as 325, then divided twice to give 3.25.
    /// </summary>
    public static float ToFloat(string p, int iBegin, int iEnd)
    {
        int nPointLength = 0;

        int i = SkipSpaceChar(p, iBegin, iEnd);
        bool bNeg = false;
        if (p[i] == '-')
        {
            bNeg = true;
            i++;
        }
        double fResult = 0;
        for (; i < iEnd; i++)
        {
            if (p[i] == '.')
            {
                // Counts every character after the point; the adjustment below trims this to the
                // digits actually read.
                nPointLength = iEnd - i - 1;
            }
            else
            {
                if (p[i] < '0' || p[i] > '9')
                {
                    // Example "3.25f" over 0..5: the point sets 3, the 'f' at index 4 removes 1,
                    // leaving two divisions by 10.
                    if (nPointLength > 0)
                        nPointLength -= iEnd - i;
                    int iExp = i + 1 < iEnd && p[i + 1] == '+' ? i + 2 : i + 1;
                    // The exponent moves the point: "1.5e2" reads 15 with one decimal left, then
                    // subtracts 2, giving -1, so 15 is multiplied by 10 once to give 150.
                    if ((p[i] == 'e' || p[i] == 'E') && iExp < iEnd)
                        nPointLength -= ToInt(p, iExp, iEnd);
                    break;
                }
                fResult = fResult * 10 + (p[i] - '0');
            }
        }
        // Scaling is done in double and converted to float once at the end.
        while (nPointLength > 0)
        {
            fResult /= 10.0;
            nPointLength--;
        }
        while (nPointLength < 0)
        {
            fResult *= 10.0;
            nPointLength++;
        }
        return bNeg ? -(float)fResult : (float)fResult;
    }

    public static string SubstringSafe(string p, int iBegin, int iEnd, char charTag, ref int iNextPos)
    {
        int iSubBegin = SkipSpaceChar(p, iBegin, iEnd);
        int iSubEnd = iEnd;
        int inSubStr = 0;
        // inSubStr keeps bit 1 for an open double quote and bit 2 for an open single quote;
        // separators and whitespace count only when neither is open.
        for (int i = iSubBegin; i < iEnd; i++)
        {
            // Example: "\"a b\",c" with ',' returns a b without the quotes and sets iNextPos past
            // the comma.
            if (p[i] == '\"')
            {
                if ((inSubStr & 1) == 0)
                    inSubStr += 1;
                else
                    inSubStr -= 1;
            }
            else if (p[i] == '\'')
            {
                if ((inSubStr & 2) == 0)
                    inSubStr += 2;
                else
                    inSubStr -= 2;
            }
            else if (inSubStr == 0 && (p[i] == charTag || IsSpaceChar(p[i])))
            {
                iSubEnd = i;
                break;
            }
        }
        // The search for the separator after the token also skips quoted text.
        if (iSubEnd >= iEnd || p[iSubEnd] != charTag)
        {
            inSubStr = 0;
            for (int i = iSubEnd; i < iEnd; i++)
            {
                if (p[i] == '\"')
                {
                    if ((inSubStr & 1) == 0)
                        inSubStr += 1;
                    else
                        inSubStr -= 1;
                }
                else if (p[i] == '\'')
                {
                    if ((inSubStr & 2) == 0)
                        inSubStr += 2;
                    else
                        inSubStr -= 2;
                }
                else if (inSubStr == 0 && p[i] == charTag)
                {
                    iNextPos = i + 1;
                    break;
                }
            }
        }
        else
        {
            iNextPos = iSubEnd + 1;
        }
        if (iSubEnd == iSubBegin)
            return string.Empty;
        if (p[iSubBegin] == '\"' && p[iSubEnd - 1] == '\"')
            return p.Substring(iSubBegin + 1, iSubEnd - iSubBegin - 2);
        return p.Substring(iSubBegin, iSubEnd - iSubBegin);
    }

    public static string RemoveComments(string strSource)
    {
        if (strSource == null || strSource == string.Empty)
            return strSource;
        // Works as a state machine over block comments, line comments and quoted text; the text
        // between comments is copied into the shared builder.
        StringBuilder strBuilder = CoreGlobal.s_strBuilder;
        strBuilder.Length = 0;
        int iLastTokenPos = 0;
        bool inOneLineComment = false;
        bool inBlockComment = false;
        int inSubStr = 0;
        for (int i = 0; i < strSource.Length; i++)
        {
            if (inBlockComment)
            {
                if (strSource[i] == '*' && i + 1 < strSource.Length && strSource[i + 1] == '/')
                {
                    i++;
                    inBlockComment = false;
                    iLastTokenPos = i + 1;
                }
            }
            else if (inOneLineComment)
            {
                if (strSource[i] == '\r' || strSource[i] == '\n')
                {
                    if (strSource[i] == '\r' && i + 1 < strSource.Length && strSource[i + 1] == '\n')
                        i++;
                    // Copying resumes after the line break, so the break that ends a // comment is
                    // removed with it.
                    iLastTokenPos = i + 1;
                    inOneLineComment = false;
                }
            }
            else if (strSource[i] == '\"')
            {
                // Comment markers inside double- or single-quoted text are not treated as
                // comments.
                if ((inSubStr & 1) == 0)
                    inSubStr += 1;
                else
                    inSubStr -= 1;
            }
            else if (strSource[i] == '\'')
            {
                if ((inSubStr & 2) == 0)
                    inSubStr += 2;
                else
                    inSubStr -= 2;
            }
            else if (inSubStr == 0 && strSource[i] == '/')
            {
                if (i + 1 < strSource.Length && (strSource[i + 1] == '/' || strSource[i + 1] == '*'))
                {
                    // Copies the text from the last resume point up to the comment's opening
                    // marker.
                    if (i > iLastTokenPos)
                    {
                        strBuilder.EnsureCapacity(strSource.Length);
                        strBuilder.Append(strSource.Substring(iLastTokenPos, i - iLastTokenPos));
                        iLastTokenPos += 1;
                    }
                    i++;

                    if (strSource[i] == '/')
                        inOneLineComment = true;
                    else
                        inBlockComment = true;
                }
            }
        }
        // When iLastTokenPos never moved and no // comment is still open, the input string itself
        // is returned instead of the builder's copy.
        if (iLastTokenPos == 0 && inOneLineComment == false)
            return strSource;
        // The remaining text is appended only when no comment is still open, so an unclosed
        // comment removes everything after its marker.
        if (inOneLineComment == false && inBlockComment == false && iLastTokenPos <= strSource.Length)
        {
            strBuilder.Append(strSource.Substring(iLastTokenPos, strSource.Length - iLastTokenPos));
        }
        return strBuilder.ToString();
    }
    public static object Format(string str, Type type)
    {
        // A null type or string returns the text as is, so this check comes before the empty test
        // below.
        if (type == null || type == typeof(string))
        {
            return str;
        }
        else if (string.IsNullOrEmpty(str) || str.Length == 0)
        {
            // Empty text gives null for every non-string type.
            return null;
        }
        else if (type.IsEnum)
        {
            // Enum names are matched case-insensitively; an unknown name makes Enum.Parse throw.
            return Enum.Parse(type, str, true);
        }
        else if (type == typeof(uint))
        {
            return StringUtility.ToUInt(str, 0, str.Length);
        }
        else if (type == typeof(int))
        {
            return StringUtility.ToInt(str, 0, str.Length);
        }
        else if (type == typeof(float))
        {
            return StringUtility.ToFloat(str, 0, str.Length);
        }
        else if (type == typeof(bool))
        {
            return StringUtility.ToBool(str, 0, str.Length);
        }
        else if (type == typeof(Vector2))
        {
            return StringUtility.ToVector2(str, 0, str.Length);
        }
        else if (type.IsArray)
        {
            Type eleType = type.GetElementType();

            // Array elements are separated by ';' and converted with Convert.ChangeType, not with
            // the parsers above.
            string[] subStr = str.Split(new char[] { ';' });

            Array array = Array.CreateInstance(eleType, subStr.Length);

            for (int i = 0, c = subStr.Length; i < c; ++i)
            {
                array.SetValue(Convert.ChangeType(subStr[i], eleType), i);
            }

            return array;
        }
        // Types not handled above return null.
        return null;
    }

}
