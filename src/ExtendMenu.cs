/*
 * Builds a pop-up menu of icon buttons from a list of slots on wake, stacks them upward from
 * OriPnt, and sizes the collider and background pad to the stack. Each slot carries a sprite name,
 * a label and a delegate; ExtendMenuButton shows these and calls the delegate. The menu closes by
 * shrinking vertically and then destroying itself. This is triggered by the close button, Escape,
 * a button click, or a timer when a TV-box cursor is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using Evterel.Math;
using Com.Calvalin.Unity.Plugin;
using Assets.Scripts;

public class ExtendMenu : MonoBehaviour
{
    /// <summary>
    /// Resolves through the menu held by PersonInfoPanel, so it is null when no PersonInfoPanel
    /// exists or it holds no menu.
    /// </summary>
    public static ExtendMenu Instance
    {
        get
        {
            return PersonInfoPanel.Instance ? PersonInfoPanel.Instance.ExtendMenu : null;
        }
    }

    #region 所有项目

    public Vector3 OriPnt;

    public GameObject ExtendMenuButtonTemplate;
    public Transform FgCldr;
    public UISprite SprPad;

    #region 九宫格按钮

    /// <summary>
    /// Unchanging description of one menu entry; the delegate may be null, in which case a click
    /// only closes the menu.
    /// </summary>
    public abstract class BaseSlot
    {
        protected string spriteName;
        protected string description;
        protected DelMethod delMethod;

        public delegate void DelMethod();

        protected BaseSlot(string spriteName, string description, DelMethod delMethod)
        {
            this.spriteName = spriteName;
            this.description = description;
            this.delMethod = delMethod;
        }
        public string SpriteName { get { return spriteName; } }
        public string Description { get { return description; } }
        public DelMethod MyMethod { get { return delMethod; } }
    }

    public class ButtonSlot : BaseSlot
    {
        public ButtonSlot(string spriteName, string description, DelMethod delMethod)
            : base(spriteName, description, delMethod) { }
    }

    #endregion

    #endregion

    void Awake()
    {
        Initialize(GetSlotList());

        if (ClientInfoHolder.Instance.UseTVBoxCursor)
        {
            // With a TV-box cursor the menu closes itself after five seconds.
            Invoke("OnCloseBtnClick", 5f);
        }
    }

    void Initialize(IEnumerable<BaseSlot> slotList)
    {
        // Running total of button heights; each button sits at OriPnt raised by the heights of the
        // buttons before it.
        float offsetY = 0;

        foreach (var slot in slotList)
        {
            var go = ExtendMenuButtonTemplate.InstantiateAndReset(transform); go.SetActive(true);
            go.transform.localPosition = OriPnt + Vector3.up * offsetY;

            var extendMenuBtn = go.GetComponent<ExtendMenuButton>();
            extendMenuBtn.Reset(slot);

            offsetY += extendMenuBtn.Height;
        }
        // The template stays in the hierarchy as the source for clones, so it is switched off once
        // cloning is done.
        ExtendMenuButtonTemplate.SetActive(false);

        FgCldr.localScale = new Vector3(187, offsetY, 1);

        SprPad.width = 187;
        // Pad height covers the stack, the gap between OriPnt and the pad, and 6 more; for two
        // buttons of height 60, OriPnt.y 20 and pad y 0 it is 120 + 20 - 0 + 6 = 146.
        int newHeight = (int)(offsetY + OriPnt.y - SprPad.transform.localPosition.y + 6);
        SprPad.height = newHeight;
    }

    public static List<BaseSlot> GetSlotList()
    {
        var slotList = new List<BaseSlot>();

        slotList.Add(new ButtonSlot("button-修改个人信息", "个人信息", UserInfoPanel.Load));

        slotList.Add(new ButtonSlot("button-设置(ExtendMenu)", "设置", SettingsPanel.Load));

        #region Appstore商店评分

        // The rating entry needs an App Store build and a loaded release config with rating
        // enabled.
        if (ClientInfoHolder.IsAppStore
            && CommonData.ReleaseConfig != null && CommonData.ReleaseConfig.EnableRating)
        {
            slotList.Add(new ButtonSlot("button-评分", "商店评星", RateMePanel.Load));
        }

        #endregion

        #region 退出

        if (ClientInfoHolder.IsEnterprise)
        {
            slotList.Add(new ButtonSlot("button-退出登录", "退出", () =>
            {
                AlertDialog.Load(
                    "确定要重置吗？",
                    "确定",
                    () =>
                    {
                        StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
                        MainRoot.Goto(MainRoot.UIStateName.Entrance);
                        HServerClient.Instance.Close();
                    },
                    "取消");
            }));
        }

        #endregion

        // Buttons stack upward, so reversing puts the first-added entry at the top of the menu.
        slotList.Reverse();
        return slotList;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnCloseBtnClick();
        }
    }

    #region UI事件

    void OnVIPInfoBtnClick()
    {

    }

    void OnPrivacyBtnClick()
    {

    }

    public void OnCloseBtnClick()
    {
        // Shrinks the menu's Y scale to zero over 0.1 s; Unload runs at 0.3 s, after the tween has
        // finished.
        var tweenScale = TweenScale.Begin(gameObject, 0.1f, new Vector3(1, 0, 1));
        tweenScale.method = UITweener.Method.EaseIn;

        Invoke("Unload", 0.3f);
    }

    void Unload()
    {
        Destroy(gameObject);
    }

    #endregion
}
