/// <summary>
/// Started with the other managers; no prefab is asked of it yet.
/// </summary>
public class PrefabManager : SingletonMono<PrefabManager>
{
}
