/*
 * Displays a remote-configured promotional picture and runs the action tied to its hint item when
 * tapped. Load(hintItem) opens or focuses the panel, and Refresh sets the texture and the close
 * button matching the item's size. OnAdsClick dispatches on the item's type to a web page, a
 * prepayment, a commodity purchase, the WxInvite share or the shop tab. Analytics event names are
 * built from the static LastCode prefix plus the item's position and type, and PosStr is a static
 * position kept for the invite case.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;
using BuyCommodity = Assets.Scripts.Communication.UpperPart.BuyCommodity;
using BuyCommodityResult = Assets.Scripts.Communication.UpperPart.BuyCommodityResult;

public class AdsContentPanel : BaseTempSingletonPanel
{
    private static AdsContentPanel _instance;
    private HintItem _hintItem;
    public static string LastCode;
    public static string PosStr;
    public UITexture Txr;
    public GameObject[] CloseBtnForDifferentSizes = new GameObject[3];

    public static AdsContentPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 AdsContentPanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    private static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/AdsContentPanel") as GameObject; }
    }

    private static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else
        {
            if (!Prefab)
            {
                return;
            }
            MainRoot.ShowPanel(Prefab);
        }

        if (Instance)
        {
            Instance.Initialize();
        }
    }
    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    public static void Load(HintItem hintItem)
    {
        // Items without a content picture are ignored, so no empty panel appears.
        if (hintItem == null || string.IsNullOrEmpty(hintItem.ContentPic))
        {
            return;
        }

        Load();
        Instance.Refresh(hintItem);

        // Example: LastCode "main_", Pos 2 and Type 3 give the event "main_hint_2_3_show";
        // OnAdsClick uses the same stem with "_click".
        CalvalinAnalysis.Instance.OnEvent(LastCode + "hint_" + hintItem.Pos + "_" + hintItem.Type + "_show");
    }

    public static void LoadWxInvite(string posStr)
    {
        // Takes the first configured hint item whose Type is WxInvite; PosStr is stored before
        // Load so OnAdsClick can read it.
        var item = CommonData.CurrentConfigs.HintItemList.Find(x => x.Type == (int)HintItemAction.WxInvite);
        if (item == null)
        {
            Debug.LogError("没有微信邀请的HintItem");
            return;
        }

        PosStr = posStr;
        Load(item);
    }

    private void Refresh(HintItem hintItem)
    {
        _hintItem = hintItem;

        var texture = RemotePicturesConfigManager.GetTexture2DByPicName(hintItem.ContentPic);
        if (texture)
        {
            Txr.mainTexture = texture;
            Txr.MakePixelPerfect();
        }
        else
        {
            Debug.LogError("没有图片" + _hintItem.ContentPic);
            // Without a texture the panel destroys itself rather than showing a blank image.
            Destroy(gameObject);
            return;
        }

        // Only the button whose index equals Size is shown: Size 1 enables element 1, and a Size
        // outside 0 to 2 leaves all of them hidden.
        for (var i = 0; i < CloseBtnForDifferentSizes.Length; ++i)
        {
            CloseBtnForDifferentSizes[i].SetActive(i == _hintItem.Size);
        }
    }

    public void OnAdsClick()
    {
        CalvalinAnalysis.Instance.OnEvent(LastCode + "hint_" + _hintItem.Pos + "_" + _hintItem.Type + "_click");
        switch (_hintItem.Type)
        {
            case (int)HintItemAction.Web:
                if (!string.IsNullOrEmpty(_hintItem.Url))
                {
                    NormalPlugin.OpenWebPage(_hintItem.Url);
                }
                break;
            case (int)HintItemAction.Prepayment:
                // Both purchase paths store this hint's event stem in a static LastPos before the
                // purchase request is made.
                TradeManager.LastPos = LastCode + "hint_" + _hintItem.Pos + "_" + _hintItem.Type;
                if (_hintItem.HasPrepayment)
                {
                    RechargeFrame.ClickAPrepayment(_hintItem.Prepayment);
                }

                break;
            case (int)HintItemAction.Commodity:
                if (_hintItem.HasCommodity)
                {
                    var item = _hintItem.Commodity;
                    BuyCommodityResult.LastPos = LastCode + "hint_" + _hintItem.Pos + "_" + _hintItem.Type;
                    CalvalinAnalysis.Instance.OnEvent(LastCode + "hint_" + _hintItem.Pos + "_" + _hintItem.Type + "_buyc", new Dictionary<string, object>() { { "cname", _hintItem.Commodity.Name } });
                    // Buys exactly one of the commodity, paid in the commodity's own currency
                    // type.
                    HRequester.Instance.Send(new BuyCommodity(item.Name, 1, item.CurrencyType));
                }
                break;
            case (int)HintItemAction.WxInvite:
                CalvalinAnalysis.Instance.OnImportantEvent(PosStr + "_invite_ok");
                // PosStr stays null if LoadWxInvite was never called, so an empty string is passed
                // instead.
                ShareManager.Invite(PosStr ?? string.Empty);
                break;
            case (int)HintItemAction.Shop:
                ShopPanel.Load();
                ShopPanel.Instance.SwitchTab(1);
                break;
        }

        // Every type, including unmatched ones, closes the panel after the click has been logged.
        UnloadInterface();
    }
}
