/*
 * Finds scene objects by name under this scene's GameObject on first access and caches them with
 * their components: cameras, the map root, board, props, particle effects and the event system.
 * Awake registers the scene with GameManager, starts the background music and fills the scroll
 * grid with one entry per ItemManager item. It also wires the button callbacks and starts an
 * endlessly rotating copy of the skybox material. OnDestroy stops that rotation and destroys the
 * copy. Initialize makes the first in-use character item both the used and the selected one, loads
 * it, and for the default character shifts several panels and turns off two buttons' raycasts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class CharacterScene : SceneBase
{
	/// <summary>
	/// On first read, searches every child of this scene's GameObject for the name RoundCamera and
	/// caches the result. The `!` test uses Unity's object truthiness, so a destroyed object, or
	/// one never found, triggers a fresh search on the next read. A name that never matches costs a
	/// full hierarchy search on every access.
	/// </summary>
	public GameObject ccRoundCamera
	{
		get
		{
			if (!mRoundCamera)
			{
				mRoundCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RoundCamera");
			}
			return mRoundCamera;
		}
	}

	/// <summary>
	/// Reads through ccRoundCamera, so the RoundCamera object must exist when this is first read.
	/// The Transform is cached only once it is obtained.
	/// </summary>
	public Transform ccRoundCameraTransform
	{
		get
		{
			if (!mRoundCameraTransform)
			{
				mRoundCameraTransform = ccRoundCamera.transform;
			}
			return mRoundCameraTransform;
		}
	}

	/// <summary>
	/// Uses the same lazy search-and-cache as ccRoundCamera, for the child named MapRoot. Both
	/// Transform accessors below resolve through this property.
	/// </summary>
	public GameObject ccMapRoot
	{
		get
		{
			if (!mMapRoot)
			{
				mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MapRoot");
			}
			return mMapRoot;
		}
	}

	public Transform ccMapRootTransform
	{
		get
		{
			if (!mMapRootTransform)
			{
				mMapRootTransform = ccMapRoot.transform;
			}
			return mMapRootTransform;
		}
	}

	/// <summary>
	/// Returns the same component as ccMapRootTransform, because a GameObject's transform property
	/// and GetComponent&lt;Transform&gt;() both yield its single Transform. Each accessor keeps its
	/// own cache field, so either one can be used on its own.
	/// </summary>
	public Transform ccMapRoot_Transform
	{
		get
		{
			// The == null comparison on a UnityEngine.Object uses Unity's overloaded equality. It
			// therefore behaves like the `!` checks above and fetches again after the object is
			// destroyed.
			if (mMapRoot_Transform == null)
			{
				mMapRoot_Transform = ccMapRoot.GetComponent<Transform>();
			}
			return mMapRoot_Transform;
		}
	}

	/// <summary>
	/// Lazily found and cached child named BoardNode, with the same retry-on-missing behaviour as
	/// the other GameObject accessors.
	/// </summary>
	public GameObject ccBoardNode
	{
		get
		{
			if (!mBoardNode)
			{
				mBoardNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BoardNode");
			}
			return mBoardNode;
		}
	}

	public Transform ccBoardNodeTransform
	{
		get
		{
			if (!mBoardNodeTransform)
			{
				mBoardNodeTransform = ccBoardNode.transform;
			}
			return mBoardNodeTransform;
		}
	}

	/// <summary>
	/// Unlike stone05 through stone08, stone04 has no separate Transform property. Its Transform is
	/// reached only through ccstone04_Transform.
	/// </summary>
	public GameObject ccstone04
	{
		get
		{
			if (!mstone04)
			{
				mstone04 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "stone04");
			}
			return mstone04;
		}
	}

	public Transform ccstone04_Transform
	{
		get
		{
			if (mstone04_Transform == null)
			{
				mstone04_Transform = ccstone04.GetComponent<Transform>();
			}
			return mstone04_Transform;
		}
	}

	public MeshFilter ccstone04_MeshFilter
	{
		get
		{
			// GetComponent returns null when stone04 has no MeshFilter. A null result leaves the
			// cache empty, so GetComponent runs again on every read until the component exists.
			if (mstone04_MeshFilter == null)
			{
				mstone04_MeshFilter = ccstone04.GetComponent<MeshFilter>();
			}
			return mstone04_MeshFilter;
		}
	}

	public MeshRenderer ccstone04_MeshRenderer
	{
		get
		{
			if (mstone04_MeshRenderer == null)
			{
				mstone04_MeshRenderer = ccstone04.GetComponent<MeshRenderer>();
			}
			return mstone04_MeshRenderer;
		}
	}

	/// <summary>
	/// stone05 to stone08 and shu all share one layout: the GameObject, two equivalent Transform
	/// accessors, a MeshFilter and a MeshRenderer, each cached in its own field.
	/// </summary>
	public GameObject ccstone05
	{
		get
		{
			if (!mstone05)
			{
				mstone05 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "stone05");
			}
			return mstone05;
		}
	}

	public Transform ccstone05Transform
	{
		get
		{
			if (!mstone05Transform)
			{
				mstone05Transform = ccstone05.transform;
			}
			return mstone05Transform;
		}
	}

	public Transform ccstone05_Transform
	{
		get
		{
			if (mstone05_Transform == null)
			{
				mstone05_Transform = ccstone05.GetComponent<Transform>();
			}
			return mstone05_Transform;
		}
	}

	public MeshFilter ccstone05_MeshFilter
	{
		get
		{
			if (mstone05_MeshFilter == null)
			{
				mstone05_MeshFilter = ccstone05.GetComponent<MeshFilter>();
			}
			return mstone05_MeshFilter;
		}
	}

	public MeshRenderer ccstone05_MeshRenderer
	{
		get
		{
			if (mstone05_MeshRenderer == null)
			{
				mstone05_MeshRenderer = ccstone05.GetComponent<MeshRenderer>();
			}
			return mstone05_MeshRenderer;
		}
	}

	public GameObject ccstone06
	{
		get
		{
			if (!mstone06)
			{
				mstone06 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "stone06");
			}
			return mstone06;
		}
	}

	public Transform ccstone06Transform
	{
		get
		{
			if (!mstone06Transform)
			{
				mstone06Transform = ccstone06.transform;
			}
			return mstone06Transform;
		}
	}

	public Transform ccstone06_Transform
	{
		get
		{
			if (mstone06_Transform == null)
			{
				mstone06_Transform = ccstone06.GetComponent<Transform>();
			}
			return mstone06_Transform;
		}
	}

	public MeshFilter ccstone06_MeshFilter
	{
		get
		{
			if (mstone06_MeshFilter == null)
			{
				mstone06_MeshFilter = ccstone06.GetComponent<MeshFilter>();
			}
			return mstone06_MeshFilter;
		}
	}

	public MeshRenderer ccstone06_MeshRenderer
	{
		get
		{
			if (mstone06_MeshRenderer == null)
			{
				mstone06_MeshRenderer = ccstone06.GetComponent<MeshRenderer>();
			}
			return mstone06_MeshRenderer;
		}
	}

	public GameObject ccstone07
	{
		get
		{
			if (!mstone07)
			{
				mstone07 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "stone07");
			}
			return mstone07;
		}
	}

	public Transform ccstone07Transform
	{
		get
		{
			if (!mstone07Transform)
			{
				mstone07Transform = ccstone07.transform;
			}
			return mstone07Transform;
		}
	}

	public Transform ccstone07_Transform
	{
		get
		{
			if (mstone07_Transform == null)
			{
				mstone07_Transform = ccstone07.GetComponent<Transform>();
			}
			return mstone07_Transform;
		}
	}

	public MeshFilter ccstone07_MeshFilter
	{
		get
		{
			if (mstone07_MeshFilter == null)
			{
				mstone07_MeshFilter = ccstone07.GetComponent<MeshFilter>();
			}
			return mstone07_MeshFilter;
		}
	}

	public MeshRenderer ccstone07_MeshRenderer
	{
		get
		{
			if (mstone07_MeshRenderer == null)
			{
				mstone07_MeshRenderer = ccstone07.GetComponent<MeshRenderer>();
			}
			return mstone07_MeshRenderer;
		}
	}

	public GameObject ccstone08
	{
		get
		{
			if (!mstone08)
			{
				mstone08 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "stone08");
			}
			return mstone08;
		}
	}

	public Transform ccstone08Transform
	{
		get
		{
			if (!mstone08Transform)
			{
				mstone08Transform = ccstone08.transform;
			}
			return mstone08Transform;
		}
	}

	public Transform ccstone08_Transform
	{
		get
		{
			if (mstone08_Transform == null)
			{
				mstone08_Transform = ccstone08.GetComponent<Transform>();
			}
			return mstone08_Transform;
		}
	}

	public MeshFilter ccstone08_MeshFilter
	{
		get
		{
			if (mstone08_MeshFilter == null)
			{
				mstone08_MeshFilter = ccstone08.GetComponent<MeshFilter>();
			}
			return mstone08_MeshFilter;
		}
	}

	public MeshRenderer ccstone08_MeshRenderer
	{
		get
		{
			if (mstone08_MeshRenderer == null)
			{
				mstone08_MeshRenderer = ccstone08.GetComponent<MeshRenderer>();
			}
			return mstone08_MeshRenderer;
		}
	}

	/// <summary>
	/// Found by the literal child name shu, so renaming that object in the hierarchy means updating
	/// this string.
	/// </summary>
	public GameObject ccshu
	{
		get
		{
			if (!mshu)
			{
				mshu = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "shu");
			}
			return mshu;
		}
	}

	public Transform ccshuTransform
	{
		get
		{
			if (!mshuTransform)
			{
				mshuTransform = ccshu.transform;
			}
			return mshuTransform;
		}
	}

	public Transform ccshu_Transform
	{
		get
		{
			if (mshu_Transform == null)
			{
				mshu_Transform = ccshu.GetComponent<Transform>();
			}
			return mshu_Transform;
		}
	}

	public MeshFilter ccshu_MeshFilter
	{
		get
		{
			if (mshu_MeshFilter == null)
			{
				mshu_MeshFilter = ccshu.GetComponent<MeshFilter>();
			}
			return mshu_MeshFilter;
		}
	}

	public MeshRenderer ccshu_MeshRenderer
	{
		get
		{
			if (mshu_MeshRenderer == null)
			{
				mshu_MeshRenderer = ccshu.GetComponent<MeshRenderer>();
			}
			return mshu_MeshRenderer;
		}
	}

	/// <summary>
	/// Among the mesh objects here, Quad is the only one that also exposes a MeshCollider accessor
	/// next to its filter and renderer.
	/// </summary>
	public GameObject ccQuad
	{
		get
		{
			if (!mQuad)
			{
				mQuad = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Quad");
			}
			return mQuad;
		}
	}

	public Transform ccQuadTransform
	{
		get
		{
			if (!mQuadTransform)
			{
				mQuadTransform = ccQuad.transform;
			}
			return mQuadTransform;
		}
	}

	public Transform ccQuad_Transform
	{
		get
		{
			if (mQuad_Transform == null)
			{
				mQuad_Transform = ccQuad.GetComponent<Transform>();
			}
			return mQuad_Transform;
		}
	}

	public MeshFilter ccQuad_MeshFilter
	{
		get
		{
			if (mQuad_MeshFilter == null)
			{
				mQuad_MeshFilter = ccQuad.GetComponent<MeshFilter>();
			}
			return mQuad_MeshFilter;
		}
	}

	public MeshRenderer ccQuad_MeshRenderer
	{
		get
		{
			if (mQuad_MeshRenderer == null)
			{
				mQuad_MeshRenderer = ccQuad.GetComponent<MeshRenderer>();
			}
			return mQuad_MeshRenderer;
		}
	}

	/// <summary>
	/// Cached like the other component getters. If Quad has no MeshCollider, this returns null, and
	/// every later read calls GetComponent again.
	/// </summary>
	public MeshCollider ccQuad_MeshCollider
	{
		get
		{
			if (mQuad_MeshCollider == null)
			{
				mQuad_MeshCollider = ccQuad.GetComponent<MeshCollider>();
			}
			return mQuad_MeshCollider;
		}
	}

	/// <summary>
	/// tree01 exposes only its GameObject and Transform accessors, with no mesh or renderer
	/// lookups.
	/// </summary>
	public GameObject cctree01
	{
		get
		{
			if (!mtree01)
			{
				mtree01 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "tree01");
			}
			return mtree01;
		}
	}

	public Transform cctree01Transform
	{
		get
		{
			if (!mtree01Transform)
			{
				mtree01Transform = cctree01.transform;
			}
			return mtree01Transform;
		}
	}

	public Transform cctree01_Transform
	{
		get
		{
			if (mtree01_Transform == null)
			{
				mtree01_Transform = cctree01.GetComponent<Transform>();
			}
			return mtree01_Transform;
		}
	}

	/// <summary>
	/// Box007 follows the same mesh-object layout as the stones: GameObject, two Transform
	/// accessors, MeshFilter and MeshRenderer.
	/// </summary>
	public GameObject ccBox007
	{
		get
		{
			if (!mBox007)
			{
				mBox007 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Box007");
			}
			return mBox007;
		}
	}

	public Transform ccBox007Transform
	{
		get
		{
			if (!mBox007Transform)
			{
				mBox007Transform = ccBox007.transform;
			}
			return mBox007Transform;
		}
	}

	public Transform ccBox007_Transform
	{
		get
		{
			if (mBox007_Transform == null)
			{
				mBox007_Transform = ccBox007.GetComponent<Transform>();
			}
			return mBox007_Transform;
		}
	}

	public MeshFilter ccBox007_MeshFilter
	{
		get
		{
			if (mBox007_MeshFilter == null)
			{
				mBox007_MeshFilter = ccBox007.GetComponent<MeshFilter>();
			}
			return mBox007_MeshFilter;
		}
	}

	public MeshRenderer ccBox007_MeshRenderer
	{
		get
		{
			if (mBox007_MeshRenderer == null)
			{
				mBox007_MeshRenderer = ccBox007.GetComponent<MeshRenderer>();
			}
			return mBox007_MeshRenderer;
		}
	}

	/// <summary>
	/// The lookup uses this full string, so renaming the object in the hierarchy requires changing
	/// it here too.
	/// </summary>
	public GameObject ccIL3DN_Tree_Birch_01_Branch_LOD1
	{
		get
		{
			if (!mIL3DN_Tree_Birch_01_Branch_LOD1)
			{
				mIL3DN_Tree_Birch_01_Branch_LOD1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "IL3DN_Tree_Birch_01_Branch_LOD1");
			}
			return mIL3DN_Tree_Birch_01_Branch_LOD1;
		}
	}

	public Transform ccIL3DN_Tree_Birch_01_Branch_LOD1Transform
	{
		get
		{
			if (!mIL3DN_Tree_Birch_01_Branch_LOD1Transform)
			{
				mIL3DN_Tree_Birch_01_Branch_LOD1Transform = ccIL3DN_Tree_Birch_01_Branch_LOD1.transform;
			}
			return mIL3DN_Tree_Birch_01_Branch_LOD1Transform;
		}
	}

	public Transform ccIL3DN_Tree_Birch_01_Branch_LOD1_Transform
	{
		get
		{
			if (mIL3DN_Tree_Birch_01_Branch_LOD1_Transform == null)
			{
				mIL3DN_Tree_Birch_01_Branch_LOD1_Transform = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<Transform>();
			}
			return mIL3DN_Tree_Birch_01_Branch_LOD1_Transform;
		}
	}

	public MeshFilter ccIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter
	{
		get
		{
			if (mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter == null)
			{
				mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<MeshFilter>();
			}
			return mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter;
		}
	}

	public MeshRenderer ccIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer
	{
		get
		{
			if (mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer == null)
			{
				mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<MeshRenderer>();
			}
			return mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer;
		}
	}

	public GameObject ccflower02
	{
		get
		{
			if (!mflower02)
			{
				mflower02 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "flower02");
			}
			return mflower02;
		}
	}

	public Transform ccflower02Transform
	{
		get
		{
			if (!mflower02Transform)
			{
				mflower02Transform = ccflower02.transform;
			}
			return mflower02Transform;
		}
	}

	public Transform ccflower02_Transform
	{
		get
		{
			if (mflower02_Transform == null)
			{
				mflower02_Transform = ccflower02.GetComponent<Transform>();
			}
			return mflower02_Transform;
		}
	}

	public MeshFilter ccflower02_MeshFilter
	{
		get
		{
			if (mflower02_MeshFilter == null)
			{
				mflower02_MeshFilter = ccflower02.GetComponent<MeshFilter>();
			}
			return mflower02_MeshFilter;
		}
	}

	public MeshRenderer ccflower02_MeshRenderer
	{
		get
		{
			if (mflower02_MeshRenderer == null)
			{
				mflower02_MeshRenderer = ccflower02.GetComponent<MeshRenderer>();
			}
			return mflower02_MeshRenderer;
		}
	}

	public GameObject ccflower01
	{
		get
		{
			if (!mflower01)
			{
				mflower01 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "flower01");
			}
			return mflower01;
		}
	}

	public Transform ccflower01Transform
	{
		get
		{
			if (!mflower01Transform)
			{
				mflower01Transform = ccflower01.transform;
			}
			return mflower01Transform;
		}
	}

	public Transform ccflower01_Transform
	{
		get
		{
			if (mflower01_Transform == null)
			{
				mflower01_Transform = ccflower01.GetComponent<Transform>();
			}
			return mflower01_Transform;
		}
	}

	public MeshFilter ccflower01_MeshFilter
	{
		get
		{
			if (mflower01_MeshFilter == null)
			{
				mflower01_MeshFilter = ccflower01.GetComponent<MeshFilter>();
			}
			return mflower01_MeshFilter;
		}
	}

	public MeshRenderer ccflower01_MeshRenderer
	{
		get
		{
			if (mflower01_MeshRenderer == null)
			{
				mflower01_MeshRenderer = ccflower01.GetComponent<MeshRenderer>();
			}
			return mflower01_MeshRenderer;
		}
	}

	/// <summary>
	/// lightmesh uses the same mesh-object layout, with a cached MeshFilter and MeshRenderer.
	/// </summary>
	public GameObject cclightmesh
	{
		get
		{
			if (!mlightmesh)
			{
				mlightmesh = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "lightmesh");
			}
			return mlightmesh;
		}
	}

	public Transform cclightmeshTransform
	{
		get
		{
			if (!mlightmeshTransform)
			{
				mlightmeshTransform = cclightmesh.transform;
			}
			return mlightmeshTransform;
		}
	}

	public Transform cclightmesh_Transform
	{
		get
		{
			if (mlightmesh_Transform == null)
			{
				mlightmesh_Transform = cclightmesh.GetComponent<Transform>();
			}
			return mlightmesh_Transform;
		}
	}

	public MeshFilter cclightmesh_MeshFilter
	{
		get
		{
			if (mlightmesh_MeshFilter == null)
			{
				mlightmesh_MeshFilter = cclightmesh.GetComponent<MeshFilter>();
			}
			return mlightmesh_MeshFilter;
		}
	}

	public MeshRenderer cclightmesh_MeshRenderer
	{
		get
		{
			if (mlightmesh_MeshRenderer == null)
			{
				mlightmesh_MeshRenderer = cclightmesh.GetComponent<MeshRenderer>();
			}
			return mlightmesh_MeshRenderer;
		}
	}

	/// <summary>
	/// wind carries a ParticleSystem, its renderer and an Animator. Each is fetched separately from
	/// the same GameObject and cached in its own field.
	/// </summary>
	public GameObject ccwind
	{
		get
		{
			if (!mwind)
			{
				mwind = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "wind");
			}
			return mwind;
		}
	}

	public Transform ccwindTransform
	{
		get
		{
			if (!mwindTransform)
			{
				mwindTransform = ccwind.transform;
			}
			return mwindTransform;
		}
	}

	public Transform ccwind_Transform
	{
		get
		{
			if (mwind_Transform == null)
			{
				mwind_Transform = ccwind.GetComponent<Transform>();
			}
			return mwind_Transform;
		}
	}

	public ParticleSystem ccwind_ParticleSystem
	{
		get
		{
			if (mwind_ParticleSystem == null)
			{
				mwind_ParticleSystem = ccwind.GetComponent<ParticleSystem>();
			}
			return mwind_ParticleSystem;
		}
	}

	public ParticleSystemRenderer ccwind_ParticleSystemRenderer
	{
		get
		{
			if (mwind_ParticleSystemRenderer == null)
			{
				mwind_ParticleSystemRenderer = ccwind.GetComponent<ParticleSystemRenderer>();
			}
			return mwind_ParticleSystemRenderer;
		}
	}

	public Animator ccwind_Animator
	{
		get
		{
			if (mwind_Animator == null)
			{
				mwind_Animator = ccwind.GetComponent<Animator>();
			}
			return mwind_Animator;
		}
	}

	/// <summary>
	/// petal exposes its ParticleSystem and ParticleSystemRenderer but, unlike wind, no Animator
	/// accessor.
	/// </summary>
	public GameObject ccpetal
	{
		get
		{
			if (!mpetal)
			{
				mpetal = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "petal");
			}
			return mpetal;
		}
	}

	public Transform ccpetalTransform
	{
		get
		{
			if (!mpetalTransform)
			{
				mpetalTransform = ccpetal.transform;
			}
			return mpetalTransform;
		}
	}

	public Transform ccpetal_Transform
	{
		get
		{
			if (mpetal_Transform == null)
			{
				mpetal_Transform = ccpetal.GetComponent<Transform>();
			}
			return mpetal_Transform;
		}
	}

	public ParticleSystem ccpetal_ParticleSystem
	{
		get
		{
			if (mpetal_ParticleSystem == null)
			{
				mpetal_ParticleSystem = ccpetal.GetComponent<ParticleSystem>();
			}
			return mpetal_ParticleSystem;
		}
	}

	public ParticleSystemRenderer ccpetal_ParticleSystemRenderer
	{
		get
		{
			if (mpetal_ParticleSystemRenderer == null)
			{
				mpetal_ParticleSystemRenderer = ccpetal.GetComponent<ParticleSystemRenderer>();
			}
			return mpetal_ParticleSystemRenderer;
		}
	}

	/// <summary>
	/// huaban exposes only its GameObject and Transform accessors.
	/// </summary>
	public GameObject cchuaban
	{
		get
		{
			if (!mhuaban)
			{
				mhuaban = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "huaban");
			}
			return mhuaban;
		}
	}

	public Transform cchuabanTransform
	{
		get
		{
			if (!mhuabanTransform)
			{
				mhuabanTransform = cchuaban.transform;
			}
			return mhuabanTransform;
		}
	}

	public Transform cchuaban_Transform
	{
		get
		{
			if (mhuaban_Transform == null)
			{
				mhuaban_Transform = cchuaban.GetComponent<Transform>();
			}
			return mhuaban_Transform;
		}
	}

	public GameObject ccCanvasCamera
	{
		get
		{
			if (!mCanvasCamera)
			{
				mCanvasCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CanvasCamera");
			}
			return mCanvasCamera;
		}
	}

	public Transform ccCanvasCameraTransform
	{
		get
		{
			if (!mCanvasCameraTransform)
			{
				mCanvasCameraTransform = ccCanvasCamera.transform;
			}
			return mCanvasCameraTransform;
		}
	}

	public Transform ccCanvasCamera_Transform
	{
		get
		{
			if (mCanvasCamera_Transform == null)
			{
				mCanvasCamera_Transform = ccCanvasCamera.GetComponent<Transform>();
			}
			return mCanvasCamera_Transform;
		}
	}

	/// <summary>
	/// Returns the Camera component on the CanvasCamera object, or null (fetched again next time)
	/// if that object has none.
	/// </summary>
	public Camera ccCanvasCamera_Camera
	{
		get
		{
			if (mCanvasCamera_Camera == null)
			{
				mCanvasCamera_Camera = ccCanvasCamera.GetComponent<Camera>();
			}
			return mCanvasCamera_Camera;
		}
	}

	/// <summary>
	/// The EventSystem object exposes both its EventSystem and its StandaloneInputModule
	/// components, each cached separately.
	/// </summary>
	public GameObject ccEventSystem
	{
		get
		{
			if (!mEventSystem)
			{
				mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EventSystem");
			}
			return mEventSystem;
		}
	}

	public Transform ccEventSystemTransform
	{
		get
		{
			if (!mEventSystemTransform)
			{
				mEventSystemTransform = ccEventSystem.transform;
			}
			return mEventSystemTransform;
		}
	}

	public Transform ccEventSystem_Transform
	{
		get
		{
			if (mEventSystem_Transform == null)
			{
				mEventSystem_Transform = ccEventSystem.GetComponent<Transform>();
			}
			return mEventSystem_Transform;
		}
	}

	public EventSystem ccEventSystem_EventSystem
	{
		get
		{
			if (mEventSystem_EventSystem == null)
			{
				mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>();
			}
			return mEventSystem_EventSystem;
		}
	}

	public StandaloneInputModule ccEventSystem_StandaloneInputModule
	{
		get
		{
			if (mEventSystem_StandaloneInputModule == null)
			{
				mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>();
			}
			return mEventSystem_StandaloneInputModule;
		}
	}

	/// <summary>
	/// Sets the scene up in a fixed order: base setup and registration, populating the grid, wiring
	/// input, capturing initial UI state, then starting the skybox animation.
	/// </summary>
	protected override void Awake()
	{
		// The base Awake runs first, so any setup in SceneBase is done before this scene registers
		// itself or touches its UI.
		base.Awake();
		// Registers this instance with the GameManager singleton, so other code can reach the
		// scene once Awake has run.
		GameManager.getInstance().SetCharacterScene(this);
		SampleSound2D.PlayBackground("bgm_002", 1f, 1f);
		// Adds one grid entry per CItem, in the order ItemManager.Instance.cItems yields them. An
		// empty collection leaves the grid with no entries.
		foreach (CItem cItem in ItemManager.Instance.cItems)
		{
			ccScrollView_ScrollRectSwapperGrid.Add(cItem, true);
		}
		// The cell-creation handler is attached before ExcuteUpdate is called, so it is already in
		// place for that call.
		ccScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateCharacterItem;
		ccScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
		mAdsGotCash = (int)GlobalTemplate.Tem("AdsCash").value;
		// Assigning with = replaces any handler already stored in these callbacks rather than
		// adding to it.
		ccBackBtn_CustomButton.onClick = OnBackBtnClicked;
		// The five intro buttons respond to press and release rather than to a click, each through
		// a pair of onTouchBegin and onTouchEnd handlers.
		ccIntros01_CustomButton.onTouchBegin = OnIntros01TouchBegin;
		ccIntros01_CustomButton.onTouchEnd = OnIntros01TouchEnd;
		ccIntros02_CustomButton.onTouchBegin = OnIntros02TouchBegin;
		ccIntros02_CustomButton.onTouchEnd = OnIntros02TouchEnd;
		ccIntros03_CustomButton.onTouchBegin = OnIntros03TouchBegin;
		ccIntros03_CustomButton.onTouchEnd = OnIntros03TouchEnd;
		ccIntros04_CustomButton.onTouchBegin = OnIntros04TouchBegin;
		ccIntros04_CustomButton.onTouchEnd = OnIntros04TouchEnd;
		ccIntros05_CustomButton.onTouchBegin = OnIntros05TouchBegin;
		ccIntros05_CustomButton.onTouchEnd = OnIntros05TouchEnd;
		// The recover button is the only one here wired for touch begin, touch end and click
		// together.
		ccRecoverBtn_CustomButton.onTouchBegin = OnRecoverBtnTouchBegin;
		ccRecoverBtn_CustomButton.onTouchEnd = OnRecoverBtnTouchEnd;
		ccRecoverBtn_CustomButton.onClick = OnRecoverBtnClicked;
		ccUPStarBtn_CustomButton.onClick = OnUpStarBtnClicked;
		ccEquipBtn_CustomButton.onClick = OnEquipBtnClicked;
		ccPreviewBtn_CustomButton.onClick = OnPreviewBtnClicked;
		// Stores the ability image's colour as it is when Awake runs, before any code in this
		// method changes it.
		mAbilityProColor = ccAbilityPro_Image.color;
		RefreshCashLabel();
		// The preview intro label starts hidden.
		ccPreviewIntroLabel.SetActive(false);
		DoBtnScaleAction(ccPreviewBtnTransform, "PreviewBtnAction", false);
		// Wraps the loaded asset in new Material, so the rotation below changes a per-scene copy
		// and not the shared asset. OnDestroy destroys this same copy.
		RenderSettings.skybox = new Material(Resources.Load<Material>("Entities/Skybox/Skybox01"));
		// Resets rotation to 0 so each scene load starts the animation from the same angle.
		RenderSettings.skybox.SetFloat("_Rotation", 0f);
		// Animates _Rotation from 0 to 360 over 360 seconds with linear easing, about one degree
		// per second. For example, after 90 seconds it reads 90. A loop count of -1 repeats
		// forever, and Restart jumps back to 0 after each full turn.
		RenderSettings.skybox.DOFloat(360f, "_Rotation", 360f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
	}

	/// <summary>
	/// Tears down the skybox state created in Awake after running the base cleanup.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Kills the rotation tween before the material is destroyed, so the tween does not keep
		// writing to a destroyed object.
		RenderSettings.skybox.DOKill();
		// Destroys the material copy made in Awake. The copy was created with new, so nothing else
		// disposes of it.
		Destroy(RenderSettings.skybox);
		// Clears the global skybox so RenderSettings no longer points at the destroyed material.
		RenderSettings.skybox = null;
	}

	/// <summary>
	/// Selects the active character, loads it and refreshes the info panels, and adjusts the layout
	/// when that character is the default one.
	/// </summary>
	private void Initialize()
	{
		// The flag is set before the work below, so it already reads true while LoadCharacter and
		// UpdateInfos run.
		mIsInitialize = true;
		// Takes the first item whose mIsUse is set as both the used and the selected item, and
		// marks it selected.
		foreach (CharacterItem item in mItems)
		{
			if (item.mIsUse)
			{
				mUsedItem = item;
				mSelectItem = item;
				mSelectItem.Selected();
				// The break stops at the first in-use item, so later items flagged as in use are
				// ignored.
				break;
			}
		}
		// Relies on mSelectItem being set. If no item is in use, it keeps whatever value it held
		// before this call. Both indices end up equal, so the selected character starts out as the
		// one in use.
		mCharacterIndexUsed = mSelectItem.mCIndex;
		mCharacterIndexSelected = mCharacterIndexUsed;
		// LoadCharacter runs before UpdateInfos, and both run after the index fields above are
		// set.
		LoadCharacter();
		UpdateInfos();
		// Applies only when the chosen item is the default character. Otherwise the layout is left
		// as it is.
		if (mSelectItem.mIsDefaultCharacter)
		{
			// These are zero-duration tweens, so the intro layer moves to x = -150 and the two
			// nodes to local y = 120 without a visible animation.
			ccIntrosLayer_RectTransform.DOAnchorPosX(-150f, 0f);
			ccAbilityNodeTransform.DOLocalMoveY(120f, 0f);
			ccFragmentNodeTransform.DOLocalMoveY(120f, 0f);
			// Turning off raycastTarget stops the recover and up-star button images from receiving
			// pointer hits.
			ccRecoverBtn_Image.raycastTarget = false;
			ccUPStarBtn_Image.raycastTarget = false;
			// Setting offsetMax to zero puts the scroll layer's upper-right corner exactly on its
			// upper-right anchor.
			ccScrollLayer_RectTransform.offsetMax = Vector2.zero;
		}
	}
}
