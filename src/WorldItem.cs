/*
 * Runs a pickup in the world. On Start it swaps in the shared knife model, spins itself forever in
 * a looping tween and, if it is a knife, registers with the game manager. Got hands the item to a
 * character once, stops the spin by its id and hides the object.
 */
using UnityEngine;
using DG.Tweening;

public class WorldItem : MonoBehaviour
{
    public enum iTag
    {
        knife,
        coin,
        key
    }

    public iTag mTag;

    string mRotateActionID = "mRotateActionID";

    bool mIsGot = false;


    void Start()
    {
        // The id is keyed to this transform, so Got can kill only this item's spin.
        mRotateActionID = "rotate" + transform.GetHashCode();
        Replace2ItemGame();
        // Each loop waits one second, then turns a full 360 degrees in one second at constant
        // speed.
        DOTween.Sequence().SetId(mRotateActionID)
            .SetLoops(-1, LoopType.Restart)
            .AppendInterval(1f)
            .Append
            (
                transform.DOLocalRotate(new Vector3(0f, 360f, 0f), 1f, RotateMode.FastBeyond360).SetEase(Ease.Linear)
            );

        if (mTag == iTag.knife)
        {
            GameManager.getInstance().AddKnifeItem2WorldMap(this);
        }
    }

    void Replace2ItemGame()
    {
        Transform itemModel = "Entities/WorldItems/ItemKnifeGame".YHInstantiate(transform).transform;
        // The children are copied out first, because reparenting them while enumerating itemModel
        // would change the set being walked.
        System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
        foreach (Transform child in itemModel)
        {
            children.Add(child);
        }
        foreach (Transform node in children)
        {
            node.parent = transform;
        }
        Destroy(itemModel.gameObject);
        Destroy(gameObject.YHFindGameObjectByName("Trunk01"));
    }

    public void Got(Character c)
    {
        if (mIsGot)
        {
            return;
        }
        // Set before anything else, so a later call does nothing.
        mIsGot = true;

        DOTween.Kill(mRotateActionID);
        if (mTag == iTag.knife)
        {
            c.PlayGotItemEffect(c.transform.position);
            SampleSound2D.PlayEffect("game_008");
            c.AddKnife();
        }
        gameObject.SetActive(false);
    }

    public void RefreshTrunk(string trunkName)
    {
        foreach (Transform p in transform)
        {
            // Shows only the child with this exact name; with no match, every child is hidden.
            p.gameObject.SetActive(p.name == trunkName);
        }
    }
}
