using UnityEngine;

/// <summary>
/// Base of the scene scripts (GameScene, CharacterScene, EditorScene); the overrides call these
/// first.
/// </summary>
public class SceneBase : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
