// Stand-in for the engine's UnityEngine.SocialPlatforms, which the game only imports.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
