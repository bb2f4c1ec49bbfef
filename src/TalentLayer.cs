using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The talent shop: the four talents, each on a node Talent01..Talent04 with its Icon, Name, Intro,
/// Level, Value (what the bought level gives now), Cost (of the next level) and BuyBtn. Buying
/// spends cash through TalentManager.
/// </summary>
public class TalentLayer : PopupPanel
{
    private const int TalentCount = 4;

    private GameObject mCloseBtn;
    private CustomButton mCloseBtn_CustomButton;

    public GameObject ccCloseBtn { get { if (!mCloseBtn) mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CloseBtn"); return mCloseBtn; } }
    public CustomButton ccCloseBtn_CustomButton { get { if (mCloseBtn_CustomButton == null) mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton>(); return mCloseBtn_CustomButton; } }

    public static TalentLayer Create(Transform parent)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/TalentLayer", parent);
        TalentLayer layer = go.AddComponent<TalentLayer>();
        layer.ccCloseBtn_CustomButton.onClick = layer.ClosePanel;
        for (int talent = 1; talent <= TalentCount; talent++)
        {
            int t = talent;
            layer.GetTalentNode(t).FindGameObjectByName("BuyBtn").GetComponent<CustomButton>().onClick = () => layer.OnBuyBtnClicked(t);
            layer.RefreshTalent(t);
        }
        return layer;
    }

    private GameObject GetTalentNode(int talent)
    {
        return YHUtils.FindGameObjectByNameInAllChildren(gameObject, string.Format("Talent{0:D2}", talent));
    }

    private void RefreshTalent(int talent)
    {
        GameObject node = GetTalentNode(talent);
        // Name, intro and icon are the same on every level's row.
        TalentTemplate first = TalentManager.Instance.GetTemplate(talent, 1);
        TalentTemplate next = TalentManager.Instance.GetNextTemplate(talent);
        node.FindGameObjectByName("Icon").GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, first.Icon);
        node.FindGameObjectByName("Name").GetComponent<Text>().text = StringTemplate.Tem(first.Name).text;
        node.FindGameObjectByName("Intro").GetComponent<Text>().text = StringTemplate.Tem(first.Intro).text;
        node.FindGameObjectByName("Level").GetComponent<Text>().text = string.Format(StringTemplate.Tem("@2002").text, TalentManager.Instance.GetLevel(talent));
        node.FindGameObjectByName("Value").GetComponent<Text>().text = GetValueText(talent);
        // At the last level there is nothing left to buy.
        node.FindGameObjectByName("Cost").GetComponent<Text>().text = next != null ? KMHelper.KM(next.Cost) : StringTemplate.Tem("@4007").text;
        node.FindGameObjectByName("BuyBtn").GetComponent<CustomButton>().setEnable(next != null);
    }

    /// <summary>
    /// Chances (talents 2 and 3) read as a percentage, e.g. 0.05 gives "5%"; ratios (talents 1 and
    /// 4) as a factor, e.g. 1.1 gives "x1.10".
    /// </summary>
    private static string GetValueText(int talent)
    {
        TalentManager tm = TalentManager.Instance;
        switch (talent)
        {
            case 1: return string.Format("x{0:0.00}", tm.GetBulletVolumRatio());
            case 2: return string.Format("{0:0}%", tm.GetFreeThrowRatio() * 100f);
            case 3: return string.Format("{0:0}%", tm.GetFreeAbility() * 100f);
            default: return string.Format("x{0:0.00}", tm.GetBulletFlyAddtionRatio());
        }
    }

    private void OnBuyBtnClicked(int talent)
    {
        if (!TalentManager.Instance.Buy(talent))
        {
            Tips.Show(StringTemplate.Tem("@10007").text);
            return;
        }
        RefreshTalent(talent);
        // The game screen's cash label shows the balance after the purchase.
        if (GameManager.getInstance().GetGameScene())
        {
            GameManager.getInstance().GetGameScene().RefreshCurrencyCount();
        }
    }
}
