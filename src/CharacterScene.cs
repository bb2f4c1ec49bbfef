/*
 * Holds cached references to the GameObjects, Transforms and components that make up
 * CharacterScene, a SceneBase subclass, along with the scene's own state fields. Two properties
 * resolve the scene's GameObject and Transform on first read and return the stored copies
 * afterwards. Every other binder field follows one pattern: a node's GameObject, its Transform,
 * then one field per component on that node, so a node with five components takes seven fields. UI
 * nodes carry RectTransform fields and 3D nodes plain Transform fields. Apart from the two
 * properties, nothing in this declaration assigns a field, so each starts at its C# default (null,
 * false, 0 or 0f) until set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterScene : SceneBase
{
	#region Binder Members

	/// <summary>
	/// Backing store for ccCharacterScene; it stays null until that getter first runs.
	/// </summary>
	private GameObject mCharacterScene;
	/// <summary>
	/// Backing store for ccCharacterSceneTransform; it is filled from ccCharacterScene, not
	/// straight from the component's transform.
	/// </summary>
	private Transform mCharacterSceneTransform;
	/// <summary>
	/// Lazily returns the GameObject this component sits on and stores it, so later reads skip
	/// Unity's gameObject lookup.
	/// </summary>
	public GameObject ccCharacterScene
	{
		get
		{
			// The comparison uses UnityEngine.Object's overloaded equality, so a destroyed cached
			// object also counts as null and sends control into the branch.
			if (mCharacterScene == null)
			{
				mCharacterScene = gameObject;
			}
			return mCharacterScene;
		}
	}
	/// <summary>
	/// Lazily returns the scene's Transform and stores it after the first read.
	/// </summary>
	public Transform ccCharacterSceneTransform
	{
		get
		{
			if (mCharacterSceneTransform == null)
			{
				// This goes through the ccCharacterScene property rather than mCharacterScene, so
				// reading this property first still fills both caches in the right order and never
				// dereferences a null field.
				mCharacterSceneTransform = ccCharacterScene.transform;
			}
			return mCharacterSceneTransform;
		}
	}
	/// <summary>
	/// A separate field from mCharacterSceneTransform. Neither property reads or writes it, so it
	/// keeps its own default until assigned.
	/// </summary>
	private Transform mCharacterScene_Transform;
	/// <summary>
	/// Typed as this class itself and named by the node-plus-component pattern. It is distinct from
	/// the this reference and holds null until assigned.
	/// </summary>
	private CharacterScene mCharacterScene_CharacterScene;
	/// <summary>
	/// Canvas node group: GameObject, Transform, RectTransform, then the Canvas, CanvasScaler and
	/// GraphicRaycaster found on that node.
	/// </summary>
	private GameObject mCanvas;
	private Transform mCanvasTransform;
	private RectTransform mCanvas_RectTransform;
	private Canvas mCanvas_Canvas;
	private CanvasScaler mCanvas_CanvasScaler;
	private GraphicRaycaster mCanvas_GraphicRaycaster;
	/// <summary>
	/// FullScreenEvent node pairs an Image with a UGUIEvent component. The Image gives the node a
	/// graphic area, and UGUIEvent is stored next to it.
	/// </summary>
	private GameObject mFullScreenEvent;
	private Transform mFullScreenEventTransform;
	private RectTransform mFullScreenEvent_RectTransform;
	private CanvasRenderer mFullScreenEvent_CanvasRenderer;
	private Image mFullScreenEvent_Image;
	private UGUIEvent mFullScreenEvent_UGUIEvent;
	/// <summary>
	/// UIRoot has only Transform and RectTransform fields, with no renderer or Image. Its node has
	/// no graphic components of its own.
	/// </summary>
	private GameObject mUIRoot;
	private Transform mUIRootTransform;
	private RectTransform mUIRoot_RectTransform;
	private GameObject mBottom;
	private Transform mBottomTransform;
	private RectTransform mBottom_RectTransform;
	private CanvasRenderer mBottom_CanvasRenderer;
	private Image mBottom_Image;
	/// <summary>
	/// Button nodes pair a CustomButton with a CanvasGroup. The same group shape repeats for
	/// RecoverBtn, UPStarBtn, BackBtn, Intros01 to Intros05 and PreviewBtn, so code that handles
	/// one of them can follow the same field names for the rest.
	/// </summary>
	private GameObject mEquipBtn;
	private Transform mEquipBtnTransform;
	private RectTransform mEquipBtn_RectTransform;
	private CanvasRenderer mEquipBtn_CanvasRenderer;
	private Image mEquipBtn_Image;
	private CustomButton mEquipBtn_CustomButton;
	private CanvasGroup mEquipBtn_CanvasGroup;
	/// <summary>
	/// Label nodes store a Text plus a Shadow. Some, such as CharacterName, PreviewIntroLabel and
	/// RareLabel, also keep an Outline, so not every label has the same set of effect fields.
	/// </summary>
	private GameObject mEquipBtnLabel;
	private Transform mEquipBtnLabelTransform;
	private RectTransform mEquipBtnLabel_RectTransform;
	private CanvasRenderer mEquipBtnLabel_CanvasRenderer;
	private Text mEquipBtnLabel_Text;
	private Shadow mEquipBtnLabel_Shadow;
	private GameObject mCharacterIntroBg;
	private Transform mCharacterIntroBgTransform;
	private RectTransform mCharacterIntroBg_RectTransform;
	private CanvasRenderer mCharacterIntroBg_CanvasRenderer;
	private Image mCharacterIntroBg_Image;
	/// <summary>
	/// These fields spell the node CharacterInroLabel. Any code or lookup that refers to them must
	/// use that exact spelling.
	/// </summary>
	private GameObject mCharacterInroLabel;
	private Transform mCharacterInroLabelTransform;
	private RectTransform mCharacterInroLabel_RectTransform;
	private CanvasRenderer mCharacterInroLabel_CanvasRenderer;
	private Text mCharacterInroLabel_Text;
	private Shadow mCharacterInroLabel_Shadow;
	/// <summary>
	/// StrengthenLayer holds a Mask next to its Image. A Unity UI Mask clips the node's children to
	/// that graphic's shape.
	/// </summary>
	private GameObject mStrengthenLayer;
	private Transform mStrengthenLayerTransform;
	private RectTransform mStrengthenLayer_RectTransform;
	private Mask mStrengthenLayer_Mask;
	private CanvasRenderer mStrengthenLayer_CanvasRenderer;
	private Image mStrengthenLayer_Image;
	private GameObject mAbilityNode;
	private Transform mAbilityNodeTransform;
	private RectTransform mAbilityNode_RectTransform;
	private CanvasRenderer mAbilityNode_CanvasRenderer;
	private Image mAbilityNode_Image;
	private GameObject mBoard;
	private Transform mBoardTransform;
	private RectTransform mBoard_RectTransform;
	private CanvasRenderer mBoard_CanvasRenderer;
	private Image mBoard_Image;
	private GameObject mAbilityIcon;
	private Transform mAbilityIconTransform;
	private RectTransform mAbilityIcon_RectTransform;
	private CanvasRenderer mAbilityIcon_CanvasRenderer;
	private Image mAbilityIcon_Image;
	private GameObject mAbilityName;
	private Transform mAbilityNameTransform;
	private RectTransform mAbilityName_RectTransform;
	private CanvasRenderer mAbilityName_CanvasRenderer;
	private Text mAbilityName_Text;
	private Shadow mAbilityName_Shadow;
	private GameObject mAbilityBg;
	private Transform mAbilityBgTransform;
	private RectTransform mAbilityBg_RectTransform;
	private CanvasRenderer mAbilityBg_CanvasRenderer;
	private Image mAbilityBg_Image;
	private GameObject mAbilityPro;
	private Transform mAbilityProTransform;
	private RectTransform mAbilityPro_RectTransform;
	private CanvasRenderer mAbilityPro_CanvasRenderer;
	private Image mAbilityPro_Image;
	/// <summary>
	/// RecoverBtn group. The mRBNormal, mRBFull and mRBCash groups after it, and the label, icon
	/// and name groups inside them, keep these exact prefixes in their field names.
	/// </summary>
	private GameObject mRecoverBtn;
	private Transform mRecoverBtnTransform;
	private RectTransform mRecoverBtn_RectTransform;
	private CanvasRenderer mRecoverBtn_CanvasRenderer;
	private Image mRecoverBtn_Image;
	private CustomButton mRecoverBtn_CustomButton;
	private CanvasGroup mRecoverBtn_CanvasGroup;
	/// <summary>
	/// mRBNormal keeps only Transform and RectTransform, like mRBFull and mRBCash. Their visible
	/// parts are in the child groups with CanvasRenderer, Image or Text fields.
	/// </summary>
	private GameObject mRBNormal;
	private Transform mRBNormalTransform;
	private RectTransform mRBNormal_RectTransform;
	private GameObject mRBNLabel;
	private Transform mRBNLabelTransform;
	private RectTransform mRBNLabel_RectTransform;
	private CanvasRenderer mRBNLabel_CanvasRenderer;
	private Text mRBNLabel_Text;
	private GameObject mRBNIcon;
	private Transform mRBNIconTransform;
	private RectTransform mRBNIcon_RectTransform;
	private CanvasRenderer mRBNIcon_CanvasRenderer;
	private Image mRBNIcon_Image;
	private GameObject mRBNName;
	private Transform mRBNNameTransform;
	private RectTransform mRBNName_RectTransform;
	private CanvasRenderer mRBNName_CanvasRenderer;
	private Text mRBNName_Text;
	private Shadow mRBNName_Shadow;
	private GameObject mRBFull;
	private Transform mRBFullTransform;
	private RectTransform mRBFull_RectTransform;
	private GameObject mRBFName;
	private Transform mRBFNameTransform;
	private RectTransform mRBFName_RectTransform;
	private CanvasRenderer mRBFName_CanvasRenderer;
	private Text mRBFName_Text;
	private Shadow mRBFName_Shadow;
	private GameObject mRBCash;
	private Transform mRBCashTransform;
	private RectTransform mRBCash_RectTransform;
	private GameObject mRBCIcon;
	private Transform mRBCIconTransform;
	private RectTransform mRBCIcon_RectTransform;
	private CanvasRenderer mRBCIcon_CanvasRenderer;
	private Image mRBCIcon_Image;
	/// <summary>
	/// Unlike the other icon groups here, RBCIcon stores a Shadow alongside its Image.
	/// </summary>
	private Shadow mRBCIcon_Shadow;
	private GameObject mRBCLabel;
	private Transform mRBCLabelTransform;
	private RectTransform mRBCLabel_RectTransform;
	private CanvasRenderer mRBCLabel_CanvasRenderer;
	private Text mRBCLabel_Text;
	private Shadow mRBCLabel_Shadow;
	/// <summary>
	/// A group whose node name is literally GameObject. The field mGameObject is not Unity's
	/// gameObject property that ccCharacterScene reads.
	/// </summary>
	private GameObject mGameObject;
	private Transform mGameObjectTransform;
	private RectTransform mGameObject_RectTransform;
	private CanvasRenderer mGameObject_CanvasRenderer;
	private Image mGameObject_Image;
	private GameObject mFragmentNode;
	private Transform mFragmentNodeTransform;
	private RectTransform mFragmentNode_RectTransform;
	private CanvasRenderer mFragmentNode_CanvasRenderer;
	private Image mFragmentNode_Image;
	private GameObject mFragmentIconBase;
	private Transform mFragmentIconBaseTransform;
	private RectTransform mFragmentIconBase_RectTransform;
	private CanvasRenderer mFragmentIconBase_CanvasRenderer;
	private Image mFragmentIconBase_Image;
	private GameObject mFragmentIconTop;
	private Transform mFragmentIconTopTransform;
	private RectTransform mFragmentIconTop_RectTransform;
	private CanvasRenderer mFragmentIconTop_CanvasRenderer;
	private Image mFragmentIconTop_Image;
	/// <summary>
	/// FragmentIconTop keeps both an Image and a Mask on one node. The Mask clips the FragmentIcon
	/// group declared next to it to that Image.
	/// </summary>
	private Mask mFragmentIconTop_Mask;
	private GameObject mFragmentIcon;
	private Transform mFragmentIconTransform;
	private RectTransform mFragmentIcon_RectTransform;
	private CanvasRenderer mFragmentIcon_CanvasRenderer;
	private Image mFragmentIcon_Image;
	private GameObject mFragmentCountLabel;
	private Transform mFragmentCountLabelTransform;
	private RectTransform mFragmentCountLabel_RectTransform;
	private CanvasRenderer mFragmentCountLabel_CanvasRenderer;
	private Text mFragmentCountLabel_Text;
	private Shadow mFragmentCountLabel_Shadow;
	private GameObject mFragmentBg;
	private Transform mFragmentBgTransform;
	private RectTransform mFragmentBg_RectTransform;
	private CanvasRenderer mFragmentBg_CanvasRenderer;
	private Image mFragmentBg_Image;
	private GameObject mFragmentPro;
	private Transform mFragmentProTransform;
	private RectTransform mFragmentPro_RectTransform;
	private CanvasRenderer mFragmentPro_CanvasRenderer;
	private Image mFragmentPro_Image;
	private GameObject mUPStarBtn;
	private Transform mUPStarBtnTransform;
	private RectTransform mUPStarBtn_RectTransform;
	private CanvasRenderer mUPStarBtn_CanvasRenderer;
	private Image mUPStarBtn_Image;
	private CustomButton mUPStarBtn_CustomButton;
	private CanvasGroup mUPStarBtn_CanvasGroup;
	private GameObject mUPStarBtnLabel;
	private Transform mUPStarBtnLabelTransform;
	private RectTransform mUPStarBtnLabel_RectTransform;
	private CanvasRenderer mUPStarBtnLabel_CanvasRenderer;
	private Text mUPStarBtnLabel_Text;
	private Shadow mUPStarBtnLabel_Shadow;
	/// <summary>
	/// Reddot stores a DOTweenAnimation. It is the only DG.Tweening type in this declaration and
	/// the reason that namespace is imported.
	/// </summary>
	private GameObject mReddot;
	private Transform mReddotTransform;
	private RectTransform mReddot_RectTransform;
	private CanvasRenderer mReddot_CanvasRenderer;
	private Image mReddot_Image;
	private DOTweenAnimation mReddot_DOTweenAnimation;
	private GameObject mScrollLayer;
	private Transform mScrollLayerTransform;
	private RectTransform mScrollLayer_RectTransform;
	private CanvasRenderer mScrollLayer_CanvasRenderer;
	private Image mScrollLayer_Image;
	private GameObject mScrollView;
	private Transform mScrollViewTransform;
	private RectTransform mScrollView_RectTransform;
	private CanvasRenderer mScrollView_CanvasRenderer;
	private Image mScrollView_Image;
	/// <summary>
	/// ScrollView carries a ScrollRect, a ScrollRectSwapperGrid and a Mask together. The Content
	/// group after it has only Transform fields.
	/// </summary>
	private ScrollRect mScrollView_ScrollRect;
	private ScrollRectSwapperGrid mScrollView_ScrollRectSwapperGrid;
	private Mask mScrollView_Mask;
	private GameObject mContent;
	private Transform mContentTransform;
	private RectTransform mContent_RectTransform;
	/// <summary>
	/// PopLayer and Top have only Transform and RectTransform fields. Each groups child nodes
	/// without drawing anything itself.
	/// </summary>
	private GameObject mPopLayer;
	private Transform mPopLayerTransform;
	private RectTransform mPopLayer_RectTransform;
	private GameObject mTop;
	private Transform mTopTransform;
	private RectTransform mTop_RectTransform;
	private GameObject mBackBtn;
	private Transform mBackBtnTransform;
	private RectTransform mBackBtn_RectTransform;
	private CanvasRenderer mBackBtn_CanvasRenderer;
	private Image mBackBtn_Image;
	private CustomButton mBackBtn_CustomButton;
	private CanvasGroup mBackBtn_CanvasGroup;
	private GameObject mCashBg;
	private Transform mCashBgTransform;
	private RectTransform mCashBg_RectTransform;
	private CanvasRenderer mCashBg_CanvasRenderer;
	private Image mCashBg_Image;
	private GameObject mCashLabel;
	private Transform mCashLabelTransform;
	private RectTransform mCashLabel_RectTransform;
	private CanvasRenderer mCashLabel_CanvasRenderer;
	private Text mCashLabel_Text;
	private GameObject mCharacterName;
	private Transform mCharacterNameTransform;
	private RectTransform mCharacterName_RectTransform;
	private CanvasRenderer mCharacterName_CanvasRenderer;
	private Text mCharacterName_Text;
	private Outline mCharacterName_Outline;
	private Shadow mCharacterName_Shadow;
	/// <summary>
	/// PreviewRareNode stores a VerticalLayoutGroup, Unity's layout component that stacks child
	/// RectTransforms vertically.
	/// </summary>
	private GameObject mPreviewRareNode;
	private Transform mPreviewRareNodeTransform;
	private RectTransform mPreviewRareNode_RectTransform;
	private VerticalLayoutGroup mPreviewRareNode_VerticalLayoutGroup;
	private GameObject mPreviewIntroLabel;
	private Transform mPreviewIntroLabelTransform;
	private RectTransform mPreviewIntroLabel_RectTransform;
	private CanvasRenderer mPreviewIntroLabel_CanvasRenderer;
	private Text mPreviewIntroLabel_Text;
	private Outline mPreviewIntroLabel_Outline;
	private Shadow mPreviewIntroLabel_Shadow;
	private GameObject mRareBg;
	private Transform mRareBgTransform;
	private RectTransform mRareBg_RectTransform;
	private CanvasRenderer mRareBg_CanvasRenderer;
	private Image mRareBg_Image;
	private GameObject mRareLabel;
	private Transform mRareLabelTransform;
	private RectTransform mRareLabel_RectTransform;
	private CanvasRenderer mRareLabel_CanvasRenderer;
	private Text mRareLabel_Text;
	private Shadow mRareLabel_Shadow;
	private Outline mRareLabel_Outline;
	/// <summary>
	/// IntrosLayer holds the Line01 to Line05 Image groups and the Intros01 to Intros05 button
	/// groups. The Icon, Cover and Lock groups sit between Intros01 and Intros02 in field order.
	/// </summary>
	private GameObject mIntrosLayer;
	private Transform mIntrosLayerTransform;
	private RectTransform mIntrosLayer_RectTransform;
	private GameObject mLine01;
	private Transform mLine01Transform;
	private RectTransform mLine01_RectTransform;
	private CanvasRenderer mLine01_CanvasRenderer;
	private Image mLine01_Image;
	private GameObject mLine02;
	private Transform mLine02Transform;
	private RectTransform mLine02_RectTransform;
	private CanvasRenderer mLine02_CanvasRenderer;
	private Image mLine02_Image;
	private GameObject mLine03;
	private Transform mLine03Transform;
	private RectTransform mLine03_RectTransform;
	private CanvasRenderer mLine03_CanvasRenderer;
	private Image mLine03_Image;
	private GameObject mLine04;
	private Transform mLine04Transform;
	private RectTransform mLine04_RectTransform;
	private CanvasRenderer mLine04_CanvasRenderer;
	private Image mLine04_Image;
	private GameObject mLine05;
	private Transform mLine05Transform;
	private RectTransform mLine05_RectTransform;
	private CanvasRenderer mLine05_CanvasRenderer;
	private Image mLine05_Image;
	private GameObject mIntros01;
	private Transform mIntros01Transform;
	private RectTransform mIntros01_RectTransform;
	private CanvasRenderer mIntros01_CanvasRenderer;
	private Image mIntros01_Image;
	private CustomButton mIntros01_CustomButton;
	private CanvasGroup mIntros01_CanvasGroup;
	private GameObject mIcon;
	private Transform mIconTransform;
	private RectTransform mIcon_RectTransform;
	private CanvasRenderer mIcon_CanvasRenderer;
	private Image mIcon_Image;
	private GameObject mCover;
	private Transform mCoverTransform;
	private RectTransform mCover_RectTransform;
	private CanvasRenderer mCover_CanvasRenderer;
	private Image mCover_Image;
	private GameObject mLock;
	private Transform mLockTransform;
	private RectTransform mLock_RectTransform;
	private CanvasRenderer mLock_CanvasRenderer;
	private Image mLock_Image;
	private GameObject mIntros02;
	private Transform mIntros02Transform;
	private RectTransform mIntros02_RectTransform;
	private CanvasRenderer mIntros02_CanvasRenderer;
	private Image mIntros02_Image;
	private CustomButton mIntros02_CustomButton;
	private CanvasGroup mIntros02_CanvasGroup;
	private GameObject mIntros03;
	private Transform mIntros03Transform;
	private RectTransform mIntros03_RectTransform;
	private CanvasRenderer mIntros03_CanvasRenderer;
	private Image mIntros03_Image;
	private CustomButton mIntros03_CustomButton;
	private CanvasGroup mIntros03_CanvasGroup;
	private GameObject mIntros04;
	private Transform mIntros04Transform;
	private RectTransform mIntros04_RectTransform;
	private CanvasRenderer mIntros04_CanvasRenderer;
	private Image mIntros04_Image;
	private CustomButton mIntros04_CustomButton;
	private CanvasGroup mIntros04_CanvasGroup;
	private GameObject mIntros05;
	private Transform mIntros05Transform;
	private RectTransform mIntros05_RectTransform;
	private CanvasRenderer mIntros05_CanvasRenderer;
	private Image mIntros05_Image;
	private CustomButton mIntros05_CustomButton;
	private CanvasGroup mIntros05_CanvasGroup;
	private GameObject mPreviewBtn;
	private Transform mPreviewBtnTransform;
	private RectTransform mPreviewBtn_RectTransform;
	private CanvasRenderer mPreviewBtn_CanvasRenderer;
	private Image mPreviewBtn_Image;
	private CustomButton mPreviewBtn_CustomButton;
	private CanvasGroup mPreviewBtn_CanvasGroup;
	/// <summary>
	/// From Art3D on, groups hold plain Transform instead of RectTransform because these are 3D
	/// nodes with meshes, colliders, particle systems, an Animator and cameras.
	/// </summary>
	private GameObject mArt3D;
	private Transform mArt3DTransform;
	private Transform mArt3D_Transform;
	private GameObject mRoundCamera;
	private Transform mRoundCameraTransform;
	private Transform mRoundCamera_Transform;
	private GameObject mMainCamera;
	private Transform mMainCameraTransform;
	private Transform mMainCamera_Transform;
	/// <summary>
	/// MainCamera stores its Camera component. CanvasCamera further down keeps a separate Camera
	/// field, so the two cameras are reached through different fields.
	/// </summary>
	private Camera mMainCamera_Camera;
	private GameObject mMapRoot;
	private Transform mMapRootTransform;
	private Transform mMapRoot_Transform;
	/// <summary>
	/// MapRoot keeps a GameWorldMap component next to its Transform.
	/// </summary>
	private GameWorldMap mMapRoot_GameWorldMap;
	private GameObject mGround;
	private Transform mGroundTransform;
	private Transform mGround_Transform;
	private MeshFilter mGround_MeshFilter;
	private MeshRenderer mGround_MeshRenderer;
	/// <summary>
	/// Ground has a BoxCollider and Quad has a MeshCollider. These two groups are the only scenery
	/// groups here with collider fields.
	/// </summary>
	private BoxCollider mGround_BoxCollider;
	private GameObject mBoardNode;
	private Transform mBoardNodeTransform;
	private Transform mBoardNode_Transform;
	/// <summary>
	/// These scenery groups, from mmap through mhuaban, use their node names exactly as they
	/// appear, including lower-case starts.
	/// </summary>
	private GameObject mmap;
	private Transform mmapTransform;
	private Transform mmap_Transform;
	private GameObject mgrass;
	private Transform mgrassTransform;
	private Transform mgrass_Transform;
	private GameObject mgrass02;
	private Transform mgrass02Transform;
	private Transform mgrass02_Transform;
	private MeshFilter mgrass02_MeshFilter;
	private MeshRenderer mgrass02_MeshRenderer;
	private GameObject mstone01;
	private Transform mstone01Transform;
	private Transform mstone01_Transform;
	private MeshFilter mstone01_MeshFilter;
	private MeshRenderer mstone01_MeshRenderer;
	private GameObject mstone02;
	private Transform mstone02Transform;
	private Transform mstone02_Transform;
	private MeshFilter mstone02_MeshFilter;
	private MeshRenderer mstone02_MeshRenderer;
	private GameObject mstone03;
	private Transform mstone03Transform;
	private Transform mstone03_Transform;
	private MeshFilter mstone03_MeshFilter;
	private MeshRenderer mstone03_MeshRenderer;
	private GameObject mstone04;
	private Transform mstone04Transform;
	private Transform mstone04_Transform;
	private MeshFilter mstone04_MeshFilter;
	private MeshRenderer mstone04_MeshRenderer;
	private GameObject mstone05;
	private Transform mstone05Transform;
	private Transform mstone05_Transform;
	private MeshFilter mstone05_MeshFilter;
	private MeshRenderer mstone05_MeshRenderer;
	private GameObject mstone06;
	private Transform mstone06Transform;
	private Transform mstone06_Transform;
	private MeshFilter mstone06_MeshFilter;
	private MeshRenderer mstone06_MeshRenderer;
	private GameObject mstone07;
	private Transform mstone07Transform;
	private Transform mstone07_Transform;
	private MeshFilter mstone07_MeshFilter;
	private MeshRenderer mstone07_MeshRenderer;
	private GameObject mstone08;
	private Transform mstone08Transform;
	private Transform mstone08_Transform;
	private MeshFilter mstone08_MeshFilter;
	private MeshRenderer mstone08_MeshRenderer;
	private GameObject mshu;
	private Transform mshuTransform;
	private Transform mshu_Transform;
	private MeshFilter mshu_MeshFilter;
	private MeshRenderer mshu_MeshRenderer;
	private GameObject mQuad;
	private Transform mQuadTransform;
	private Transform mQuad_Transform;
	private MeshFilter mQuad_MeshFilter;
	private MeshRenderer mQuad_MeshRenderer;
	private MeshCollider mQuad_MeshCollider;
	private GameObject mtree01;
	private Transform mtree01Transform;
	private Transform mtree01_Transform;
	private GameObject mBox007;
	private Transform mBox007Transform;
	private Transform mBox007_Transform;
	private MeshFilter mBox007_MeshFilter;
	private MeshRenderer mBox007_MeshRenderer;
	private GameObject mIL3DN_Tree_Birch_01_Branch_LOD1;
	private Transform mIL3DN_Tree_Birch_01_Branch_LOD1Transform;
	private Transform mIL3DN_Tree_Birch_01_Branch_LOD1_Transform;
	private MeshFilter mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter;
	private MeshRenderer mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer;
	private GameObject mflower02;
	private Transform mflower02Transform;
	private Transform mflower02_Transform;
	private MeshFilter mflower02_MeshFilter;
	private MeshRenderer mflower02_MeshRenderer;
	private GameObject mflower01;
	private Transform mflower01Transform;
	private Transform mflower01_Transform;
	private MeshFilter mflower01_MeshFilter;
	private MeshRenderer mflower01_MeshRenderer;
	private GameObject mlightmesh;
	private Transform mlightmeshTransform;
	private Transform mlightmesh_Transform;
	private MeshFilter mlightmesh_MeshFilter;
	private MeshRenderer mlightmesh_MeshRenderer;
	private GameObject mwind;
	private Transform mwindTransform;
	private Transform mwind_Transform;
	/// <summary>
	/// The wind group stores a ParticleSystem, its ParticleSystemRenderer and an Animator. The
	/// petal group after it has no Animator field.
	/// </summary>
	private ParticleSystem mwind_ParticleSystem;
	private ParticleSystemRenderer mwind_ParticleSystemRenderer;
	private Animator mwind_Animator;
	private GameObject mpetal;
	private Transform mpetalTransform;
	private Transform mpetal_Transform;
	private ParticleSystem mpetal_ParticleSystem;
	private ParticleSystemRenderer mpetal_ParticleSystemRenderer;
	private GameObject mhuaban;
	private Transform mhuabanTransform;
	private Transform mhuaban_Transform;
	private GameObject mCanvasCamera;
	private Transform mCanvasCameraTransform;
	private Transform mCanvasCamera_Transform;
	private Camera mCanvasCamera_Camera;
	private GameObject mEventSystem;
	private Transform mEventSystemTransform;
	private Transform mEventSystem_Transform;
	/// <summary>
	/// The EventSystems types are fully qualified because UnityEngine.EventSystems is not among the
	/// imported namespaces.
	/// </summary>
	private UnityEngine.EventSystems.EventSystem mEventSystem_EventSystem;
	private UnityEngine.EventSystems.StandaloneInputModule mEventSystem_StandaloneInputModule;

	#endregion // Binder Members
	/// <summary>
	/// Scene state fields follow the binder region. None of them has an initializer apart from
	/// mIntros and mIsInitialize.
	/// </summary>
	private CharacterTemplate mCharacterTemplate;
	private Character mCharacter;
	/// <summary>
	/// Explicitly null. Code that indexes or loops over mIntros has to handle null until an array
	/// is assigned.
	/// </summary>
	private string[] mIntros = null;
	private CharacterIntroTip mCharacterIntroTip;
	/// <summary>
	/// Starts false; the explicit initializer gives the same value as the bool default.
	/// </summary>
	private bool mIsInitialize = false;
	/// <summary>
	/// Both CharacterItem references start null. Code reading mUsedItem or mSelectItem must check
	/// them before use.
	/// </summary>
	private CharacterItem mUsedItem;
	private CharacterItem mSelectItem;
	/// <summary>
	/// Both indices start at 0 as int defaults. Nothing in this declaration tells an unset index
	/// apart from a real index 0.
	/// </summary>
	private int mCharacterIndexUsed;
	private int mCharacterIndexSelected;
	/// <summary>
	/// mIsStrengthLayerAction and mIsPreviewMode both start false.
	/// </summary>
	private bool mIsStrengthLayerAction;
	private bool mIsPreviewMode;
	/// <summary>
	/// Starts null, like the other object-typed state fields.
	/// </summary>
	private ShowBoard mShowBoard;
	/// <summary>
	/// Starts at 0f; mRecoverBeginTime and mRecoverPeroid below also start at 0f.
	/// </summary>
	private float mShowBoardAddBulletDelay;
	private float mRecoverBeginTime;
	/// <summary>
	/// The field is spelled mRecoverPeroid, and any reference to it must use that spelling.
	/// </summary>
	private float mRecoverPeroid;
	/// <summary>
	/// mIsTouchRecover and mRecoverByTouch are two separate flags, and both start false.
	/// </summary>
	private bool mIsTouchRecover;
	private bool mRecoverByTouch;
	/// <summary>
	/// mTotalCash, mRecoverCost and mAdsGotCash are plain ints that start at 0, and this
	/// declaration sets no range for them.
	/// </summary>
	private int mTotalCash;
	private int mRecoverCost;
	private int mAdsGotCash;
	/// <summary>
	/// As an enum field it starts at whichever RecoverBtnState member has value 0, or at 0 itself
	/// if no member has that value.
	/// </summary>
	private RecoverBtnState mRecoverBtnState;
}
