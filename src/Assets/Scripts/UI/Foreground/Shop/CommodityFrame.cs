/*
 * Shows one commodity cell in the shop grid. The panel gives it an index and a commodity, and the
 * cell draws the icon and an ownership status badge. A click sends the index back to the panel so
 * the detail view can follow.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground.Shop
{
    public class CommodityFrame : MonoBehaviour
    {
        public CommoditySubPanel CommoditySubPanel;

        /// <summary>
        /// Position of this cell in the current tab's list, and the key the panel uses to find it
        /// again in its frame list.
        /// </summary>
        public int Index;
        public Commodity Commodity;

        public UISprite SprCommodity;
        public UILabel LblNo;
        public UILabel LblState;
        public GameObject StatePad;

        public void SetAndRefresh(int i, Commodity commodity)
        {
            Index = i;
            LblNo.text = null;
            Refresh(commodity);
        }

        public void Refresh(Commodity commodity)
        {
            Commodity = commodity;
            SprCommodity.atlas = Commodity.GetAtlas();
            SprCommodity.spriteName = Commodity.IconSpriteName();
            SprCommodity.MakePixelPerfect();
            // Desk items are drawn larger after the pixel-perfect reset, at 0.7 against 0.5 for
            // other goods.
            SprCommodity.transform.localScale = Vector3.one * (Commodity.IsDeskItem() ? 0.7f : 0.5f);

            // The in-use check comes before the owned check, so an equipped item shows the in-use
            // text and not the purchased text; unowned items hide the badge.
            if (Commodity.AmIUsing())
            {
                StatePad.SetActive(true);
                LblState.text = "当前装饰";
            }
            else if (Commodity.DoIHave())
            {
                StatePad.SetActive(true);
                LblState.text = "已购买";
            }
            else
            {
                StatePad.SetActive(false);
            }
        }

        public void OnFrameClick()
        {
            CommoditySubPanel.SelectIndex(Index);
        }
    }
}
