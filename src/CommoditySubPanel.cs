/*
 * Runs the shop's commodity panel. Each of three tabs filters the shared commodity list by a Type
 * code, and RefreshTab lays the result out on a pool of reusable frames. SelectIndex moves a
 * highlight onto one frame and fills the detail area and action buttons from that frame's
 * commodity. Frame clicks come back through SelectIndex, and the buy, equip, unequip and sell
 * handlers send a request for the commodity at the stored selection. The stored tab and selection
 * let RefreshContent rebuild the same view.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.UI.Foreground.Shop;
using Evterel.Math;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BuyCommodity = Assets.Scripts.Communication.UpperPart.BuyCommodity;
using SaleCommodity = Assets.Scripts.Communication.UpperPart.SaleCommodity;
using UseCommodity = Assets.Scripts.Communication.UpperPart.UseCommodity;

public class CommoditySubPanel : MonoBehaviour
{
    public GameObject CommodityFrameTemplate;
    public UIGrid Grid;
    public UIButton Tab0;
    public UIButton Tab1;
    public UIButton Tab2;

    public UILabel LblCollected0;
    public UILabel LblCollected1;
    public UILabel LblCollected2;

    /// <summary>
    /// Setup, including the collected counts, runs only on the first enable; later enables keep the
    /// previous tab and selection.
    /// </summary>
    bool _hasInitialized;

    int _curTabIndex;
    int _selectedIndex;
    /// <summary>
    /// Number of frames active for the current tab; indexes at or above it belong to hidden pooled
    /// frames and count as no selection.
    /// </summary>
    int _shownCount;

    public readonly List<CommodityFrame> CommodityFrames = new List<CommodityFrame>();

    public GameObject SelectFrame;
    public UISprite SprCommodity;
    public UILabel LblDisplayName;
    public UILabel LblDescription;
    public UILabel LblPrice;
    public GameObject BtnBuy;
    public GameObject BtnLoad;
    public GameObject BtnUnload;
    public GameObject BtnSell;

    public static CommoditySubPanel Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void OnEnable()
    {
        if (!_hasInitialized)
        {
            Initialize();
            _hasInitialized = true;
        }
    }

    void Initialize()
    {
        OnTab0Click();

        var list0 = CommonData.CommodityList.Where(x => x.IsHeadDecoration()).ToList();
        // Each label shows owned over total for one category: 3 owned out of 12 gives 3/12.
        LblCollected0.text = $"{list0.Count(x => x.DoIHave())}/{list0.Count}";

        var list1 = CommonData.CommodityList.Where(x => x.IsBodyDecoration()).ToList();
        LblCollected1.text = $"{list1.Count(x => x.DoIHave())}/{list1.Count}";

        var list2 = CommonData.CommodityList.Where(x => x.IsDeskItem()).ToList();
        LblCollected2.text = $"{list2.Count(x => x.DoIHave())}/{list2.Count}";
    }

    public void OnTab0Click()
    {
        _curTabIndex = 0;
        Tab0.isEnabled = false;
        Tab1.isEnabled = true;
        Tab2.isEnabled = true;

        var list = TabIndexToList(0);
        RefreshTab(list);
        // Every tab switch resets the selection to index 0; on an empty tab this hides the
        // details, because 0 is not below a shown count of 0.
        SelectIndex(0);
    }

    public void OnTab1Click()
    {
        _curTabIndex = 1;
        Tab0.isEnabled = true;
        Tab1.isEnabled = false;
        Tab2.isEnabled = true;

        var list = TabIndexToList(1);
        RefreshTab(list);
        SelectIndex(0);
    }

    public void OnTab2Click()
    {
        _curTabIndex = 2;
        Tab0.isEnabled = true;
        Tab1.isEnabled = true;
        Tab2.isEnabled = false;

        var list = TabIndexToList(2);
        RefreshTab(list);
        SelectIndex(0);
    }

    List<Commodity> TabIndexToList(int i)
    {
        switch (i)
        {
            case 0:
                return CommonData.CommodityList.Where(x => x.Type == 21000).ToList();
            case 1:
                return CommonData.CommodityList.Where(x => x.Type == 24000).ToList();
            case 2:
                return CommonData.CommodityList.Where(x => x.Type == 10000).ToList();
            default:
                return null;
        }
    }

    public void RefreshTab(List<Commodity> list)
    {
        // Frames are pooled, and new ones are made only when the list is longer than the pool.
        // With 8 pooled frames and 10 items, CF 0008 and CF 0009 are created; with 5 items, frames
        // 5 to 7 are hidden instead.
        for (int i = 0; i < list.Count; ++i)
        {
            if (i >= CommodityFrames.Count)
            {
                var frame = CommodityFrameTemplate.InstantiateAndReset<CommodityFrame>(Grid.transform);
                frame.name = "CF " + i.ToString("0000");
                CommodityFrames.Add(frame);
            }
            CommodityFrames[i].gameObject.SetActive(true);
            CommodityFrames[i].SetAndRefresh(i, list[i]);
        }
        for (int i = list.Count; i < CommodityFrames.Count; ++i)
        {
            CommodityFrames[i].gameObject.SetActive(false);
        }
        _shownCount = list.Count;
        // The template stays inactive so only its clones appear, and the grid is flagged to lay
        // out the active frames again.
        CommodityFrameTemplate.SetActive(false);
        Grid.repositionNow = true;
    }

    public void RefreshContent()
    {
        var t = TabIndexToList(_curTabIndex);
        RefreshTab(t);

        // The stored index is applied again instead of 0, so the same slot stays selected after a
        // rebuild and its buttons pick up ownership changes.
        SelectIndex(_selectedIndex);
    }

    public void SelectIndex(int index)
    {
        _selectedIndex = index;
        // The frame position is converted from grid space to the highlight's parent space so the
        // spring lands on it; with no valid selection it targets the grid origin.
        Vector3 p = SelectFrame.transform.parent.InverseTransformPoint(Grid.transform.TransformPoint(_selectedIndex < _shownCount ? CommodityFrames[_selectedIndex].transform.localPosition : Vector3.zero));
        SpringPosition.Begin(SelectFrame, p, 20);

        if (_selectedIndex < _shownCount)
        {
            var selected = CommodityFrames[_selectedIndex].Commodity;
            SprCommodity.enabled = true;
            SprCommodity.atlas = selected.GetAtlas();
            SprCommodity.spriteName = selected.IconSpriteName();
            SprCommodity.MakePixelPerfect();
            SprCommodity.transform.localScale = Vector3.one * (selected.IsDeskItem()?1 : 0.7f);
            LblDisplayName.text = selected.DisplayName;
            LblDescription.text = selected.Description;
            LblPrice.text = "价格:" + CurrencyHelper.GetPriceLabel((long)selected.Price, (CurrencyHelper.CurrencyType)selected.CurrencyType);

            var doIHave = selected.DoIHave();
            var amIUsing = selected.AmIUsing();
            // Buy shows only when the item is unowned; equip and unequip exclude each other by
            // in-use state; sell shows whenever the item is owned.
            BtnBuy.SetActive(!doIHave);
            BtnLoad.SetActive(doIHave && !amIUsing);
            BtnUnload.SetActive(doIHave && amIUsing);
            BtnSell.SetActive(doIHave);
        }
        else
        {
            SprCommodity.enabled = false;
            LblDisplayName.text = null;
            LblDescription.text = null;
            LblPrice.text = null;
            BtnBuy.SetActive(false);
            BtnLoad.SetActive(false);
            BtnUnload.SetActive(false);
            BtnSell.SetActive(false);
        }
    }

    public void OnBuyClick()
    {
        var selected = CommodityFrames[_selectedIndex].Commodity;
        HRequester.Instance.Send(new BuyCommodity(selected.Name, 1, selected.CurrencyType));
    }

    public void OnLoadClick()
    {
        var selected = CommodityFrames[_selectedIndex].Commodity;
        // The third argument, 1 here and 0 in OnUnloadClick, is the only difference between equip
        // and unequip requests.
        HRequester.Instance.Send(new UseCommodity(selected.Name, 1, 1));
    }

    public void OnUnloadClick()
    {
        var selected = CommodityFrames[_selectedIndex].Commodity;
        HRequester.Instance.Send(new UseCommodity(selected.Name, 1, 0));
    }

    public void OnSellClick()
    {

        string prompt;
        // The percentage prompt is used only when the whole config chain exists and the cutoff
        // flag is set; otherwise a generic prompt with no number is shown.
        if (CommonData.CurrentConfigs != null && CommonData.CurrentConfigs.InGameConfig != null && CommonData.CurrentConfigs.InGameConfig.HasCommoditySaleCutoff)
        {
            int percent = (int)CommonData.CurrentConfigs.InGameConfig.CommoditySaleCutoff;
            prompt = $"出售一件此商品获得原价值{percent}%的金蛋？";
        }
        else
        {
            prompt = "出售此商品获得一些金蛋？";
        }

        // The commodity is captured before the dialog opens, so confirming sells this item even if
        // the selection changes while the dialog is up.
        Commodity selected = CommodityFrames[_selectedIndex].Commodity;
        AlertDialog.Load(prompt, "出售", () => HRequester.Instance.Send(new SaleCommodity(selected.Name, 1)), true);
    }
}
