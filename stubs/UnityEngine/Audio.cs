// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip. Nothing is heard; a blank clip has
// no length, so a one-shot ends at once and a looping sound plays until stopped.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool bPlaying;

		public bool isPlaying { get { return bPlaying && clip != null && (loop || clip.length > 0); } }
		public void Play() { bPlaying = true; }
		public void Stop() { bPlaying = false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads a scene at the end of this frame: the current scene's objects go, then the host builds it.</summary>
		public static void LoadScene(string sceneName) { Engine.strSceneToLoad = sceneName; }
	}
}
