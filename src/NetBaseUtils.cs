/*
 * Converts between strings and fixed-width byte fields for network packets, and between client and
 * server yaw angles. ReadCharArray and WriteCharArray move a field of len bytes through an
 * ISerializer using the shared 255-entry scratch buffers, with UTF-8 and zero padding.
 * ByteBuffToString and StringToByteBuff instead map one byte to one char. The angle converters
 * rotate a reference axis by the yaw and measure it from the other side's axis with angle_Y360.
 */
using UnityEngine;
using System;
using System.Text;


public static class NetBaseUtils
{
    
    public const int WORLD_NAME_LEN = 17;//世界名
    public const int SERVER_NAME_LEN = 17;//服务器名
    public const int MAP_NAME_LEN = 31;//地图名d
    public const int PLATFORM_NAME_LEN = 21;//平台名
    public const int ACCOUNT_NAME_LEN = 41;//帐号名
    public const int PLAYER_TOKEN_LEN = 33;//玩家令牌
    public const int ACTOR_NAME_LEN = 61;//角色名
    public const int NPC_NAME_LEN = 61;//NPC的名字
    public const int FACTION_NAME_LEN = 61;//帮派名
    public const int USER_PASS_LEN = 16;//用户密码

    public const int MAX_LOGIC_DATA_LEN = 4000;                          // Logic pack max length

    // utf8 byte buff to string
    public static string UTF8ByteBuffToString(byte[] buff, int iDataLength)
    {
        int i = System.Text.Encoding.UTF8.GetDecoder().GetCharCount(buff, 0, iDataLength);
        // Decodes into the shared s_CharArrays, so the text must fit in its 255 chars; the
        // returned string copies the first iCharCount of them.
        int iCharCount = System.Text.Encoding.UTF8.GetDecoder().GetChars(buff, 0, iDataLength, s_CharArrays, 0);

        return new string(s_CharArrays, 0, iCharCount);
    }

    // string to utf8 byte buff
    public static void StringToUTF8ByteBuff(String str, byte[] buff)
    {
        char[] chars = str.ToCharArray();
        System.Text.Encoding.UTF8.GetEncoder().GetBytes(chars, 0, str.Length, buff, 0, false);
    }

    static byte[] s_ByteArrays = new byte[255];
    static char[] s_CharArrays = new char[255];

    public static string ReadCharArray(ISerializer sr, int len)
    {
        sr.Serialize(s_ByteArrays,0, len);

        // The field is zero-padded: for bytes 'a','b',0,... with len 17, the first zero is at 2
        // and the result is "ab".
        int index = 0;
        for (int i = 0; i < len; i ++ )
        {
            if (s_ByteArrays[i] == 0)
            {
                index = i;
                break;
            }
        }

        return UTF8ByteBuffToString(s_ByteArrays, index);
    }

    public static void WriteCharArray(ISerializer sr, string str, int len)
    {
        // Clearing the whole buffer first leaves every byte after the encoded text zero, so "ab"
        // with len 17 goes out as 'a','b' and 15 zero bytes.
        Array.Clear(s_ByteArrays, 0, s_ByteArrays.Length);

        StringToUTF8ByteBuff(str, s_ByteArrays);
        sr.Serialize(s_ByteArrays, 0, len);
    }



    // byte buff to string
    public static string ByteBuffToString(byte[] buff)
    {
        // The shared builder is reset before reuse; each byte becomes the char with the same code,
        // stopping at the first zero or the end of buff.
        CoreGlobal.s_strBuilder.Length = 0;
        for (int i = 0; i < buff.Length; i++)
        {
            if (buff[i] == 0)
            {
                break;
            }
            CoreGlobal.s_strBuilder.Append((char)buff[i]);
        }

        return CoreGlobal.s_strBuilder.ToString();
    }

    // string to byte buff
    public static void StringToByteBuff(string str, byte[] buff)
    {
        // Keeps only the low byte of each char and stops at the shorter length; bytes of buff past
        // the string stay as they were.
        int iCopyLen = Mathf.Min(str.Length, buff.Length);

        for ( int i = 0; i < iCopyLen; i++ )
        {
            buff[i] = (byte)str[i];
        }
    }


    static public float angle_Y360(Vector3 from_, Vector3 to_) 
    {
		// Vector3.Angle gives only 0 to 180, so the sign of the cross product's y picks the side:
		// from right to forward the cross is (0,-1,0), giving 360 - 90 = 270.
		if(Vector3.Cross(from_, to_).y > 0){
			return Vector3.Angle(from_, to_);
			}
		else{
			return 360-Vector3.Angle(from_,to_);
		} 
	}
    // 客户端和服务器端 朝向相反
    static public float AngleToServer(float value)
    {
        Vector3 toVector = Vector3.forward;

        Quaternion rotate = Quaternion.Euler(0, value, 0);

        toVector = rotate * toVector;

        // Client yaw 180 turns forward into back (0,0,-1); its cross with right has y 1, so the
        // server angle is 90.
        return angle_Y360(Vector3.right, toVector);
    }

    static public float AngleToClient(float value)
    {
        Vector3 toVector = Vector3.right;

        Quaternion rotate = Quaternion.Euler(0, value, 0);

        toVector = rotate * toVector;

        return angle_Y360(Vector3.forward, toVector);
    }

}
