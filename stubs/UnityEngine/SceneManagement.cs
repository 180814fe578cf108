// Stand-in for Unity's UnityEngine.SceneManagement: scenes are loaded by build index from the build
// list that the host registers; a load happens at the end of the frame, as in Unity.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; private set; }
        public string name { get; private set; }
        public Scene(int buildIndex, string name) : this() { this.buildIndex = buildIndex; this.name = name; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.activeScene; }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex, null); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLoad(sceneBuildIndex, op);
            return op;
        }
    }
}
