using UnityEngine;

/// <summary>
/// Added to the Loading scene's object once the resources are up to date: it hands the game's
/// code to DllManager (which adds SDKController by name from it) and loads the First scene.
/// The game's code is this program's own assembly.
/// </summary>
public class AssemblyLoader : MonoBehaviour
{
    private const string FirstScene = "First";

    public void Start()
    {
        DllManager dll = Singleton<ToolHelper>.Instance.GetComponentNeed<DllManager>(gameObject);
        dll.InitAssembly(typeof(AssemblyLoader).Assembly);
        Application.LoadLevel(FirstScene);
    }
}
