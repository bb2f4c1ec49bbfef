/*
 * Gives the rest of CharacterScene lazy, cached access to named objects in its UI hierarchy and to
 * components on them. Each GameObject property searches from this component's gameObject by a
 * fixed name string on first read and keeps the result in a backing field. Transform and component
 * properties read those GameObject properties rather than the fields, so the first read of any
 * component also runs its object's search if needed. Because every getter resolves what it depends
 * on, the properties can be read in any order. Later reads return the cached reference; GameObject
 * and Transform caches search again once their object is null or destroyed, because Unity's bool
 * conversion treats destroyed objects as false.
 */
using UnityEngine;
using DG.Tweening;

public partial class CharacterScene : SceneBase
{
    /// <summary>
    /// Resolves the object named "EquipBtn". The `!` test uses Unity's object truth check, so a
    /// null field or a destroyed object both start a fresh name search, while a live cached object
    /// skips it. The string must match the name in the hierarchy, so renaming that object means
    /// changing the string here too.
    /// </summary>
    public GameObject ccEquipBtn
    {
        get
        {
            if (!mEquipBtn) mEquipBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EquipBtn");
            return mEquipBtn;
        }
    }
    /// <summary>
    /// Reads ccEquipBtn rather than mEquipBtn, so the first access here also runs the EquipBtn
    /// search if it has not happened yet. If that search yields null, reading .transform throws,
    /// because there is no object to take the Transform from.
    /// </summary>
    public Transform ccEquipBtnTransform
    {
        get
        {
            if (!mEquipBtnTransform) mEquipBtnTransform = ccEquipBtn.transform;
            return mEquipBtnTransform;
        }
    }
    /// <summary>
    /// On a first read, mEquipBtn_Image is null, so ccEquipBtn runs its search and caches the
    /// object, and GetComponent then fetches the Image and caches it. A second read finds the field
    /// set and returns it with neither a search nor a GetComponent call.
    /// </summary>
    public UnityEngine.UI.Image ccEquipBtn_Image
    {
        get
        {
            if (mEquipBtn_Image == null) mEquipBtn_Image = ccEquipBtn.GetComponent<UnityEngine.UI.Image>();
            return mEquipBtn_Image;
        }
    }
    /// <summary>
    /// GetComponent returns null when the object has no CustomButton. Because the cache test is ==
    /// null, a miss is never remembered: every read repeats the GetComponent call and keeps
    /// returning null.
    /// </summary>
    public CustomButton ccEquipBtn_CustomButton
    {
        get
        {
            if (mEquipBtn_CustomButton == null) mEquipBtn_CustomButton = ccEquipBtn.GetComponent<CustomButton>();
            return mEquipBtn_CustomButton;
        }
    }
    /// <summary>
    /// The search starts at this component's gameObject, not at EquipBtn. Finding the label
    /// therefore depends only on the name "EquipBtnLabel" and not on where the label sits relative
    /// to the button.
    /// </summary>
    public GameObject ccEquipBtnLabel
    {
        get
        {
            if (!mEquipBtnLabel) mEquipBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EquipBtnLabel");
            return mEquipBtnLabel;
        }
    }
    /// <summary>
    /// Depends on ccEquipBtnLabel. If the label's name changes in the hierarchy, the failure shows
    /// up here, as an exception from calling GetComponent on a null object.
    /// </summary>
    public UnityEngine.UI.Text ccEquipBtnLabel_Text
    {
        get
        {
            if (mEquipBtnLabel_Text == null) mEquipBtnLabel_Text = ccEquipBtnLabel.GetComponent<UnityEngine.UI.Text>();
            return mEquipBtnLabel_Text;
        }
    }
    /// <summary>
    /// The property and the searched string both use the spelling "CharacterInroLabel". What is
    /// found depends only on the string matching the object's name exactly, never on the property's
    /// name.
    /// </summary>
    public GameObject ccCharacterInroLabel
    {
        get
        {
            if (!mCharacterInroLabel) mCharacterInroLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterInroLabel");
            return mCharacterInroLabel;
        }
    }
    /// <summary>
    /// Fetches the Text through ccCharacterInroLabel, so a first read costs one name search plus
    /// one GetComponent call, and later reads cost neither.
    /// </summary>
    public UnityEngine.UI.Text ccCharacterInroLabel_Text
    {
        get
        {
            if (mCharacterInroLabel_Text == null) mCharacterInroLabel_Text = ccCharacterInroLabel.GetComponent<UnityEngine.UI.Text>();
            return mCharacterInroLabel_Text;
        }
    }
    /// <summary>
    /// The ability node is reached by name alone. Its Transform is cached separately just below.
    /// </summary>
    public GameObject ccAbilityNode
    {
        get
        {
            if (!mAbilityNode) mAbilityNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityNode");
            return mAbilityNode;
        }
    }
    /// <summary>
    /// Keeps the Transform in its own field, apart from mAbilityNode. Once that field holds a live
    /// Transform, reads return it without consulting ccAbilityNode, so the two caches refresh
    /// independently.
    /// </summary>
    public Transform ccAbilityNodeTransform
    {
        get
        {
            if (!mAbilityNodeTransform) mAbilityNodeTransform = ccAbilityNode.transform;
            return mAbilityNodeTransform;
        }
    }
    /// <summary>
    /// Found by its own name, separately from ccAbilityNode. Nothing here checks that the icon sits
    /// under that node.
    /// </summary>
    public GameObject ccAbilityIcon
    {
        get
        {
            if (!mAbilityIcon) mAbilityIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityIcon");
            return mAbilityIcon;
        }
    }
    /// <summary>
    /// A null result from GetComponent is not cached, so an icon object without an Image makes
    /// every read repeat the lookup.
    /// </summary>
    public UnityEngine.UI.Image ccAbilityIcon_Image
    {
        get
        {
            if (mAbilityIcon_Image == null) mAbilityIcon_Image = ccAbilityIcon.GetComponent<UnityEngine.UI.Image>();
            return mAbilityIcon_Image;
        }
    }
    /// <summary>
    /// Lazily found by the name "AbilityName", with the same null-or-destroyed refresh rule as the
    /// other GameObject accessors.
    /// </summary>
    public GameObject ccAbilityName
    {
        get
        {
            if (!mAbilityName) mAbilityName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityName");
            return mAbilityName;
        }
    }
    /// <summary>
    /// Both the object cache and this Text cache fill on first read. After that, the Text comes
    /// straight from mAbilityName_Text.
    /// </summary>
    public UnityEngine.UI.Text ccAbilityName_Text
    {
        get
        {
            if (mAbilityName_Text == null) mAbilityName_Text = ccAbilityName.GetComponent<UnityEngine.UI.Text>();
            return mAbilityName_Text;
        }
    }
    /// <summary>
    /// Only this object and its Image are exposed. Other components on it have to be fetched from
    /// the returned GameObject.
    /// </summary>
    public GameObject ccAbilityPro
    {
        get
        {
            if (!mAbilityPro) mAbilityPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityPro");
            return mAbilityPro;
        }
    }
    /// <summary>
    /// Resolves ccAbilityPro first, so a failed "AbilityPro" search surfaces here as an exception
    /// rather than as a null Image.
    /// </summary>
    public UnityEngine.UI.Image ccAbilityPro_Image
    {
        get
        {
            if (mAbilityPro_Image == null) mAbilityPro_Image = ccAbilityPro.GetComponent<UnityEngine.UI.Image>();
            return mAbilityPro_Image;
        }
    }
    /// <summary>
    /// The same button object is reached through three accessors: the object, its Image and its
    /// CustomButton. Each component getter has its own cache, so fetching one does not fill the
    /// others.
    /// </summary>
    public GameObject ccRecoverBtn
    {
        get
        {
            if (!mRecoverBtn) mRecoverBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RecoverBtn");
            return mRecoverBtn;
        }
    }
    public UnityEngine.UI.Image ccRecoverBtn_Image
    {
        get
        {
            // Only reads ccRecoverBtn when the Image field compares equal to null. A cached Image
            // therefore keeps being returned even if mRecoverBtn is later searched again.
            if (mRecoverBtn_Image == null) mRecoverBtn_Image = ccRecoverBtn.GetComponent<UnityEngine.UI.Image>();
            return mRecoverBtn_Image;
        }
    }
    public CustomButton ccRecoverBtn_CustomButton
    {
        get
        {
            if (mRecoverBtn_CustomButton == null) mRecoverBtn_CustomButton = ccRecoverBtn.GetComponent<CustomButton>();
            return mRecoverBtn_CustomButton;
        }
    }
    /// <summary>
    /// Only the GameObject is cached for RBNormal; there are no component accessors for it.
    /// </summary>
    public GameObject ccRBNormal
    {
        get
        {
            if (!mRBNormal) mRBNormal = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNormal");
            return mRBNormal;
        }
    }
    /// <summary>
    /// Found by the name "RBNLabel" from the scene's own gameObject, independently of RBNormal and
    /// RecoverBtn.
    /// </summary>
    public GameObject ccRBNLabel
    {
        get
        {
            if (!mRBNLabel) mRBNLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNLabel");
            return mRBNLabel;
        }
    }
    /// <summary>
    /// GetComponent&lt;RectTransform&gt; succeeds only on an object that uses a RectTransform. On
    /// an object with a plain Transform it returns null, and the == null test then repeats the call
    /// on every read.
    /// </summary>
    public RectTransform ccRBNLabel_RectTransform
    {
        get
        {
            if (mRBNLabel_RectTransform == null) mRBNLabel_RectTransform = ccRBNLabel.GetComponent<RectTransform>();
            return mRBNLabel_RectTransform;
        }
    }
    /// <summary>
    /// CanvasRenderer is the component through which UI graphics such as this label's Text are
    /// drawn. It is fetched and cached separately from the Text.
    /// </summary>
    public CanvasRenderer ccRBNLabel_CanvasRenderer
    {
        get
        {
            if (mRBNLabel_CanvasRenderer == null) mRBNLabel_CanvasRenderer = ccRBNLabel.GetComponent<CanvasRenderer>();
            return mRBNLabel_CanvasRenderer;
        }
    }
    /// <summary>
    /// Third component getter over ccRBNLabel. All three share one object lookup, and each keeps
    /// its own cache field.
    /// </summary>
    public UnityEngine.UI.Text ccRBNLabel_Text
    {
        get
        {
            if (mRBNLabel_Text == null) mRBNLabel_Text = ccRBNLabel.GetComponent<UnityEngine.UI.Text>();
            return mRBNLabel_Text;
        }
    }
    /// <summary>
    /// Lazily found by the name "RBNIcon", with the same rule of searching again when the cache is
    /// null or destroyed.
    /// </summary>
    public GameObject ccRBNIcon
    {
        get
        {
            if (!mRBNIcon) mRBNIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNIcon");
            return mRBNIcon;
        }
    }
    /// <summary>
    /// For a UI object, this Transform and ccRBNIcon_RectTransform are the same component instance,
    /// because RectTransform derives from Transform. They are simply cached in two fields under two
    /// static types.
    /// </summary>
    public Transform ccRBNIconTransform
    {
        get
        {
            if (!mRBNIconTransform) mRBNIconTransform = ccRBNIcon.transform;
            return mRBNIconTransform;
        }
    }
    /// <summary>
    /// Uses a separate field from mRBNIconTransform, so filling one of these caches leaves the
    /// other empty until it is read.
    /// </summary>
    public RectTransform ccRBNIcon_RectTransform
    {
        get
        {
            if (mRBNIcon_RectTransform == null) mRBNIcon_RectTransform = ccRBNIcon.GetComponent<RectTransform>();
            return mRBNIcon_RectTransform;
        }
    }
    public CanvasRenderer ccRBNIcon_CanvasRenderer
    {
        get
        {
            if (mRBNIcon_CanvasRenderer == null) mRBNIcon_CanvasRenderer = ccRBNIcon.GetComponent<CanvasRenderer>();
            return mRBNIcon_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Image on the RBNIcon object, resolved through ccRBNIcon on its first read.
    /// </summary>
    public UnityEngine.UI.Image ccRBNIcon_Image
    {
        get
        {
            if (mRBNIcon_Image == null) mRBNIcon_Image = ccRBNIcon.GetComponent<UnityEngine.UI.Image>();
            return mRBNIcon_Image;
        }
    }
    /// <summary>
    /// Found by the name "RBNName". Four component getters below depend on this one lookup.
    /// </summary>
    public GameObject ccRBNName
    {
        get
        {
            if (!mRBNName) mRBNName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNName");
            return mRBNName;
        }
    }
    public Transform ccRBNNameTransform
    {
        get
        {
            if (!mRBNNameTransform) mRBNNameTransform = ccRBNName.transform;
            return mRBNNameTransform;
        }
    }
    /// <summary>
    /// Same instance as ccRBNNameTransform when the object uses a RectTransform, reached through a
    /// separate GetComponent call and cache.
    /// </summary>
    public RectTransform ccRBNName_RectTransform
    {
        get
        {
            if (mRBNName_RectTransform == null) mRBNName_RectTransform = ccRBNName.GetComponent<RectTransform>();
            return mRBNName_RectTransform;
        }
    }
    public CanvasRenderer ccRBNName_CanvasRenderer
    {
        get
        {
            if (mRBNName_CanvasRenderer == null) mRBNName_CanvasRenderer = ccRBNName.GetComponent<CanvasRenderer>();
            return mRBNName_CanvasRenderer;
        }
    }
    /// <summary>
    /// Returns null, and looks again on every read, if the RBNName object carries no Text.
    /// </summary>
    public UnityEngine.UI.Text ccRBNName_Text
    {
        get
        {
            if (mRBNName_Text == null) mRBNName_Text = ccRBNName.GetComponent<UnityEngine.UI.Text>();
            return mRBNName_Text;
        }
    }
    /// <summary>
    /// GetComponent&lt;Shadow&gt; also matches subclasses, and Outline derives from Shadow in Unity
    /// UI. If the object carries both, the first matching component is what gets returned and
    /// cached.
    /// </summary>
    public UnityEngine.UI.Shadow ccRBNName_Shadow
    {
        get
        {
            if (mRBNName_Shadow == null) mRBNName_Shadow = ccRBNName.GetComponent<UnityEngine.UI.Shadow>();
            return mRBNName_Shadow;
        }
    }
    /// <summary>
    /// Lazily found by the name "RBFull"; as with RBNormal, the objects under it are resolved
    /// through their own accessors.
    /// </summary>
    public GameObject ccRBFull
    {
        get
        {
            if (!mRBFull) mRBFull = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBFull");
            return mRBFull;
        }
    }
    /// <summary>
    /// Caches the Transform of RBFull apart from the GameObject, so later reads stay valid without
    /// touching mRBFull until the Transform itself is destroyed.
    /// </summary>
    public Transform ccRBFullTransform
    {
        get
        {
            if (!mRBFullTransform) mRBFullTransform = ccRBFull.transform;
            return mRBFullTransform;
        }
    }
    public RectTransform ccRBFull_RectTransform
    {
        get
        {
            if (mRBFull_RectTransform == null) mRBFull_RectTransform = ccRBFull.GetComponent<RectTransform>();
            return mRBFull_RectTransform;
        }
    }
    /// <summary>
    /// Found by its own name, independently of ccRBFull. Nothing here checks that it sits beneath
    /// RBFull in the hierarchy.
    /// </summary>
    public GameObject ccRBFName
    {
        get
        {
            if (!mRBFName) mRBFName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBFName");
            return mRBFName;
        }
    }
    public Transform ccRBFNameTransform
    {
        get
        {
            if (!mRBFNameTransform) mRBFNameTransform = ccRBFName.transform;
            return mRBFNameTransform;
        }
    }
    public RectTransform ccRBFName_RectTransform
    {
        get
        {
            if (mRBFName_RectTransform == null) mRBFName_RectTransform = ccRBFName.GetComponent<RectTransform>();
            return mRBFName_RectTransform;
        }
    }
    public CanvasRenderer ccRBFName_CanvasRenderer
    {
        get
        {
            if (mRBFName_CanvasRenderer == null) mRBFName_CanvasRenderer = ccRBFName.GetComponent<CanvasRenderer>();
            return mRBFName_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Text on RBFName. As elsewhere, a missing Text is not cached and every read repeats the
    /// GetComponent call.
    /// </summary>
    public UnityEngine.UI.Text ccRBFName_Text
    {
        get
        {
            if (mRBFName_Text == null) mRBFName_Text = ccRBFName.GetComponent<UnityEngine.UI.Text>();
            return mRBFName_Text;
        }
    }
    /// <summary>
    /// The Shadow-type effect on RBFName. An Outline would also match this lookup, since it is a
    /// Shadow subclass.
    /// </summary>
    public UnityEngine.UI.Shadow ccRBFName_Shadow
    {
        get
        {
            if (mRBFName_Shadow == null) mRBFName_Shadow = ccRBFName.GetComponent<UnityEngine.UI.Shadow>();
            return mRBFName_Shadow;
        }
    }
    /// <summary>
    /// Lazily found by the name "RBCash". Only its Transform and RectTransform are exposed here.
    /// </summary>
    public GameObject ccRBCash
    {
        get
        {
            if (!mRBCash) mRBCash = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCash");
            return mRBCash;
        }
    }
    public Transform ccRBCashTransform
    {
        get
        {
            if (!mRBCashTransform) mRBCashTransform = ccRBCash.transform;
            return mRBCashTransform;
        }
    }
    public RectTransform ccRBCash_RectTransform
    {
        get
        {
            if (mRBCash_RectTransform == null) mRBCash_RectTransform = ccRBCash.GetComponent<RectTransform>();
            return mRBCash_RectTransform;
        }
    }
    /// <summary>
    /// Searched from the scene's gameObject by the name "RBCIcon", not from under RBCash.
    /// </summary>
    public GameObject ccRBCIcon
    {
        get
        {
            if (!mRBCIcon) mRBCIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCIcon");
            return mRBCIcon;
        }
    }
    public Transform ccRBCIconTransform
    {
        get
        {
            if (!mRBCIconTransform) mRBCIconTransform = ccRBCIcon.transform;
            return mRBCIconTransform;
        }
    }
    public RectTransform ccRBCIcon_RectTransform
    {
        get
        {
            if (mRBCIcon_RectTransform == null) mRBCIcon_RectTransform = ccRBCIcon.GetComponent<RectTransform>();
            return mRBCIcon_RectTransform;
        }
    }
    public CanvasRenderer ccRBCIcon_CanvasRenderer
    {
        get
        {
            if (mRBCIcon_CanvasRenderer == null) mRBCIcon_CanvasRenderer = ccRBCIcon.GetComponent<CanvasRenderer>();
            return mRBCIcon_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Image on RBCIcon, fetched once ccRBCIcon has resolved and then served from
    /// mRBCIcon_Image.
    /// </summary>
    public UnityEngine.UI.Image ccRBCIcon_Image
    {
        get
        {
            if (mRBCIcon_Image == null) mRBCIcon_Image = ccRBCIcon.GetComponent<UnityEngine.UI.Image>();
            return mRBCIcon_Image;
        }
    }
    /// <summary>
    /// Cached separately from the Image, so an icon with an Image but no Shadow gives a live
    /// ccRBCIcon_Image while this getter keeps returning null.
    /// </summary>
    public UnityEngine.UI.Shadow ccRBCIcon_Shadow
    {
        get
        {
            if (mRBCIcon_Shadow == null) mRBCIcon_Shadow = ccRBCIcon.GetComponent<UnityEngine.UI.Shadow>();
            return mRBCIcon_Shadow;
        }
    }
    /// <summary>
    /// Found by the name "RBCLabel". Five getters below depend on this single lookup.
    /// </summary>
    public GameObject ccRBCLabel
    {
        get
        {
            if (!mRBCLabel) mRBCLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCLabel");
            return mRBCLabel;
        }
    }
    public Transform ccRBCLabelTransform
    {
        get
        {
            if (!mRBCLabelTransform) mRBCLabelTransform = ccRBCLabel.transform;
            return mRBCLabelTransform;
        }
    }
    public RectTransform ccRBCLabel_RectTransform
    {
        get
        {
            if (mRBCLabel_RectTransform == null) mRBCLabel_RectTransform = ccRBCLabel.GetComponent<RectTransform>();
            return mRBCLabel_RectTransform;
        }
    }
    public CanvasRenderer ccRBCLabel_CanvasRenderer
    {
        get
        {
            if (mRBCLabel_CanvasRenderer == null) mRBCLabel_CanvasRenderer = ccRBCLabel.GetComponent<CanvasRenderer>();
            return mRBCLabel_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Text on RBCLabel, resolved through ccRBCLabel on its first read.
    /// </summary>
    public UnityEngine.UI.Text ccRBCLabel_Text
    {
        get
        {
            if (mRBCLabel_Text == null) mRBCLabel_Text = ccRBCLabel.GetComponent<UnityEngine.UI.Text>();
            return mRBCLabel_Text;
        }
    }
    public UnityEngine.UI.Shadow ccRBCLabel_Shadow
    {
        get
        {
            if (mRBCLabel_Shadow == null) mRBCLabel_Shadow = ccRBCLabel.GetComponent<UnityEngine.UI.Shadow>();
            return mRBCLabel_Shadow;
        }
    }
    /// <summary>
    /// Looks for an object whose name is literally "GameObject". This is a different object from
    /// the component's own gameObject property, which is only where the search starts, so code that
    /// mixes the two up reaches the wrong object.
    /// </summary>
    public GameObject ccGameObject
    {
        get
        {
            // The search root is the inherited gameObject and the result goes into mGameObject;
            // the two differ only by the prefix.
            if (!mGameObject) mGameObject = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameObject");
            return mGameObject;
        }
    }
    public Transform ccGameObjectTransform
    {
        get
        {
            // The Transform of the object named "GameObject", not of the scene's root object.
            if (!mGameObjectTransform) mGameObjectTransform = ccGameObject.transform;
            return mGameObjectTransform;
        }
    }
    public RectTransform ccGameObject_RectTransform
    {
        get
        {
            if (mGameObject_RectTransform == null) mGameObject_RectTransform = ccGameObject.GetComponent<RectTransform>();
            return mGameObject_RectTransform;
        }
    }
    public CanvasRenderer ccGameObject_CanvasRenderer
    {
        get
        {
            if (mGameObject_CanvasRenderer == null) mGameObject_CanvasRenderer = ccGameObject.GetComponent<CanvasRenderer>();
            return mGameObject_CanvasRenderer;
        }
    }
    /// <summary>
    /// An Image on that named object. A null result is re-queried on each read.
    /// </summary>
    public UnityEngine.UI.Image ccGameObject_Image
    {
        get
        {
            if (mGameObject_Image == null) mGameObject_Image = ccGameObject.GetComponent<UnityEngine.UI.Image>();
            return mGameObject_Image;
        }
    }
    /// <summary>
    /// Lazily found by the name "FragmentNode". Its own Image, RectTransform and CanvasRenderer are
    /// cached below.
    /// </summary>
    public GameObject ccFragmentNode
    {
        get
        {
            if (!mFragmentNode) mFragmentNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentNode");
            return mFragmentNode;
        }
    }
    public Transform ccFragmentNodeTransform
    {
        get
        {
            // Goes through ccFragmentNode, so a destroyed node object makes that getter search
            // again before .transform is read.
            if (!mFragmentNodeTransform) mFragmentNodeTransform = ccFragmentNode.transform;
            return mFragmentNodeTransform;
        }
    }
    public RectTransform ccFragmentNode_RectTransform
    {
        get
        {
            if (mFragmentNode_RectTransform == null) mFragmentNode_RectTransform = ccFragmentNode.GetComponent<RectTransform>();
            return mFragmentNode_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentNode_CanvasRenderer
    {
        get
        {
            if (mFragmentNode_CanvasRenderer == null) mFragmentNode_CanvasRenderer = ccFragmentNode.GetComponent<CanvasRenderer>();
            return mFragmentNode_CanvasRenderer;
        }
    }
    public UnityEngine.UI.Image ccFragmentNode_Image
    {
        get
        {
            if (mFragmentNode_Image == null) mFragmentNode_Image = ccFragmentNode.GetComponent<UnityEngine.UI.Image>();
            return mFragmentNode_Image;
        }
    }
    /// <summary>
    /// The three fragment icon objects are told apart only by their full name strings,
    /// "FragmentIconBase", "FragmentIconTop" and "FragmentIcon". Each needs its own name in the
    /// hierarchy.
    /// </summary>
    public GameObject ccFragmentIconBase
    {
        get
        {
            if (!mFragmentIconBase) mFragmentIconBase = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIconBase");
            return mFragmentIconBase;
        }
    }
    public Transform ccFragmentIconBaseTransform
    {
        get
        {
            if (!mFragmentIconBaseTransform) mFragmentIconBaseTransform = ccFragmentIconBase.transform;
            return mFragmentIconBaseTransform;
        }
    }
    public RectTransform ccFragmentIconBase_RectTransform
    {
        get
        {
            if (mFragmentIconBase_RectTransform == null) mFragmentIconBase_RectTransform = ccFragmentIconBase.GetComponent<RectTransform>();
            return mFragmentIconBase_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentIconBase_CanvasRenderer
    {
        get
        {
            if (mFragmentIconBase_CanvasRenderer == null) mFragmentIconBase_CanvasRenderer = ccFragmentIconBase.GetComponent<CanvasRenderer>();
            return mFragmentIconBase_CanvasRenderer;
        }
    }
    public UnityEngine.UI.Image ccFragmentIconBase_Image
    {
        get
        {
            if (mFragmentIconBase_Image == null) mFragmentIconBase_Image = ccFragmentIconBase.GetComponent<UnityEngine.UI.Image>();
            return mFragmentIconBase_Image;
        }
    }
    /// <summary>
    /// The top icon object. Besides the usual transforms, it also exposes a Mask.
    /// </summary>
    public GameObject ccFragmentIconTop
    {
        get
        {
            if (!mFragmentIconTop) mFragmentIconTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIconTop");
            return mFragmentIconTop;
        }
    }
    public Transform ccFragmentIconTopTransform
    {
        get
        {
            if (!mFragmentIconTopTransform) mFragmentIconTopTransform = ccFragmentIconTop.transform;
            return mFragmentIconTopTransform;
        }
    }
    public RectTransform ccFragmentIconTop_RectTransform
    {
        get
        {
            if (mFragmentIconTop_RectTransform == null) mFragmentIconTop_RectTransform = ccFragmentIconTop.GetComponent<RectTransform>();
            return mFragmentIconTop_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentIconTop_CanvasRenderer
    {
        get
        {
            if (mFragmentIconTop_CanvasRenderer == null) mFragmentIconTop_CanvasRenderer = ccFragmentIconTop.GetComponent<CanvasRenderer>();
            return mFragmentIconTop_CanvasRenderer;
        }
    }
    public UnityEngine.UI.Image ccFragmentIconTop_Image
    {
        get
        {
            if (mFragmentIconTop_Image == null) mFragmentIconTop_Image = ccFragmentIconTop.GetComponent<UnityEngine.UI.Image>();
            return mFragmentIconTop_Image;
        }
    }
    /// <summary>
    /// Mask clips the graphics of child objects to the shape of this object's Graphic. The getter
    /// only fetches and caches it and leaves its state unchanged.
    /// </summary>
    public UnityEngine.UI.Mask ccFragmentIconTop_Mask
    {
        get
        {
            if (mFragmentIconTop_Mask == null) mFragmentIconTop_Mask = ccFragmentIconTop.GetComponent<UnityEngine.UI.Mask>();
            return mFragmentIconTop_Mask;
        }
    }
    /// <summary>
    /// Found by the name "FragmentIcon", separately from the base and top icon objects.
    /// </summary>
    public GameObject ccFragmentIcon
    {
        get
        {
            if (!mFragmentIcon) mFragmentIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIcon");
            return mFragmentIcon;
        }
    }
    public Transform ccFragmentIconTransform
    {
        get
        {
            if (!mFragmentIconTransform) mFragmentIconTransform = ccFragmentIcon.transform;
            return mFragmentIconTransform;
        }
    }
    public RectTransform ccFragmentIcon_RectTransform
    {
        get
        {
            if (mFragmentIcon_RectTransform == null) mFragmentIcon_RectTransform = ccFragmentIcon.GetComponent<RectTransform>();
            return mFragmentIcon_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentIcon_CanvasRenderer
    {
        get
        {
            if (mFragmentIcon_CanvasRenderer == null) mFragmentIcon_CanvasRenderer = ccFragmentIcon.GetComponent<CanvasRenderer>();
            return mFragmentIcon_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Image on FragmentIcon, cached on first read. A missing Image is looked up again each
    /// time.
    /// </summary>
    public UnityEngine.UI.Image ccFragmentIcon_Image
    {
        get
        {
            if (mFragmentIcon_Image == null) mFragmentIcon_Image = ccFragmentIcon.GetComponent<UnityEngine.UI.Image>();
            return mFragmentIcon_Image;
        }
    }
    /// <summary>
    /// Lazily found by the name "FragmentCountLabel". Its Text and Shadow have separate caches.
    /// </summary>
    public GameObject ccFragmentCountLabel
    {
        get
        {
            if (!mFragmentCountLabel) mFragmentCountLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentCountLabel");
            return mFragmentCountLabel;
        }
    }
    public Transform ccFragmentCountLabelTransform
    {
        get
        {
            if (!mFragmentCountLabelTransform) mFragmentCountLabelTransform = ccFragmentCountLabel.transform;
            return mFragmentCountLabelTransform;
        }
    }
    public RectTransform ccFragmentCountLabel_RectTransform
    {
        get
        {
            if (mFragmentCountLabel_RectTransform == null) mFragmentCountLabel_RectTransform = ccFragmentCountLabel.GetComponent<RectTransform>();
            return mFragmentCountLabel_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentCountLabel_CanvasRenderer
    {
        get
        {
            if (mFragmentCountLabel_CanvasRenderer == null) mFragmentCountLabel_CanvasRenderer = ccFragmentCountLabel.GetComponent<CanvasRenderer>();
            return mFragmentCountLabel_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Text on FragmentCountLabel. The first read runs both the name search and GetComponent;
    /// later reads run neither.
    /// </summary>
    public UnityEngine.UI.Text ccFragmentCountLabel_Text
    {
        get
        {
            if (mFragmentCountLabel_Text == null) mFragmentCountLabel_Text = ccFragmentCountLabel.GetComponent<UnityEngine.UI.Text>();
            return mFragmentCountLabel_Text;
        }
    }
    public UnityEngine.UI.Shadow ccFragmentCountLabel_Shadow
    {
        get
        {
            if (mFragmentCountLabel_Shadow == null) mFragmentCountLabel_Shadow = ccFragmentCountLabel.GetComponent<UnityEngine.UI.Shadow>();
            return mFragmentCountLabel_Shadow;
        }
    }
    /// <summary>
    /// Lazily found by the name "FragmentBg", with its own transforms and Image exposed below.
    /// </summary>
    public GameObject ccFragmentBg
    {
        get
        {
            if (!mFragmentBg) mFragmentBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentBg");
            return mFragmentBg;
        }
    }
    public Transform ccFragmentBgTransform
    {
        get
        {
            if (!mFragmentBgTransform) mFragmentBgTransform = ccFragmentBg.transform;
            return mFragmentBgTransform;
        }
    }
    public RectTransform ccFragmentBg_RectTransform
    {
        get
        {
            if (mFragmentBg_RectTransform == null) mFragmentBg_RectTransform = ccFragmentBg.GetComponent<RectTransform>();
            return mFragmentBg_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentBg_CanvasRenderer
    {
        get
        {
            if (mFragmentBg_CanvasRenderer == null) mFragmentBg_CanvasRenderer = ccFragmentBg.GetComponent<CanvasRenderer>();
            return mFragmentBg_CanvasRenderer;
        }
    }
    public UnityEngine.UI.Image ccFragmentBg_Image
    {
        get
        {
            if (mFragmentBg_Image == null) mFragmentBg_Image = ccFragmentBg.GetComponent<UnityEngine.UI.Image>();
            return mFragmentBg_Image;
        }
    }
    /// <summary>
    /// Lazily found by the name "FragmentPro". As with AbilityPro, it is reached by name alone.
    /// </summary>
    public GameObject ccFragmentPro
    {
        get
        {
            if (!mFragmentPro) mFragmentPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentPro");
            return mFragmentPro;
        }
    }
    public Transform ccFragmentProTransform
    {
        get
        {
            if (!mFragmentProTransform) mFragmentProTransform = ccFragmentPro.transform;
            return mFragmentProTransform;
        }
    }
    public RectTransform ccFragmentPro_RectTransform
    {
        get
        {
            if (mFragmentPro_RectTransform == null) mFragmentPro_RectTransform = ccFragmentPro.GetComponent<RectTransform>();
            return mFragmentPro_RectTransform;
        }
    }
    public CanvasRenderer ccFragmentPro_CanvasRenderer
    {
        get
        {
            if (mFragmentPro_CanvasRenderer == null) mFragmentPro_CanvasRenderer = ccFragmentPro.GetComponent<CanvasRenderer>();
            return mFragmentPro_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Image on FragmentPro, fetched through ccFragmentPro and then held in mFragmentPro_Image.
    /// </summary>
    public UnityEngine.UI.Image ccFragmentPro_Image
    {
        get
        {
            if (mFragmentPro_Image == null) mFragmentPro_Image = ccFragmentPro.GetComponent<UnityEngine.UI.Image>();
            return mFragmentPro_Image;
        }
    }
    /// <summary>
    /// The UPStarBtn object backs six accessors: two transforms, CanvasRenderer, Image,
    /// CustomButton and CanvasGroup. All of them go through this one cached lookup.
    /// </summary>
    public GameObject ccUPStarBtn
    {
        get
        {
            if (!mUPStarBtn) mUPStarBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UPStarBtn");
            return mUPStarBtn;
        }
    }
    public Transform ccUPStarBtnTransform
    {
        get
        {
            if (!mUPStarBtnTransform) mUPStarBtnTransform = ccUPStarBtn.transform;
            return mUPStarBtnTransform;
        }
    }
    public RectTransform ccUPStarBtn_RectTransform
    {
        get
        {
            if (mUPStarBtn_RectTransform == null) mUPStarBtn_RectTransform = ccUPStarBtn.GetComponent<RectTransform>();
            return mUPStarBtn_RectTransform;
        }
    }
    public CanvasRenderer ccUPStarBtn_CanvasRenderer
    {
        get
        {
            if (mUPStarBtn_CanvasRenderer == null) mUPStarBtn_CanvasRenderer = ccUPStarBtn.GetComponent<CanvasRenderer>();
            return mUPStarBtn_CanvasRenderer;
        }
    }
    public UnityEngine.UI.Image ccUPStarBtn_Image
    {
        get
        {
            if (mUPStarBtn_Image == null) mUPStarBtn_Image = ccUPStarBtn.GetComponent<UnityEngine.UI.Image>();
            return mUPStarBtn_Image;
        }
    }
    /// <summary>
    /// Returns null, and repeats GetComponent on each read, if the button object has no
    /// CustomButton.
    /// </summary>
    public CustomButton ccUPStarBtn_CustomButton
    {
        get
        {
            if (mUPStarBtn_CustomButton == null) mUPStarBtn_CustomButton = ccUPStarBtn.GetComponent<CustomButton>();
            return mUPStarBtn_CustomButton;
        }
    }
    /// <summary>
    /// A CanvasGroup's alpha, interactable and blocksRaycasts settings apply to every UI element
    /// beneath UPStarBtn, not only to the button's own Image.
    /// </summary>
    public CanvasGroup ccUPStarBtn_CanvasGroup
    {
        get
        {
            if (mUPStarBtn_CanvasGroup == null) mUPStarBtn_CanvasGroup = ccUPStarBtn.GetComponent<CanvasGroup>();
            return mUPStarBtn_CanvasGroup;
        }
    }
    /// <summary>
    /// Found by the name "UPStarBtnLabel" from the scene's gameObject, whatever its position
    /// relative to the button.
    /// </summary>
    public GameObject ccUPStarBtnLabel
    {
        get
        {
            if (!mUPStarBtnLabel) mUPStarBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UPStarBtnLabel");
            return mUPStarBtnLabel;
        }
    }
    public Transform ccUPStarBtnLabelTransform
    {
        get
        {
            if (!mUPStarBtnLabelTransform) mUPStarBtnLabelTransform = ccUPStarBtnLabel.transform;
            return mUPStarBtnLabelTransform;
        }
    }
    public RectTransform ccUPStarBtnLabel_RectTransform
    {
        get
        {
            if (mUPStarBtnLabel_RectTransform == null) mUPStarBtnLabel_RectTransform = ccUPStarBtnLabel.GetComponent<RectTransform>();
            return mUPStarBtnLabel_RectTransform;
        }
    }
    public CanvasRenderer ccUPStarBtnLabel_CanvasRenderer
    {
        get
        {
            if (mUPStarBtnLabel_CanvasRenderer == null) mUPStarBtnLabel_CanvasRenderer = ccUPStarBtnLabel.GetComponent<CanvasRenderer>();
            return mUPStarBtnLabel_CanvasRenderer;
        }
    }
    /// <summary>
    /// The Text on UPStarBtnLabel, cached on its first successful GetComponent.
    /// </summary>
    public UnityEngine.UI.Text ccUPStarBtnLabel_Text
    {
        get
        {
            if (mUPStarBtnLabel_Text == null) mUPStarBtnLabel_Text = ccUPStarBtnLabel.GetComponent<UnityEngine.UI.Text>();
            return mUPStarBtnLabel_Text;
        }
    }
    public UnityEngine.UI.Shadow ccUPStarBtnLabel_Shadow
    {
        get
        {
            if (mUPStarBtnLabel_Shadow == null) mUPStarBtnLabel_Shadow = ccUPStarBtnLabel.GetComponent<UnityEngine.UI.Shadow>();
            return mUPStarBtnLabel_Shadow;
        }
    }
    /// <summary>
    /// With only one backing field, this accessor can reach just one object named "Reddot". The
    /// search decides which one it is if several share the name.
    /// </summary>
    public GameObject ccReddot
    {
        get
        {
            if (!mReddot) mReddot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Reddot");
            return mReddot;
        }
    }
    public Transform ccReddotTransform
    {
        get
        {
            if (!mReddotTransform) mReddotTransform = ccReddot.transform;
            return mReddotTransform;
        }
    }
    /// <summary>
    /// The RectTransform on Reddot, kept apart from ccReddotTransform although for a UI object both
    /// refer to the same component.
    /// </summary>
    public RectTransform ccReddot_RectTransform
    {
        get
        {
            if (mReddot_RectTransform == null) mReddot_RectTransform = ccReddot.GetComponent<RectTransform>();
            return mReddot_RectTransform;
        }
    }
    /// <summary>
    /// Lazily found by the name "ScrollLayer". Only the object and its RectTransform are exposed.
    /// </summary>
    public GameObject ccScrollLayer
    {
        get
        {
            if (!mScrollLayer) mScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ScrollLayer");
            return mScrollLayer;
        }
    }
    public RectTransform ccScrollLayer_RectTransform
    {
        get
        {
            if (mScrollLayer_RectTransform == null) mScrollLayer_RectTransform = ccScrollLayer.GetComponent<RectTransform>();
            return mScrollLayer_RectTransform;
        }
    }
    public GameObject ccScrollView
    {
        get
        {
            if (!mScrollView) mScrollView = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ScrollView");
            return mScrollView;
        }
    }
    /// <summary>
    /// Locates and caches the ScrollRectSwapperGrid on the ScrollView object. It returns null, and
    /// checks again on each read, when that object lacks the component.
    /// </summary>
    public ScrollRectSwapperGrid ccScrollView_ScrollRectSwapperGrid
    {
        get
        {
            if (mScrollView_ScrollRectSwapperGrid == null) mScrollView_ScrollRectSwapperGrid = ccScrollView.GetComponent<ScrollRectSwapperGrid>();
            return mScrollView_ScrollRectSwapperGrid;
        }
    }
    /// <summary>
    /// Lazily found by the name "PopLayer". Its Transform is cached separately below.
    /// </summary>
    public GameObject ccPopLayer
    {
        get
        {
            if (!mPopLayer) mPopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PopLayer");
            return mPopLayer;
        }
    }
    /// <summary>
    /// Served from mPopLayerTransform once set. It searches again through ccPopLayer only after
    /// that Transform is destroyed or before it is first read.
    /// </summary>
    public Transform ccPopLayerTransform
    {
        get
        {
            if (!mPopLayerTransform) mPopLayerTransform = ccPopLayer.transform;
            return mPopLayerTransform;
        }
    }
    /// <summary>
    /// Lazily found by the name "BackBtn". Only its CustomButton is exposed.
    /// </summary>
    public GameObject ccBackBtn
    {
        get
        {
            if (!mBackBtn) mBackBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BackBtn");
            return mBackBtn;
        }
    }
    public CustomButton ccBackBtn_CustomButton
    {
        get
        {
            // Fetches the CustomButton through ccBackBtn. A failed "BackBtn" search makes this
            // line throw instead of returning null.
            if (mBackBtn_CustomButton == null) mBackBtn_CustomButton = ccBackBtn.GetComponent<CustomButton>();
            return mBackBtn_CustomButton;
        }
    }
    /// <summary>
    /// Lazily found by the name "CashBg". Its Transform is cached separately, and CashLabel is
    /// found by its own name.
    /// </summary>
    public GameObject ccCashBg
    {
        get
        {
            if (!mCashBg) mCashBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashBg");
            return mCashBg;
        }
    }
    public Transform ccCashBgTransform
    {
        get
        {
            if (!mCashBgTransform) mCashBgTransform = ccCashBg.transform;
            return mCashBgTransform;
        }
    }
    public GameObject ccCashLabel
    {
        get
        {
            if (!mCashLabel) mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel");
            return mCashLabel;
        }
    }
    /// <summary>
    /// The Text on CashLabel, resolved through ccCashLabel on its first read.
    /// </summary>
    public UnityEngine.UI.Text ccCashLabel_Text
    {
        get
        {
            if (mCashLabel_Text == null) mCashLabel_Text = ccCashLabel.GetComponent<UnityEngine.UI.Text>();
            return mCashLabel_Text;
        }
    }
    public GameObject ccCharacterName
    {
        get
        {
            if (!mCharacterName) mCharacterName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterName");
            return mCharacterName;
        }
    }
    /// <summary>
    /// The Text on CharacterName. Its cache fills only once GetComponent returns a component.
    /// </summary>
    public UnityEngine.UI.Text ccCharacterName_Text
    {
        get
        {
            if (mCharacterName_Text == null) mCharacterName_Text = ccCharacterName.GetComponent<UnityEngine.UI.Text>();
            return mCharacterName_Text;
        }
    }
    public GameObject ccPreviewIntroLabel
    {
        get
        {
            if (!mPreviewIntroLabel) mPreviewIntroLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PreviewIntroLabel");
            return mPreviewIntroLabel;
        }
    }
    /// <summary>
    /// The Text on PreviewIntroLabel, resolved the same way as the other label getters.
    /// </summary>
    public UnityEngine.UI.Text ccPreviewIntroLabel_Text
    {
        get
        {
            if (mPreviewIntroLabel_Text == null) mPreviewIntroLabel_Text = ccPreviewIntroLabel.GetComponent<UnityEngine.UI.Text>();
            return mPreviewIntroLabel_Text;
        }
    }
    public GameObject ccRareBg
    {
        get
        {
            if (!mRareBg) mRareBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RareBg");
            return mRareBg;
        }
    }
    /// <summary>
    /// The Image on RareBg. It depends on the "RareBg" search succeeding, otherwise GetComponent is
    /// called on a null object.
    /// </summary>
    public UnityEngine.UI.Image ccRareBg_Image
    {
        get
        {
            if (mRareBg_Image == null) mRareBg_Image = ccRareBg.GetComponent<UnityEngine.UI.Image>();
            return mRareBg_Image;
        }
    }
    public GameObject ccRareLabel
    {
        get
        {
            if (!mRareLabel) mRareLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RareLabel");
            return mRareLabel;
        }
    }
    /// <summary>
    /// The Text on RareLabel, with the same re-query on a null result as the other component
    /// getters.
    /// </summary>
    public UnityEngine.UI.Text ccRareLabel_Text
    {
        get
        {
            if (mRareLabel_Text == null) mRareLabel_Text = ccRareLabel.GetComponent<UnityEngine.UI.Text>();
            return mRareLabel_Text;
        }
    }
    /// <summary>
    /// Lazily found by the name "IntrosLayer". The Intros objects below are searched from the
    /// scene's gameObject, not from this layer.
    /// </summary>
    public GameObject ccIntrosLayer
    {
        get
        {
            if (!mIntrosLayer) mIntrosLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "IntrosLayer");
            return mIntrosLayer;
        }
    }
    public Transform ccIntrosLayerTransform
    {
        get
        {
            if (!mIntrosLayerTransform) mIntrosLayerTransform = ccIntrosLayer.transform;
            return mIntrosLayerTransform;
        }
    }
    public RectTransform ccIntrosLayer_RectTransform
    {
        get
        {
            if (mIntrosLayer_RectTransform == null) mIntrosLayer_RectTransform = ccIntrosLayer.GetComponent<RectTransform>();
            return mIntrosLayer_RectTransform;
        }
    }
    /// <summary>
    /// Intros01 to Intros05 are five parallel lookups, each with separate object, RectTransform and
    /// CustomButton caches. Nothing here iterates over them, so another entry would need its own
    /// property and backing fields.
    /// </summary>
    public GameObject ccIntros01
    {
        get
        {
            if (!mIntros01) mIntros01 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros01");
            return mIntros01;
        }
    }
    public RectTransform ccIntros01_RectTransform
    {
        get
        {
            if (mIntros01_RectTransform == null) mIntros01_RectTransform = ccIntros01.GetComponent<RectTransform>();
            return mIntros01_RectTransform;
        }
    }
    /// <summary>
    /// The CustomButton on Intros01. It is cached only once found, like every other component
    /// getter.
    /// </summary>
    public CustomButton ccIntros01_CustomButton
    {
        get
        {
            if (mIntros01_CustomButton == null) mIntros01_CustomButton = ccIntros01.GetComponent<CustomButton>();
            return mIntros01_CustomButton;
        }
    }
    public GameObject ccIntros02
    {
        get
        {
            if (!mIntros02) mIntros02 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros02");
            return mIntros02;
        }
    }
    public RectTransform ccIntros02_RectTransform
    {
        get
        {
            if (mIntros02_RectTransform == null) mIntros02_RectTransform = ccIntros02.GetComponent<RectTransform>();
            return mIntros02_RectTransform;
        }
    }
    /// <summary>
    /// Same pattern as Intros01. It depends only on the exact name "Intros02".
    /// </summary>
    public CustomButton ccIntros02_CustomButton
    {
        get
        {
            if (mIntros02_CustomButton == null) mIntros02_CustomButton = ccIntros02.GetComponent<CustomButton>();
            return mIntros02_CustomButton;
        }
    }
    public GameObject ccIntros03
    {
        get
        {
            if (!mIntros03) mIntros03 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros03");
            return mIntros03;
        }
    }
    public RectTransform ccIntros03_RectTransform
    {
        get
        {
            if (mIntros03_RectTransform == null) mIntros03_RectTransform = ccIntros03.GetComponent<RectTransform>();
            return mIntros03_RectTransform;
        }
    }
    /// <summary>
    /// The CustomButton on Intros03, reached through ccIntros03.
    /// </summary>
    public CustomButton ccIntros03_CustomButton
    {
        get
        {
            if (mIntros03_CustomButton == null) mIntros03_CustomButton = ccIntros03.GetComponent<CustomButton>();
            return mIntros03_CustomButton;
        }
    }
    public GameObject ccIntros04
    {
        get
        {
            if (!mIntros04) mIntros04 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros04");
            return mIntros04;
        }
    }
    public RectTransform ccIntros04_RectTransform
    {
        get
        {
            if (mIntros04_RectTransform == null) mIntros04_RectTransform = ccIntros04.GetComponent<RectTransform>();
            return mIntros04_RectTransform;
        }
    }
    /// <summary>
    /// The CustomButton on Intros04. A missing component makes every read repeat GetComponent.
    /// </summary>
    public CustomButton ccIntros04_CustomButton
    {
        get
        {
            if (mIntros04_CustomButton == null) mIntros04_CustomButton = ccIntros04.GetComponent<CustomButton>();
            return mIntros04_CustomButton;
        }
    }
    public GameObject ccIntros05
    {
        get
        {
            if (!mIntros05) mIntros05 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros05");
            return mIntros05;
        }
    }
    public RectTransform ccIntros05_RectTransform
    {
        get
        {
            if (mIntros05_RectTransform == null) mIntros05_RectTransform = ccIntros05.GetComponent<RectTransform>();
            return mIntros05_RectTransform;
        }
    }
    /// <summary>
    /// The last of the five Intros buttons, resolved from the name "Intros05".
    /// </summary>
    public CustomButton ccIntros05_CustomButton
    {
        get
        {
            if (mIntros05_CustomButton == null) mIntros05_CustomButton = ccIntros05.GetComponent<CustomButton>();
            return mIntros05_CustomButton;
        }
    }
    /// <summary>
    /// Lazily found by the name "PreviewBtn". The Transform, Image and CustomButton getters below
    /// build on this lookup.
    /// </summary>
    public GameObject ccPreviewBtn
    {
        get
        {
            if (!mPreviewBtn) mPreviewBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PreviewBtn");
            return mPreviewBtn;
        }
    }
    public Transform ccPreviewBtnTransform
    {
        get
        {
            if (!mPreviewBtnTransform) mPreviewBtnTransform = ccPreviewBtn.transform;
            return mPreviewBtnTransform;
        }
    }
    public UnityEngine.UI.Image ccPreviewBtn_Image
    {
        get
        {
            if (mPreviewBtn_Image == null) mPreviewBtn_Image = ccPreviewBtn.GetComponent<UnityEngine.UI.Image>();
            return mPreviewBtn_Image;
        }
    }
    /// <summary>
    /// The CustomButton on PreviewBtn. As everywhere in this file, the first read runs the object
    /// search if needed, and later reads return the cached component.
    /// </summary>
    public CustomButton ccPreviewBtn_CustomButton
    {
        get
        {
            if (mPreviewBtn_CustomButton == null) mPreviewBtn_CustomButton = ccPreviewBtn.GetComponent<CustomButton>();
            return mPreviewBtn_CustomButton;
        }
    }

}
