/*
 * Declares completion and name-lookup callback signatures for effects, for skill cooldown start
 * and for sound playback.
 */
namespace Effect
{
	public delegate void EffectEndCallback(object value);
	public delegate string GetEffectName(string name);
}


namespace Skill
{
	public delegate void StartCDNotify(CreatureObject gameObject, int iSkillID);
}

namespace Sound
{
	public delegate void SoundEndCallback(object value);
}
