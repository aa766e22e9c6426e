// Stand-in for the Unity engine (not Unity's code).
namespace UnityEngine.SceneManagement;

// The scripts name this namespace; scenes load through Application.LoadLevelAsync.
internal static class SceneManager
{
}
