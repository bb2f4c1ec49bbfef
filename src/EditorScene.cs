using UnityEngine;

/// <summary>
/// The level editor's scene; this code holds only the part GameManager uses: the map under
/// MapRoot, and the registration that turns the game mode off.
/// </summary>
public class EditorScene : SceneBase
{
    private GameObject mMapRoot;
    private GameWorldMap mMapRoot_GameWorldMap;

    public GameObject ccMapRoot { get { if (!mMapRoot) mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MapRoot"); return mMapRoot; } }
    public GameWorldMap ccMapRoot_GameWorldMap { get { if (mMapRoot_GameWorldMap == null) mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); return mMapRoot_GameWorldMap; } }

    protected override void Awake()
    {
        base.Awake();
        GameManager.getInstance().SetEditorScene(this);
    }
}
