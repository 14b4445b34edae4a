/*
 * Builds event payloads for the logic notification system without allocating on each call. The
 * static LogicSourceNotifyData class keeps one instance of each payload type. Its G overloads,
 * chosen by argument types, overwrite that instance's fields and return it as LogicNotifyDataBase.
 * Because the same object is handed out every time, a payload stays valid only until the next call
 * to the same overload. A receiver that needs the values later must copy them rather than keep the
 * reference.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Payload carrying a creature, a point, a time and an integer type. It is filled by the
/// four-argument G overload that takes CreatureObject and Vector3.
/// </summary>
public class LogicSourceNotifyData1 : LogicNotifyDataBase
{
    public CreatureObject Owner;
    public Vector3 Point = Vector3.zero;
    public float time = 0f;
    public int type = 0;
}
public class LogicSourceNotifyData2 : LogicNotifyDataBase
{
    public CreatureObject Owner;
    public bool bRun;
    /// <summary>
    /// Holds the caller's list by reference, so later changes to that list show through this
    /// payload.
    /// </summary>
    public List<Vector3> points;
    public int count;
}
public class LogicSourceNotifyData5 : LogicNotifyDataBase
{
    /// <summary>
    /// The flags default to true, but the G overload assigns all nine, so these defaults only
    /// matter before its first call.
    /// </summary>
    public bool mNPC = true;
    public bool mMonster = true;
    public bool mBoss = true;
    public bool mPets = true;
    public bool mCountry = true;
    public bool mPlayerInfo = true;
    public bool mOtherPlayer = true;
    public bool mOtherPlayerEffect = true;
    public bool mUI = true;
}
public class LogicSourceNotifyData6 : LogicNotifyDataBase
{
    public string mViewName = string.Empty;
    public int mEDialogueType = 0;
    public string mStoryName = string.Empty;
    public float mGUID = 0.0f;
    public float mSpaceTime = 0.0f;
}
public class LogicSourceNotifyData7 : LogicNotifyDataBase
{
    public ulong mModelGameID = 0;
    public float mDuraTime = 0.0f;
    public string mBubbleText = string.Empty;
}
public class LogicSourceNotifyData8 : LogicNotifyDataBase
{
    public string mViewName = string.Empty;
    public float mDuraTime = 0.0f;
    public string mBossChineseName = string.Empty;
    public string mBossEnglishName = string.Empty;
}
public class LogicSourceNotifyData9 : LogicNotifyDataBase
{
    public string mStoryName = string.Empty;
    public int mModelTableID = 0;
    public string mStrDialogue = string.Empty;
    public int mFlag = 0;
}
public class LogicSourceNotifyData10 : LogicNotifyDataBase
{
    public string mViewName = string.Empty;
    public string mStoryName = string.Empty;
    public int mJumpGUID = 0;
    public bool mIsShow = true;
}
public class LogicSourceNotifyData11 : LogicNotifyDataBase
{
    public string mViewName = string.Empty;
    public int mTypeValue = 0;
}

public struct IntBoxing
{
    public int Value;
    public IntBoxing(int value)
    {
        Value = value;
    }
}

public static class LogicSourceNotifyData
{
    /// <summary>
    /// One shared instance per payload type, created once when the class is initialised and reused
    /// by every call.
    /// </summary>
    static LogicSourceNotifyData1 notifyData1 = new LogicSourceNotifyData1();
    static LogicSourceNotifyData2 notifyData2 = new LogicSourceNotifyData2();
    static LogicSourceNotifyData5 notifyData5 = new LogicSourceNotifyData5();
    static LogicSourceNotifyData6 notifyData6 = new LogicSourceNotifyData6();
    static LogicSourceNotifyData7 notifyData7 = new LogicSourceNotifyData7();
    static LogicSourceNotifyData8 notifyData8 = new LogicSourceNotifyData8();
    static LogicSourceNotifyData9 notifyData9 = new LogicSourceNotifyData9();
    static LogicSourceNotifyData10 notifyData10 = new LogicSourceNotifyData10();
    static LogicSourceNotifyData11 notifyData11 = new LogicSourceNotifyData11();
    /// <summary>
    /// Overwrites all four fields of the shared notifyData1 and returns it. Calling it again, even
    /// from a receiver of the first payload, changes what the first caller holds.
    /// </summary>
    public static LogicNotifyDataBase G(CreatureObject obj, Vector3 Point, float time, int type)
    {
        notifyData1.Owner = obj;
        notifyData1.Point = Point;
        notifyData1.time = time;
        notifyData1.type = type;
        return notifyData1;
    }
    /// <summary>
    /// Overload resolution picks this one by its bool and List&lt;Vector3&gt; arguments; points is
    /// stored as the same list object.
    /// </summary>
    public static LogicNotifyDataBase G(CreatureObject obj, bool bRun, List<Vector3> points, int count)
    {
        notifyData2.Owner = obj;
        notifyData2.bRun = bRun;
        notifyData2.points = points;
        notifyData2.count = count;
        return notifyData2;
    }
    public static LogicNotifyDataBase G(bool mNPC, bool mMonster, bool mBoss, bool mPets,
      bool mCountry, bool mPlayerInfo, bool mOtherPlayer, bool mOtherPlayerEffect, bool mUI)
    {
        notifyData5.mNPC = mNPC;
        notifyData5.mMonster = mMonster;
        notifyData5.mBoss = mBoss;
        notifyData5.mPets = mPets;
        notifyData5.mCountry = mCountry;
        notifyData5.mPlayerInfo = mPlayerInfo;
        notifyData5.mOtherPlayer = mOtherPlayer;
        notifyData5.mOtherPlayerEffect = mOtherPlayerEffect;
        notifyData5.mUI = mUI;
        return notifyData5;
    }
    /// <summary>
    /// Both mGUID and mSpaceTime are floats here, so an int argument converts implicitly. This is
    /// the only overload with five parameters, which keeps it apart from the four-argument ones
    /// that also start with a string.
    /// </summary>
    public static LogicNotifyDataBase G(string mViewName, int mEDialogueType, string mStoryName, float mGUID, float mSpaceTime)
    {
        notifyData6.mViewName = mViewName;
        notifyData6.mEDialogueType = mEDialogueType;
        notifyData6.mStoryName = mStoryName;
        notifyData6.mGUID = mGUID;
        notifyData6.mSpaceTime = mSpaceTime;
        return notifyData6;
    }
    public static LogicNotifyDataBase G(ulong mModelGameID, float mDuraTime, string mBubbleText)
    {
        notifyData7.mModelGameID = mModelGameID;
        notifyData7.mDuraTime = mDuraTime;
        notifyData7.mBubbleText = mBubbleText;
        return notifyData7;
    }
    /// <summary>
    /// Argument order differs from the field order in LogicSourceNotifyData8: the duration comes
    /// last. Three overloads share a leading string, so the compiler tells them apart by the later
    /// types, which are string, string, float here.
    /// </summary>
    public static LogicNotifyDataBase G(string mViewName, string mBossChineseName, string mBossEnglishName, float mDuraTime)
    {
        notifyData8.mViewName = mViewName;
        notifyData8.mBossChineseName = mBossChineseName;
        notifyData8.mBossEnglishName = mBossEnglishName;
        notifyData8.mDuraTime = mDuraTime;
        return notifyData8;
    }
    /// <summary>
    /// Chosen for (string, int, string, int) arguments. For example, G("a", 1, "b", 2) lands here
    /// rather than in the data6 overload, which needs five arguments.
    /// </summary>
    public static LogicNotifyDataBase G(string mStoryName, int mModelTableID, string mStrDialogue, int mFlag)
    {
        notifyData9.mStoryName = mStoryName;
        notifyData9.mModelTableID = mModelTableID;
        notifyData9.mStrDialogue = mStrDialogue;
        notifyData9.mFlag = mFlag;
        return notifyData9;
    }
    /// <summary>
    /// Takes mIsShow before mJumpGUID, the reverse of the field order, so positional callers must
    /// pass the bool third.
    /// </summary>
    public static LogicNotifyDataBase G(string mViewName, string mStoryName, bool mIsShow, int mJumpGUID)
    {
        notifyData10.mViewName = mViewName;
        notifyData10.mStoryName = mStoryName;
        notifyData10.mIsShow = mIsShow;
        notifyData10.mJumpGUID = mJumpGUID;
        return notifyData10;
    }
    public static LogicNotifyDataBase G(string mViewName, int mTypeValue)
    {
        notifyData11.mViewName = mViewName;
        notifyData11.mTypeValue = mTypeValue;
        return notifyData11;
    }
}
