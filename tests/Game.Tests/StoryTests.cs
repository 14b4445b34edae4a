/*
 * Drives stories from Lua from start to end. The constructor defines a Lua builder that parses
 * each step from its text into a StoryData. It also defines a message handler that logs every
 * Story* message as kind=value and answers the dialogue view by pulling lines. Tests start a
 * StoryEntry, advance frames through the fixture and compare the accumulated log with the exact
 * expected order. The handler and the NPC hook are Lua globals shared across tests, so each test
 * clears __OnLogicalMessage in its finally block and releases the objects it made.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Stories as the game's Lua runs them: a StoryData whose steps are read from the story text format
/// through each step's own Read, played by a StoryEntry, with Lua answering the story's messages.
/// </summary>
[Collection("Game")]
public class StoryTests
{
    /// <summary>
    /// Runs before each test: logs in, registers the two bundles the stories load, and redefines
    /// the Lua helpers. __RequestNpcObject is defined only when absent, so an existing one is kept.
    /// __OnRequestNpcObject is always replaced and creates the NPC with server ID 7700 plus its
    /// table ID, for example 7712 for table ID 12.
    /// </summary>
    public StoryTests(GameFixture game)
    {
        GameFixture.Login();
        World.Bundle("st_npc", ("st_npc.prefab", "body"));
        World.Bundle("st_fx", ("st_fx.prefab", "spark"));
        // The handler skips StoryGetDialogue, StoryWaitEvent and StoryJumpCmd, the messages the
        // tests send themselves, so the log holds only what the story emits. The pull loop ends
        // only when a StoryDialogueData with mFlag 0 arrives during one of its Notify calls. Lines
        // with flag 1 are kept as "tableID:text", for example "12:Halt".
        Lua(@"
            if not __RequestNpcObject then
                function __RequestNpcObject(tableID, serverID) return __OnRequestNpcObject(tableID, serverID) end
            end
            -- A story built from its text: each step is a Script_* type reading its own lines.
            function __StoryOf(name, steps)
                local data = CS.StoryEditor.StoryData()
                data.mStoryName = name
                for _, s in ipairs(steps) do
                    local step = CS.StoryEditor[s[1]]()
                    local bytes = CS.System.Text.Encoding.UTF8:GetBytes(s[2])
                    step:Read(CS.System.IO.StreamReader(CS.System.IO.MemoryStream(bytes)))
                    data.mStoryDataList:Add(step)
                end
                return data
            end
            __story_log = {}
            function __OnLogicalMessage(kind, value)
                if string.sub(kind, 1, 5) ~= 'Story' or kind == 'StoryGetDialogue' or kind == 'StoryWaitEvent' or kind == 'StoryJumpCmd' then return end
                local text = tostring(value)
                if kind == 'StoryShowUI' then text = value.mViewName
                elseif kind == 'StoryDialogueData' then text = value.mStrDialogue end
                __story_log[#__story_log + 1] = kind .. '=' .. text
                if kind == 'StoryShowUI' and value.mViewName == 'StoryDialogueView' then
                    -- The dialogue view pulls its lines until an empty one comes back.
                    __story_lines = {}
                    repeat
                        CS.LogicalMessageNotify.Instance:Notify('StoryGetDialogue', value.mStoryName .. '#' .. value.mGUID)
                    until __story_last == 0
                elseif kind == 'StoryDialogueData' then
                    __story_last = value.mFlag
                    if value.mFlag == 1 then __story_lines[#__story_lines + 1] = value.mModelTableID .. ':' .. value.mStrDialogue end
                end
            end
            function __OnRequestNpcObject(tableID, serverID)
                return CS.LogicObjectManager.Instance:CreateNPC(tableID, 7700 + tableID, 'st_npc')
            end");
    }

    /// <summary>
    /// Joins the Lua log with ';' into a global and reads it back, so each call sees every message
    /// logged so far; RunUntil predicates call it on every frame they check.
    /// </summary>
    static string Log() { Lua("__story_all = table.concat(__story_log, ';')"); return G<string>("__story_all"); }

    [Fact]
    public void LuaStoryRunsItsStepsInTimeOrderWaitsForItsEventAndEnds()
    {
        // The camera and local player are reused when present. __story_own records whether this
        // test made the player, so cleanup releases only its own. The steps start at 0, 0.1, 0.2,
        // 0.3, 0.4 and 0.45 s (field mSatrtTime) with GUIDs 1, 2, 4, 5, 6 and 7. The created model
        // has game ID 1200003, which the test later looks up.
        Lua(@"
            -- The scene's main camera (made here when no test has made one yet).
            local main = CS.UnityEngine.Camera.main
            local cam = main and main.gameObject or CS.UnityEngine.GameObject('Main Camera')
            if not main then cam:AddComponent(typeof(CS.UnityEngine.Camera)) cam.tag = 'MainCamera' end
            __story_cam = cam
            -- The local player (made here when no test has made one yet).
            __story_own = CS.PlayerObject.LocalPlayer == nil
            __story_hero = CS.PlayerObject.LocalPlayer or CS.LogicObjectManager.Instance:CreatePlayer(1101, 7801, true, 'st_npc')
            __story = CS.StoryEditor.StoryEntry()
            __story:SetData(__StoryOf('Intro', {
                { 'Script_CameraControlData', 'mEditorPos_0|mGUID_1|mEType_CameraControl|mSatrtTime_0|mTips_cam\n' ..
                    'mLookType_Fixed|mEaseType_linear|mLoopType_Once|mDelay_0|mDuration_0.2|mFlash_True|mModelGameID_0\n' ..
                    'mRotation|10_20_0\nCount_2\n0_5_-10\n0_5_0\n' },
                { 'Script_ModelCreateData', 'mEditorPos_1|mGUID_2|mEType_ModelCreate|mSatrtTime_0.1|mTips_npc\nCount_1\n' ..
                    'mGUID_3|mStartTime_0|mModelTableID_12|mModelGameID_1200003|mSpeed_2|mHeightFixed_True|mVisible_True|mIsJump_True|mJob_0\n' ..
                    'mPos|1_0_2#mAspect|0_90_0\n' },
                { 'Script_DialogueData', 'mEditorPos_2|mGUID_4|mEType_Dialogue|mSatrtTime_0.2|mTips_talk\n' ..
                    'mEDialogueType_TextStory|mStoryName_Intro|mSpaceTime_2\nCount_2\n' ..
                    'mModelTableID_12|mSoundID_0|mDelay_0|mStrDialogue_Halt\nmModelTableID_1101|mSoundID_9|mDelay_1|mStrDialogue_Why\n' },
                { 'Script_WaitEventData', 'mEditorPos_3|mGUID_5|mEType_WaitEvent|mSatrtTime_0.3|mTips_wait\nmWaitEventName_DoorOpen|mStoryName_Intro\n' },
                { 'Script_PlayerLockActionData', 'mEditorPos_4|mGUID_6|mEType_PlayerLockAction|mSatrtTime_0.4|mTips_lock\nmIsLock_True\n' },
                { 'Script_PlayEffectData', 'mEditorPos_5|mGUID_7|mEType_PlayEffect|mSatrtTime_0.45|mTips_fx\n' ..
                    'mEffectName|st_fx#mDuration|5#mIsStartEffect|False#mStoryName|Intro#mModelGameID|100007#mSoundID|7#mDelay|0.5\n' ..
                    'mPos|3_0_4#mForward|0_0_0\n' } }))
            __story:Start()");
        var cam = G<GameObject>("__story_cam");
        var hero = G<PlayerObject>("__story_hero");
        try
        {
            // Up to the wait step, which pauses the story until its event comes.
            Assert.True(GameFixture.RunUntil(() => Log().EndsWith("StoryPause=Intro"), 100) >= 0, Log());
            // Thirty more frames show the story really stays paused: the exact comparison that
            // follows fails if anything was logged after StoryPause.
            Frames(30);
            // Camera (1) and model (2) steps run, then the dialogue step (4) shows its view. The
            // handler logs that view before pulling 'Halt', then sound 9 with delay 1 and 'Why',
            // then an empty line (flag 0) that ends the pull. The wait step (5) then pauses the
            // story.
            Assert.Equal("StoryStart=Intro;StoryCmdExe=Intro|1;StoryCmdExe=Intro|2;StoryCmdExe=Intro|4;StoryShowUI=StoryDialogueView;"
                + "StoryDialogueData=Halt;StorySound=9|1;StoryDialogueData=Why;StoryDialogueData=;StoryCmdExe=Intro|5;StoryPause=Intro", Log());
            // Only flag-1 lines were collected, as speaker table ID and text, so the empty closing
            // line is absent.
            Lua("__story_all = table.concat(__story_lines, ',')");
            Assert.Equal("12:Halt,1101:Why", G<string>("__story_all"));
            // The camera takes the step's mRotation 10_20_0 exactly. Its z lying between -3 and 0
            // shows it has gone most of the way from the first point's -10 to the second point's
            // 0.
            Assert.True(Vector3.Distance(new Vector3(10, 20, 0), cam.transform.localEulerAngles) < 1e-3f);
            Assert.InRange(cam.transform.position.z, -3f, 0f);
            // The NPC is found by the model's game ID and stands at the step's mPos 1_0_2.
            var npc = LogicObjectManager.Instance.FindObjectFromClientGUID(1200003);
            Assert.NotNull(npc);
            Assert.Equal(new Vector3(1, 0, 2), npc.GetPosition());
            // The lock step comes after the wait, so the player must not be locked yet.
            Assert.False(hero.IsLockAction);

            // The event continues the story: the player is locked, the effect plays with its sound, and the story ends.
            Lua("CS.LogicalMessageNotify.Instance:Notify('StoryWaitEvent', 'DoorOpen')");
            // The story's clock goes on from its pause, so the lock step, 0.1 s after the wait, comes within a few frames.
            Assert.True(GameFixture.RunUntil(() => Log().Contains("StoryCmdExe=Intro|6"), 10) >= 0, Log());
            Assert.True(GameFixture.RunUntil(() => Log().EndsWith("StoryStop=Intro"), 100) >= 0, Log());
            // After StoryContinue, the lock (6) and effect (7) steps run. The effect's StorySound
            // carries its mSoundID 7 and mDelay 0.5. StoryJumpView is shown before StoryStop.
            Assert.EndsWith("StoryPause=Intro;StoryContinue=Intro;StoryCmdExe=Intro|6;StoryCmdExe=Intro|7;StoryShowUI=StoryJumpView;StorySound=7|0.5;StoryStop=Intro", Log());
            Assert.True(hero.IsLockAction);
            // The effect is registered under its story name and mModelGameID 100007, at its mPos
            // 3_0_4.
            var fx = StoryEditor.StoryObjectController.Instance.FindObjectByGUID("Intro", 100007) as Effect.EffectObject;
            Assert.NotNull(fx);
            Assert.Equal(new Vector3(3, 0, 4), fx.Position);
        }
        finally
        {
            // Runs even when an assertion fails. It stops logging, releases the NPC and unlocks
            // the player. It releases and unsets the local player only if this test created it, so
            // later tests do not inherit it.
            Lua(@"
                __OnLogicalMessage = nil
                local npc = CS.LogicObjectManager.Instance:FindObjectFromClientGUID(1200003)
                if npc then npc:Release() end
                __story_hero:UnlockAction()
                if __story_own then __story_hero:Release() CS.PlayerObject.LocalPlayer = nil end");
        }
    }

    [Fact]
    public void AJumpSkipsTheStepsBeforeItsTargetAndClearsWhatTheyMade()
    {
        // Steps start at 0, 5 and 6 s with GUIDs 1, 3 and 4. The jump message 'Skip#4' names the
        // story and the sound step's GUID, so the five-second dialogue lies between the start and
        // the target.
        Lua(@"
            __story_log = {}
            __story = CS.StoryEditor.StoryEntry()
            __story:SetData(__StoryOf('Skip', {
                { 'Script_ModelCreateData', 'mEditorPos_0|mGUID_1|mEType_ModelCreate|mSatrtTime_0|mTips_npc\nCount_1\n' ..
                    'mGUID_2|mStartTime_0|mModelTableID_13|mModelGameID_1300002|mSpeed_2|mHeightFixed_True|mVisible_True|mIsJump_True|mJob_0\n' ..
                    'mPos|0_0_0#mAspect|0_0_0\n' },
                { 'Script_DialogueData', 'mEditorPos_1|mGUID_3|mEType_Dialogue|mSatrtTime_5|mTips_talk\n' ..
                    'mEDialogueType_TextStory|mStoryName_Skip|mSpaceTime_2\nCount_1\nmModelTableID_13|mSoundID_0|mDelay_0|mStrDialogue_Long\n' },
                { 'Script_SoundData', 'mEditorPos_2|mGUID_4|mEType_Sound|mSatrtTime_6|mTips_end\nmSoundID_8|mDelay_0\n' } }))
            __story:Start()");
        try
        {
            // The jump is sent only once the model step has made its NPC, so there is something
            // for it to clear.
            Assert.True(GameFixture.RunUntil(() => LogicObjectManager.Instance.FindObjectFromClientGUID(1300002) != null, 20) >= 0);
            Lua("CS.LogicalMessageNotify.Instance:Notify('StoryJumpCmd', 'Skip#4')");
            Assert.True(GameFixture.RunUntil(() => Log().EndsWith("StoryStop=Skip"), 20) >= 0, Log());
            // Only steps 1 and 4 executed: the dialogue (3) was never logged. The target's sound 8
            // with delay 0 played, and the story stopped well inside 20 frames instead of waiting
            // six seconds.
            Assert.Equal("StoryStart=Skip;StoryCmdExe=Skip|1;StoryCmdExe=Skip|4;StoryShowUI=StoryJumpView;StorySound=8|0;StoryStop=Skip", Log());
            // The NPC made by the step before the jump target is gone afterwards.
            Assert.Null(LogicObjectManager.Instance.FindObjectFromClientGUID(1300002));
        }
        finally
        {
            // Releases the NPC if the jump left it, and stops logging for later tests.
            Lua(@"
                __OnLogicalMessage = nil
                local npc = CS.LogicObjectManager.Instance:FindObjectFromClientGUID(1300002)
                if npc then npc:Release() end");
        }
    }
}
