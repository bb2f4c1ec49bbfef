using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short notice over everything: it shows the text, rises a little, fades away and is destroyed.
/// </summary>
public static class Tips
{
    public static void Show(string text)
    {
        GameObject tips = YHUtils.Instantiate("UI/Prefabs/Common/Tips", YHUtils.RootCanvas.transform);
        YHUtils.FindGameObjectByNameInAllChildren(tips, "Label").GetComponent<Text>().text = text;
        CanvasGroup cg = tips.GetComponent<CanvasGroup>();
        if (!cg) cg = tips.AddComponent<CanvasGroup>();
        // Unscaled time, so a notice shown during a pause still goes away. It lives 1.5 s in all.
        tips.transform.DOLocalMoveY(tips.transform.localPosition.y + 100f, 1.5f).SetEase(Ease.OutSine).SetUpdate(true);
        cg.DOFade(0f, 0.5f).SetDelay(1f).SetUpdate(true).OnComplete(() =>
        {
            Object.Destroy(tips);
        });
    }
}
