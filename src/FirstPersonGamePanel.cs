/*
 * Drives the player's own view of a four-seat Guandan table in Unity as a single-instance
 * MonoBehaviour: it builds and rearranges the player's hand, shows the other seats, and turns
 * button presses into JinGong, HuanGong, ChuPai, Ready and TempLeave requests. Requests go to
 * LocalGameRequest in a local game and to HRequester otherwise, and replies come back through
 * public handlers such as Jingonged, JingongFinish, ChupaiOrBuchuSucceed and ChuPaiFailed. Seats
 * are addressed either by wind ID (table seat) or by fig ID (screen position, 0 being the player),
 * converted through CommonData.WindID2FigID and FigID2WindID. GuandanData.MyPokers and the
 * CardIcons in myCardLayout are kept in step by hand, and handlers that change the hand end by
 * setting myCardLayout.ShouldEvolve. Static entry points go through Instance and do nothing while
 * no panel exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Data.Helpers;
using Evterel.Math;
using Com.Calvalin;
using Com.Calvalin.Unity.Plugin;
using Com.Calvalin.Game.Guandan;
using Guandan;
using Object = UnityEngine.Object;
using PokerPattern = Com.Calvalin.Game.Guandan.PokerPattern;
using BRotateSeat = Assets.Scripts.Communication.UpperPart.BRotateSeat;
using BJinGongPoker = Assets.Scripts.Communication.UpperPart.BJinGongPoker;
using BJinGongResult = Assets.Scripts.Communication.UpperPart.BJinGongResult;
using ChuPaiResult = Assets.Scripts.Communication.UpperPart.ChuPaiResult;
using BRoundEnd = Assets.Scripts.Communication.UpperPart.BRoundEnd;
using ChuPai = Assets.Scripts.Communication.UpperPart.ChuPai;
using HuanGong = Assets.Scripts.Communication.UpperPart.HuanGong;
using JinGong = Assets.Scripts.Communication.UpperPart.JinGong;
using Ready = Assets.Scripts.Communication.UpperPart.Ready;
using TempLeave = Assets.Scripts.Communication.UpperPart.TempLeave;
using PatternType = Com.Calvalin.Game.Guandan.PatternType;

public class FirstPersonGamePanel : MonoBehaviour
{
    /// <summary>
    /// Host-side codes; none of them is read anywhere else in this class.
    /// </summary>
    private const int NONE_HOST = -1, OUR_HOST = 3, THEIR_HOST = 4;
    static FirstPersonGamePanel _instance;
    public static FirstPersonGamePanel Instance
    {
        get { return _instance; }
        private set
        {
            // A second live panel only logs an error; the newer one still replaces the stored
            // instance.
            if (_instance && value) Debug.LogError("more than 1 FirstPersonGamePanel instance now!");
            _instance = value;
        }
    }

    public DataLabel DtLblMoney;
    public HostSign HostSign;

    /// <summary>
    /// Indexed by fig ID, so slot 0 is the player's own figure and slots 1 to 3 are the other
    /// seats.
    /// </summary>
    public FigureOrHead[] figures = new FigureOrHead[4];

    public CardIcon[] Mingpais;

    // Others 进贡牌获取的位置
    public Transform[] PlayerCardRespawnPoss;
    public UILabel[] LblLeftPokerCounts;
    /// <summary>
    /// Per-fig count shown on the previous refresh, compared with the new count to decide when the
    /// label should blink.
    /// </summary>
    readonly int[] _lastLeftPokersArray = new int[4];

    public UILabel[] LblNicknames;
    /// <summary>
    /// User per fig ID, rebuilt from CommonData.WindPlayers through the wind-to-fig mapping
    /// whenever players are refreshed or seats rotate.
    /// </summary>
    public Assets.Scripts.Communication.Proto.User[] figArray = new Assets.Scripts.Communication.Proto.User[4];

    public UISprite[] deskItems;

    /// <summary>
    /// Tribute cards received between Jingonged and JingongFinish; slot 0 fills first and slot 1
    /// takes any later card.
    /// </summary>
    private readonly CardIcon[] _jingongCards = new CardIcon[2];

    /// <summary>
    /// 我自己的窗口
    /// </summary>
    public MagicianCardLayout myCardLayout;

    // 出牌的出发坐标和终点的偏移量
    public Vector3 chuPaiTarPos = Vector3.zero, chuPaiOffset = Vector3.right * 20;

    /// <summary>
    /// Open hand views of other seats, indexed by fig ID; slot 0 stays empty because PeeperShown
    /// refuses fig 0.
    /// </summary>
    private readonly CardLayout[] _peeperCardLayouts = new CardLayout[4];

    public UIButton btnZanLi, btnHuiFu;

    public GameObject[] GrpForOnline, GrpForLocal, GrpForHome;
    public GameObject PauseMask;

    private bool _hasInitialized;
    public Transform RotateSeatSmokeParentV5;

    public GameObject RotateSeatSmokePrefab;

    /// <summary>
    /// 我的操作按钮
    /// </summary>
    public GameObject BtnJinGong, BtnHuanGong, BtnChupai, BtnBuchu, BtnTishi;
    /// <summary>
    /// Set by ShowChuPaiBtn; while true the pass button stays hidden, including when ChuPaiFailed
    /// restores the buttons.
    /// </summary>
    bool _mustChupai;

    // 记下上一次提示出的牌，玩家不出则继续
    public PokerPattern LastTishiPattern;

    /// <summary>
    /// 列成一列
    /// </summary>
    public GameObject btnLichengyilie, btnHuifulipai, btnMatrix, btnVerticality;

    /// <summary>
    /// Straight flush last offered by OnKanTonghuashunClick, passed back to the search so the next
    /// click moves on to another one.
    /// </summary>
    PokerPattern _lastSuperABCDE;

    public UIToggle TogSingleSelectMode;

    public Transform peeperParent;

    public Vector2[] cardLayoutPositions;

    public GameObject[] ReadyGOs;
    public GameObject BtnFanhui;
    public GameObject BtnLocalPlayGetReady;
    /// <summary>
    /// Static, so the local-game money toast appears once per run even when the panel is recreated.
    /// </summary>
    static bool _hasToastLocalGameNoMoney;

    public List<Poker> MyPokers
    {
        get { return GuandanData.MyPokers; }
    }

    /// <summary>
    /// Registers the singleton before Initialize, so code reached during initialisation can already
    /// use Instance.
    /// </summary>
    void Awake()
    {
        Instance = this;
        Initialize();
    }

    void OnDestroy()
    {
        // Cleared only when this panel is the stored one, so destroying a stale duplicate leaves
        // the live instance in place.
        if (_instance == this) _instance = null;
    }

    void Update()
    {
        // On desktop, a right-button release over the table submits the chosen cards with
        // whichever action button is visible: play first, then tribute, then return.
        if (Input.GetKeyUp(KeyCode.Mouse1) && SystemInfo.deviceType == DeviceType.Desktop
            && IsMouseClickValid() && myCardLayout.ChosenCards.Count > 0)
        {
            if (BtnChupai.activeInHierarchy) OnChuPaiBtnClick();
            else if (BtnJinGong && BtnJinGong.activeInHierarchy) OnJinGongBtnClick();
            else if (BtnHuanGong && BtnHuanGong.activeInHierarchy) OnHuanGongBtnClick();
        }
        // The middle button switches between matrix and vertical layouts, whichever button is
        // currently offered.
        if (Input.GetKeyDown(KeyCode.Mouse2))
        {
            if (btnMatrix.activeSelf) OnMatrixBtnClick();
            else if (btnVerticality.activeSelf) OnVerticalityBtnClick();
        }
    }

    /// <summary>
    /// Returns false when the ray from the mouse, within 20 units, hits a collider under the
    /// foreground GUI, so clicks on overlays do not trigger play.
    /// </summary>
    static bool IsMouseClickValid()
    {
        var ray = MainRoot.Instance.MyCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 20f, MainRoot.Instance.MyCamera.cullingMask)
            && hit.collider.transform.IsChildOf(MainRoot.Instance.ForegroundGUI.transform))
        {
            return false;
        }
        return true;
    }

    void Initialize()
    {
        // Guard that makes Initialize run once per panel even if it is called again.
        if (_hasInitialized) return;
        _hasInitialized = true;
        myCardLayout.CleanUp();
        // Closes the open hand views of seats 1 to 3; seat 0 never has one.
        foreach (var i in new[] { 1, 2, 3 })
        {
            PeeperClosed(i);
        }
        BtnBuchu.SetActive(false);
        BtnChupai.SetActive(false);
        BtnTishi.SetActive(false);
        BtnJinGong.SetActive(false);
        BtnHuanGong.SetActive(false);
        SelectedNoCard();

        // At an online table the online-only widgets show and the local-only ones hide; enterprise
        // clients also hide the home group.
        if (StateManager.IsOnTable) {
            foreach (var go in GrpForOnline.Where(go => go)) {
                go.SetActive(true);
            }

            foreach (var go in GrpForLocal.Where(go => go)) {
                go.SetActive(false);
            }

            if (ClientInfoHolder.IsEnterprise) {
                foreach (var go in GrpForHome.Where(go => go)) {
                    go.SetActive(false);
                }
            }
        }
        else {
            foreach (var go in GrpForOnline.Where(go => go)) {
                go.SetActive(false);
            }

            foreach (var go in GrpForLocal.Where(go => go)) {
                go.SetActive(true);
            }
        }

        // Clears the card-count labels of the other three seats; the player's own seat has no
        // count label in use.
        for (int i = 1; i < 4; i++) {
            LblLeftPokerCounts[i].text = null;
        }
        ClearReadyGOs();
        PauseMask.SetActive(false);
    }

    public static void RefreshInterface()
    {
        if (Instance) Instance.Refresh();
    }

    void Refresh()
    {
        // Leaves the screen untouched unless the player is at an online table or in a local game
        // and room settings are loaded.
        if ((!StateManager.IsOnTable && !StateManager.IsLocal) || CommonData.CurRoomContent == null) return;
        // 钱币显示是跟着场次的类型变的
        if (CommonData.CurRoomContent.HasCurrencyType && CommonData.CurRoomContent.CurrencyType == 1)
        {
            // Rooms whose currency type is 1 show the common money balance; every other room,
            // including one with no currency type, shows local money.
            DtLblMoney.TargetData = DataLabel.Data.CommonMoney;
        }
        else
        {
            DtLblMoney.TargetData = DataLabel.Data.LocalMoney;
        }

        // 窗口号也是跟着场次的配置走的
        myCardLayout.windID = CommonData.WindID;

        // Seats are refreshed before host signs and leave buttons, which read the same CommonData
        // player data.
        RefreshPlayers();
        RefreshHostSigns();

        RefreshZanli();
    }

    /// <summary>
    /// 发牌
    /// </summary>
    public void DealCards()
    {
        // Only logs; the loop below still reads MyPokers.
        if (GuandanData.MyPokers == null) Debug.LogWarning("发牌，却没有myPokers引用！");
        // Recomputes the count labels of seats 1 to 3 so the blink check compares against the new
        // deal.
        for (int i = 1; i < 4; i++)
            RefreshLeftPokerCount(i);
        myCardLayout.CleanUp();
        RefreshHostSigns();
        ClearReadyGOs();
        foreach (var i in new[] { 1, 2, 3 }) {
            PeeperClosed(i);
        }
        BtnFanhui.SetActive(false);

        AudioManager.PlayOneShot(AudioManager.Instance.发牌);
        // 先生成我的牌
        myCardLayout.cards = new List<CardIcon>();
        foreach (var myPoker in MyPokers)
        {
            var newCard = GameUI.Instance.CardsRecyclePool.RespawnACard();
            newCard.poker = myPoker;
            newCard.name = "Card" + myPoker;
            newCard.transform.parent = transform;
            newCard.transform.localPosition = Vector3.zero;
            newCard.Refresh();
            myCardLayout.cards.Add(newCard);
        }

        // 如果本地有布局数据，就读入，否则默认列表
        if (!myCardLayout.TryLoadCardLayout())
        {
            myCardLayout.LipaiAsDefault();
        }
        OnVerticalityBtnClick();

        // Every handler that changes the hand ends by setting ShouldEvolve after touching
        // myCardLayout.
        myCardLayout.ShouldEvolve = true;
    }

    public void RefreshHostSigns()
    {
        HostSign.Refresh();
    }

    public static void RefreshPlayersInterface()
    {
        if (Instance) Instance.RefreshPlayers();
    }

    // 刷新玩家区
    void RefreshPlayers()
    {
        // Maps each wind seat to its screen slot, so figArray[WindID2FigID(i)] holds
        // WindPlayers[i].
        for (int i = 0; i < 4; i++) {
            int fig = CommonData.WindID2FigID(i);
            figArray[fig] = CommonData.WindPlayers[i];
        }

        for (int fig = 0; fig < 4; fig++)
        {
            User plyr = figArray[fig];
            // A desk item whose sprite is missing from the atlas falls back to "deskCoffee"; a
            // player with no desk item, or an empty seat, hides the sprite.
            if (deskItems[fig]) {
                deskItems[fig].atlas = AtlasManager.itemAtlas;
                if (plyr != null && !string.IsNullOrEmpty(plyr.DeskItem()))
                {
                    if (deskItems[fig].atlas.GetSprite(plyr.DeskItem()) != null){
                        deskItems[fig].spriteName = plyr.DeskItem();
                    }
                    else {
                        Debug.LogError("找不到这个deskitem:" + plyr.DeskItem() + " GamePanel.cs:100");
                        deskItems[fig].spriteName = "deskCoffee";
                    }
                    deskItems[fig].enabled = true;
                    deskItems[fig].MakePixelPerfect();
                }
                else
                {
                    deskItems[fig].enabled = false;
                }
            }
            if (figures[fig]) {
                // TempLeave equal to 1 is passed as the on-leave flag, the same test IsZanLi uses.
                if (plyr != null) figures[fig].SetAndRefresh(plyr, plyr.TempLeave == 1);
                else figures[fig].ResetToHide();
            }
            // 昵称
            LblNicknames[fig].text = plyr != null ? NicknameFrame.GetVipNicknameString(plyr.Vip, plyr.Nickname) : null;
            // 牌数
            if (fig > 0)
                RefreshLeftPokerCount(fig);

            // An empty seat also loses its ready marker so a departed player does not look ready.
            if (plyr == null) {
                HideReady(fig);
            }
        }
    }

    public static void RefreshPlayerInterface(int windID)
    {
        if (Instance) Instance.RefreshPlayer(windID);
    }

    /// <summary>
    /// Single-seat form of RefreshPlayers, used when one wind seat changes; it does not reassign
    /// the desk item atlas.
    /// </summary>
    void RefreshPlayer(int windID)
    {
        int fig = CommonData.WindID2FigID(windID);
        figArray[fig] = CommonData.WindPlayers[windID];

        RefreshFigWithPlayer(fig, figArray[fig]);
    }

    void RefreshFigWithPlayer(int figID, User plyr)
    {
        if (deskItems[figID])
        {
            if (plyr != null && !string.IsNullOrEmpty(plyr.DeskItem()))
            {
                if (deskItems[figID].atlas.GetSprite(plyr.DeskItem()) != null) {
                    deskItems[figID].spriteName = plyr.DeskItem();
                }
                else {
                    Debug.LogError("找不到这个deskitem:" + plyr.DeskItem() + " GamePanel.cs:100");
                    deskItems[figID].spriteName = "deskCoffee";
                }
                deskItems[figID].enabled = true;
                deskItems[figID].MakePixelPerfect();
            }
            else
            {
                deskItems[figID].enabled = false;
            }
        }
        if (figures[figID]) {
            if (plyr != null) figures[figID].SetAndRefresh(plyr, plyr.TempLeave == 1);
            else figures[figID].ResetToHide();
        }
        // 昵称
        LblNicknames[figID].text = plyr != null ? NicknameFrame.GetVipNicknameString(plyr.Vip, plyr.Nickname) : null;
        // 牌数
        if (figID > 0)
            RefreshLeftPokerCount(figID);

        if (plyr == null) {
            HideReady(figID);
        }
    }

    /// <summary>
    /// 明牌滚头
    /// </summary>
    public void MingpaiAndRotateHeads(BRotateSeat re)
    {
        // Aborts when four or more seats would reveal a card.
        if (re.MingpaiSeatList.Count < 0 || re.MingpaiSeatList.Count >= 4) {
            Debug.LogError("re.MingpaiSeat.Count=" + re.MingpaiSeatList.Count);
            return;
        }
        // The seat change list must hold exactly one new wind for each of the four old winds, each
        // within 0 to 3, or nothing rotates.
        if (re.SeatChangeList.Count != 4) return;
        if (re.SeatChangeList.Any(x => x < 0 || x >= 4)) {
            Debug.LogError("re.SeatChange值错误!");
            return;
        }

        // Records each wind's screen slot before the rotation, so the smoke effect can compare old
        // and new positions.
        int[] lastFigs = new int[4];
        for (int windid = 0; windid < 4; windid++) {
            lastFigs[windid] = CommonData.WindID2FigID(windid);
        }

        // SeatChangeList maps old wind to new wind and revertRule is its inverse. For [1,2,3,0]
        // the loop gives revertRule [3,0,1,2], so new wind 0 receives the player who sat at wind
        // 3.
        int[] revertRule = new int[4];
        for (int i = 0; i < 4; i++) {
            revertRule[re.SeatChangeList[i]] = i;
        }

        // Copies the old order first, because WindPlayers is overwritten in place while being
        // read.
        var players = new List<User>(CommonData.WindPlayers);
        for (int i = 0; i < 4; i++) {
            CommonData.WindPlayers[i] = players[revertRule[i]];
        }

        // The player's own wind follows the same old-to-new map.
        CommonData.WindID = re.SeatChangeList[CommonData.WindID];

        // Mingpai seats arrive as old winds and are translated to new winds; the query is lazy and
        // runs in the loop below, after WindID has changed.
        var mingpaiFigs = re.MingpaiSeatList.Select(x => re.SeatChangeList[x]);

        // rotatePath[fig] is the screen slot that the player now shown at fig occupied before the
        // rotation.
        int[] rotatePath = new int[4];
        for (int fig = 0; fig < 4; fig++) {
            rotatePath[fig] = lastFigs[revertRule[CommonData.FigID2WindID(fig)]];
        }

        // IDs above 54 are folded into 1 to 54, e.g. 60 becomes (59 % 54) + 1 = 6 and 108 becomes
        // 54.
        byte pokerID = (byte)re.Mingpai;
        if (pokerID > 54) {
            pokerID = (byte)((pokerID - 1) % 54 + 1);
        }
        foreach (var mingpaiFig in mingpaiFigs.Select(CommonData.WindID2FigID)) {
            // The player's own seat gets no revealed-card icon.
            if (mingpaiFig == 0) continue;
            Mingpais[mingpaiFig].poker = new Poker(pokerID);
            Mingpais[mingpaiFig].Refresh();
            Mingpais[mingpaiFig].Show();
            // The revealed card stays visible for 6 s, fades out in 0.4 s, then Hide is called on
            // its GameObject; the tween component is removed after 8 s.
            var tween = TweenAlpha.Begin(Mingpais[mingpaiFig].gameObject, 0.4f, 0f);
            tween.delay = 6f;
            Destroy(tween, 8);
            tween.eventReceiver = Mingpais[mingpaiFig].gameObject;
            tween.callWhenFinished = "Hide";
        }

        RefreshPlayers();

        // Seats 1 to 3 whose occupant changed get a smoke puff at their revealed-card position, 10
        // units toward the camera, removed after 1.2 s.
        for (int fig = 1; fig < 4; fig++) {
            if (rotatePath[fig] != fig) {
                var smoke = PrefabHelper.InstantiateAndReset(RotateSeatSmokePrefab, RotateSeatSmokeParentV5);
                smoke.transform.localPosition = Mingpais[fig].transform.localPosition + new Vector3(0, 0, -10);
                Destroy(smoke, 1.2f);
            }
        }
    }

    public bool IsZanLi
    {
        // Reads the player's own seat; TempLeave 1 means on leave.
        get { return CommonData.WindPlayers[CommonData.WindID].TempLeave == 1; }
    }

    public void OnZanLiBtnClick()
    {
        // TempLeave(1) asks to leave temporarily and TempLeave(2), in OnHuiFuBtnClick, asks to
        // return; local games refuse to leave.
        if (!StateManager.IsLocal) {
            HRequester.Instance.Send(new TempLeave(1));
            Com.Calvalin.GuandanAnalysis.OnEvent(ActionType.UseTempLeave, null);
        }
        else {
            Toast.CreateErrorToast("单机游戏不能托管");
        }
    }

    public void OnHuiFuBtnClick()
    {
        HRequester.Instance.Send(new TempLeave(2));
    }

    public static void RefreshZanliInterface()
    {
        if (Instance) Instance.RefreshZanli();
    }

    public void RefreshZanli()
    {
        // The leave and return buttons swap only at an online table; the player's own figure is
        // redrawn with the current leave flag.
        if (StateManager.IsLocal || !StateManager.IsOnTable) return;
        btnZanLi.gameObject.SetActive(!IsZanLi);
        btnHuiFu.gameObject.SetActive(IsZanLi);
        if (figures != null && figures.Length > 0 && figures[0]) {
            figures[0].SetAndRefresh(CommonData.WindPlayers[CommonData.WindID], CommonData.WindPlayers[CommonData.WindID].TempLeave == 1);
        }
    }

    public static void ShowJingongBtn()
    {
        if (Instance) ShowHidButtonAndAddSpring(Instance.BtnJinGong, true);
    }

    public void OnJinGongBtnClick()
    {
        var chosenCards = myCardLayout.ChosenCards;
        // A tribute needs exactly one chosen card; the toast asks for the biggest card, but size
        // is not checked here.
        if (chosenCards.Count != 1) {
            Toast.CreateErrorToast("请选择最大的一张牌进贡！");
            return;
        }
        var pokerID = chosenCards[0];
        if (StateManager.IsLocal) {
            LocalGameRequest.Instance.Send(new JinGong(pokerID));
        }
        else {
            HRequester.Instance.Send(new JinGong(pokerID));
        }
    }

    public static void HideJingongBtn()
    {
        if (Instance) Instance.BtnJinGong.SetActive(false);
    }

    public void Jingonged(BJinGongPoker jingong)
    {
        CardIcon curCard;
        // toFigID holds the screen slot of the seat the tribute comes from.
        int toFigID = CommonData.WindID2FigID(jingong.FromSeat);
        if (toFigID == 0) {
            // 我扣传过来的
            if (MyPokers.RemoveAll(pk => pk.pokerID == jingong.PokerId) <= 0) {
                Debug.LogError("can't find poker " + jingong.PokerId + " in MyPokers");
            }
            curCard = myCardLayout.TakeOutCard((byte)jingong.PokerId, transform);
            CardPool.Instance.PutCard(0, curCard);
            myCardLayout.ShouldEvolve = true;
        }
        else {
            // Another seat's tribute is a new icon placed at that seat's respawn point, converted
            // into CardPool local space with z set to 0.
            curCard = GameUI.Instance.CardsRecyclePool.RespawnACard();
            curCard.transform.parent = CardPool.Instance.transform;
            curCard.uiSprite.enabled = false;
            curCard.uiSprite.enabled = true;
            curCard.transform.localPosition = Evterel.Math.VectorHelper.SetV3Z(CardPool.Instance.transform.InverseTransformPoint(PlayerCardRespawnPoss[toFigID].position), 0);
            curCard.poker = new Poker(jingong.PokerId);
            curCard.Refresh();
            CardPool.Instance.PutCard(toFigID, curCard);
        }

        // Arrival order decides the slot; JingongFinish later matches cards by poker ID, not by
        // slot.
        if (_jingongCards[0] == null) _jingongCards[0] = curCard;
        else _jingongCards[1] = curCard;
    }

    /// <summary>
    /// For each tribute in the result, finds the stored card with the same poker ID, detaches it
    /// from the giver's pool slot and hands it to the receiver.
    /// </summary>
    public void JingongFinish(BJinGongResult jingongresult)
    {
        if (_jingongCards[0] != null) {
            for (int i = 0; i < 2; i++) {
                if (_jingongCards[i].poker.pokerID == jingongresult.PokerId1) {
                    CardPool.Instance.DetachCards(CommonData.WindID2FigID(jingongresult.FromSeat1));
                    _GiveCardToFig(_jingongCards[i], CommonData.WindID2FigID(jingongresult.ToSeat1));
                    break;
                }
            }
        }
        else Debug.LogError("没收到第一个进贡出牌，就发来了进贡结果");

        // A second tribute is handled only when the result carries a second source seat.
        if (jingongresult.HasFromSeat2) {
            if (_jingongCards[1] != null) {
                for (int i = 0; i < _jingongCards.Length; i++) {
                    if (_jingongCards[i].poker.pokerID == jingongresult.PokerId2) {
                        CardPool.Instance.DetachCards(CommonData.WindID2FigID(jingongresult.FromSeat2));
                        _GiveCardToFig(_jingongCards[i], CommonData.WindID2FigID(jingongresult.ToSeat2));
                        break;
                    }
                }
            }
            else Debug.LogError("没收到第二个进贡出牌，但进贡结果却有第二张牌");
        }

        // Both slots and the pool are cleared so the next tribute round starts empty.
        _jingongCards[0] = null;
        _jingongCards[1] = null;
        CardPool.Instance.ClearAll();
    }

    /// <summary>
    /// Gives a CardIcon to a seat: for the player it joins MyPokers and the hand layout; for others
    /// it only animates to that seat's respawn point.
    /// </summary>
    void _GiveCardToFig(CardIcon curCard, int toFigID)
    {
        if (toFigID == 0) {
            // A poker already in MyPokers is not added twice; the icon is still inserted into the
            // layout.
            if (!MyPokers.Exists(x => x.pokerID == curCard.poker.pokerID)) {
                MyPokers.Add(curCard.poker);
            }
            else {
                Debug.LogError("可我已经有了这张牌" + curCard.poker.pokerID);
            }
            // Re-sorting uses the current host rank from CommonData.HostNum so the hand order
            // matches the rank rules.
            MyPokers.Sort(new SortByNumWithHost((PokerNumType)CommonData.HostNum));
            myCardLayout.Insert(curCard);
            myCardLayout.Evolve(2);
        }
        else {
            CardLayout.TweenCard(curCard, curCard.transform.parent, Evterel.Math.VectorHelper.SetV3Z(CardPool.Instance.transform.InverseTransformPoint(PlayerCardRespawnPoss[toFigID].position), 0));
        }
    }

    public void ShowHuangongBtn()
    {
        ShowHidButtonAndAddSpring(BtnHuanGong, true);
    }

    public void OnHuanGongBtnClick()
    {
        var chosens = myCardLayout.ChosenCards;
        // A return needs exactly one chosen card; more than one and none get separate messages.
        if (chosens.Count > 1) {
            Toast.CreateErrorToast("请只选择一张牌还贡！");
            return;
        }
        if (chosens.Count < 1) {
            Toast.CreateErrorToast("请选择一张牌还贡！");
            return;
        }
        var pokerID = chosens[0];
        if (StateManager.IsLocal) {
            LocalGameRequest.Instance.Send(new HuanGong(pokerID));
        }
        else {
            HRequester.Instance.Send(new HuanGong(pokerID));
        }
    }

    public void HideHuangongBtn()
    {
        BtnHuanGong.SetActive(false);
    }

    public void IHuangongedToOther(int toFigID, byte pokerID)
    {
        // The returned card leaves MyPokers before its icon is moved, keeping the list and the
        // layout in step.
        if (MyPokers.RemoveAll(pk => pk.pokerID == pokerID) <= 0) {
            Debug.LogError("can't find poker " + pokerID + "in MyPokers");
        }
        _GiveCardToFig(myCardLayout.TakeOutCard(pokerID, transform), toFigID);
        myCardLayout.ShouldEvolve = true;
    }

    public void OtherHuangongedToMe(int fromFigID, byte pokerID)
    {
        // The incoming card starts at the giver's respawn point in world space and then joins the
        // player's hand.
        var card = GameUI.Instance.CardsRecyclePool.RespawnACard();
        card.transform.parent = CardPool.Instance.transform;
        card.transform.position = PlayerCardRespawnPoss[fromFigID].position;
        card.poker = new Poker(pokerID);
        card.Refresh();
        _GiveCardToFig(card, 0);
    }

    public void OtherHuangongToOther(int fromFigID, int toFigID, Poker hgPoker)
    {
        // Only moves between two other seats are allowed here; moves that involve the player use
        // the two methods above.
        if (fromFigID == toFigID) {
            Debug.LogError("OtherHuangongToOther():from == to == " + fromFigID);
            return;
        }
        if (fromFigID == 0 || toFigID == 0) {
            Debug.LogError("Don't use OtherHuangongToOther when involved me!");
            return;
        }
        var card = GameUI.Instance.CardsRecyclePool.RespawnACard();
        card.transform.parent = transform;
        card.transform.position = PlayerCardRespawnPoss[fromFigID].position;
        card.poker = hgPoker;
        card.Refresh();
        _GiveCardToFig(card, toFigID);
    }

    public void OtherChuPai(int figID, BasePokersPattern pattern)
    {
        OtherChuPai(figID, pattern, false);
    }

    /// <summary>
    /// Shows another seat's play: one new icon per poker at that seat's respawn point, passed to
    /// CardPool with the pattern's type code. For fig 0 each poker logs an error and no icon is
    /// made.
    /// </summary>
    public void OtherChuPai(int figID, BasePokersPattern pattern, bool isRecovery)
    {
        var cards = new List<CardIcon>();
        foreach (var op in pattern.Pokers) {
            if (figID != 0) {
                var card = GameUI.Instance.CardsRecyclePool.RespawnACard();
                card.transform.parent = transform;
                card.transform.localPosition = transform.InverseTransformPoint(PlayerCardRespawnPoss[figID].position);
                card.poker = op;
                card.Refresh();
                cards.Add(card);
            }
            else {
                Debug.LogError("我出牌不许用这个");
            }
        }
        CardPool.Instance.PutCards(figID, cards, pattern.TypeCode);
    }

    public void RefreshLeftPokerCount(int figID)
    {
        // Fig 0 is ignored. Counts from 0 to 31 are shown, 0 as the finished text, and anything
        // else clears the label.
        if (figID > 0) {
            var count = GuandanData.LeftNoPokersArray[figID];
            if (0 <= count && count < 32) {
                var lblNoPoker = LblLeftPokerCounts[figID];
                if (count == 0) {
                    lblNoPoker.text = "已出完";
                }
                else {
                    // Dropping from above 10 to 10 or fewer makes the label blink for 3 s: alpha
                    // is floor(elapsed*2 + 1) % 2, so it is 1 for the first half second, 0 for the
                    // next, and so on.
                    if (_lastLeftPokersArray[figID] > 10 && count <= 10) {
                        var cor = new CoroutineManager.Coroutine();
                        cor.Condition = () => {
                            // After 3 s the alpha is restored to 1 and returning true ends the
                            // coroutine.
                            if (Time.realtimeSinceStartup > cor.CreateRealTime + 3) {
                                lblNoPoker.alpha = 1;
                                return true;
                            }
                            lblNoPoker.alpha = Mathf.FloorToInt((Time.realtimeSinceStartup - cor.CreateRealTime) * 2 + 1) % 2;
                            return false;
                        };
                        CoroutineManager.StartCoroutine(cor);
                    }
                    lblNoPoker.text = string.Format("剩余 {0} 张", count);
                }
            }
            else {
                LblLeftPokerCounts[figID].text = null;
            }
            // The new count is stored even when out of range, so the next refresh compares against
            // it.
            _lastLeftPokersArray[figID] = count;
        }
    }

    public static void ShowChuPaiBtn(bool mustChu)
    {
        if (!Instance) return;
        // Play and hint are always offered; pass is offered only when the player is not forced to
        // play.
        FirstPersonGamePanel._instance._mustChupai = mustChu;
        ShowHidButtonAndAddSpring(FirstPersonGamePanel._instance.BtnChupai, true);
        ShowHidButtonAndAddSpring(FirstPersonGamePanel._instance.BtnTishi, true);
        ShowHidButtonAndAddSpring(FirstPersonGamePanel._instance.BtnBuchu, !FirstPersonGamePanel._instance._mustChupai);
    }

    public void OnBuChuBtnClick()
    {
        BtnChupai.SetActive(false);
        BtnTishi.SetActive(false);
        BtnBuchu.SetActive(false);
        // The pass sign is shown at once, before the server replies; ChupaiOrBuchuSucceed checks
        // this sign so it is not shown twice.
        CardPool.Instance.BuChu(0);
        if (figures != null && figures.Length > 1 && figures[0]) {
            figures[0].Unhappy();
        }

        var chupai = new ChuPai(string.Empty, BasePokersPattern.GetBuchuCPattern());
        if (StateManager.IsLocal) {
            LocalGameRequest.Instance.Send(chupai);
        }
        else {
            HRequester.Instance.Send(chupai);
        }
    }

    public void OnChuPaiBtnClick()
    {
        // Cards are removed and moved to the table only if the local matcher accepts them and they
        // beat the last play, but a request is sent in every case, so the server decides either
        // way.
        var chosenPokers = myCardLayout.GetSelectedPokers();
        if (chosenPokers.Count == 0) return;
        var curPattern = CommonData.PatternMatcher.Match(chosenPokers.Select(x => new Com.Calvalin.Game.Guandan.Poker(x.pokerID)).ToList());
        if (curPattern == null || curPattern.Type == PatternType.NULL) {
            // 不符合任何牌型
        }
        else {
            var lastPattern = GuandanData.LastChuPai == null ? null : CommonData.PatternMatcher.Match(GuandanData.LastChuPai.Pokers.Select(x => new Com.Calvalin.Game.Guandan.Poker(x.pokerID)).ToList());
            // 牌型符合规则
            var compare = lastPattern == null ? PatternCompareResult.LeftBigger : CommonData.PatternValue.Compare(curPattern, lastPattern);
            if (compare == PatternCompareResult.LeftBigger) {
                // 能出
                BtnChupai.SetActive(false);
                BtnTishi.SetActive(false);
                BtnBuchu.SetActive(false);
                // 从MyPokers移除
                foreach (var curPokerID in chosenPokers.Select(x => x.pokerID)) {
                    int idx = MyPokers.FindIndex(pk => pk.pokerID == curPokerID);
                    if (idx >= 0) {
                        myCardLayout.GetCardByPokerID(MyPokers[idx].pokerID).DisableCollider();
                        MyPokers.RemoveAt(idx);
                    }
                    else {
                        Debug.LogError("can't remove poker " + curPokerID);
                    }
                }
                CardPool.Instance.PutCards(0, myCardLayout.TakeOutCards(chosenPokers.Select(x => x.pokerID).ToList(), transform), curPattern.Type.Code);
                myCardLayout.DeselectAndRetractAll();

                myCardLayout.ShouldEvolve = true;
            }
        }
        // A null match is sent with type code 1; a match of type NULL is sent with its own code.
        var chuPai = new ChuPai(string.Empty, new Assets.Scripts.Communication.Proto.PokerPattern((int)(curPattern != null ? curPattern.Type.Code : 1))
        {
            Pokers = chosenPokers.Select(x => x.pokerID).ToArray()
        });
        if (StateManager.IsLocal) {
            LocalGameRequest.Instance.Send(chuPai);
        }
        else {
            HRequester.Instance.Send(chuPai);
        }
    }

    public void ChupaiOrBuchuSucceed(ChuPaiResult result)
    {
        // A finished turn forgets the last play and the hint cycle, so the next hint search starts
        // fresh.
        GuandanData.LastChuPai = null;
        LastTishiPattern = null;

        BtnChupai.SetActive(false);
        BtnTishi.SetActive(false);
        BtnBuchu.SetActive(false);
        // A result with a positive type and at least one poker counts as a play; anything else is
        // treated as a pass.
        var isChupai = result.HasPattern && result.Pattern.Type > 0 && result.Pattern.Pokers != null && result.Pattern.Pokers.Length > 0;
        if (isChupai) {
            var hasChanged = false;
            foreach (var curPokerID in result.Pattern.Pokers) {
                // Only pokers still in MyPokers are removed, so after OnChuPaiBtnClick has already
                // moved them hasChanged stays false and the cards are not taken out twice.
                int idx = MyPokers.FindIndex(pk => pk.pokerID == curPokerID);
                if (idx >= 0) {
                    myCardLayout.GetCardByPokerID(MyPokers[idx].pokerID).DisableCollider();
                    MyPokers.RemoveAt(idx);
                    hasChanged = true;
                }
            }
            if (hasChanged) {
                // TakeOutCards takes a List of byte, so the pattern's pokers are copied into one.
                var intList = new List<byte>();
                foreach (var i in result.Pattern.Pokers) {
                    intList.Add(i);
                }
                CardPool.Instance.PutCards(0, myCardLayout.TakeOutCards(intList, transform), result.Pattern.Type);
                myCardLayout.DeselectAndRetractAll();

                myCardLayout.ShouldEvolve = true;
            }
        }
        else if (!CardPool.Instance.buchuSigns[0].activeSelf) {
            CardPool.Instance.BuChu(0);
            if (figures != null && figures.Length > 0 && figures[0]) {
                figures[0].Unhappy();
            }
        }
        DidSomeoneChupaiOrBuchu();
    }

    public void ChuPaiFailed()
    {
        // Restores the action buttons with the same forced-play rule as ShowChuPaiBtn and empties
        // the player's pool slot.
        BtnChupai.SetActive(true);
        BtnTishi.SetActive(true);
        BtnBuchu.SetActive(!_mustChupai);

        CardPool.Instance.ClearFig(0);
    }

    public void ZhaheiEnemies(int whoseEnemy)
    {
        if (figures == null) return;
        int figID;
        // The two seats either side of whoseEnemy, e.g. 0 gives figs 1 and 3, which WinOrLose also
        // groups as one side.
        figID = (whoseEnemy + 1) % 4;
        if (figures.Length > figID && figures[figID]) {
            figures[figID].Zhahei();
        }
        figID = (whoseEnemy + 3) % 4;
        if (figures.Length > figID && figures[figID]) {
            figures[figID].Zhahei();
        }
    }

    public void OnTishiBtnClick()
    {
        PokerPattern tishi;
        // The first press looks for the smallest pattern beating the last play; later presses look
        // past the previous hint, so repeated presses step through options.
        if (LastTishiPattern == null) {
            var lastPattern = (GuandanData.LastChuPai == null ? null : CommonData.PatternMatcher.Match(GuandanData.LastChuPai.Pokers.Select(x => new Com.Calvalin.Game.Guandan.Poker(x.pokerID)).ToList()));
            tishi = CommonData.PokerAI.SmallestPatternBiggerThan(lastPattern, true, true);
        }
        else {
            tishi = CommonData.PokerAI.SmallestPatternBiggerThan(LastTishiPattern, true, true);
        }
        if (tishi == null || tishi.IsNull) {
            // With nothing to suggest and pass allowed, a first press passes automatically; a
            // later press clears the hint and selection so the next press starts over.
            if (BtnBuchu.activeSelf) {
                if (LastTishiPattern == null) OnBuChuBtnClick();
                else {
                    LastTishiPattern = null;
                    myCardLayout.DeselectAndRetractAll();
                    myCardLayout.ShouldEvolve = true;
                }
            }
            else {
                Debug.LogError("没有能出的牌，却又没有不出按钮");
            }
        }
        else {
            myCardLayout.DeselectAndRetractAll();
            // The hint is shown by selecting its cards, using each poker's Number as a byte.
            myCardLayout.Select(tishi.Pokers.Select(x => (byte)x.Number).ToArray());
            myCardLayout.ShouldEvolve = true;
            LastTishiPattern = tishi;
        }
    }

    /// <summary>
    /// At round end every action button is hidden; the command's contents are not read.
    /// </summary>
    public void Execute(BRoundEnd cmd)
    {
        BtnBuchu.SetActive(false);
        BtnChupai.SetActive(false);
        BtnTishi.SetActive(false);
        BtnJinGong.SetActive(false);
        BtnHuanGong.SetActive(false);
    }

    public void WinOrLose(bool win)
    {
        // Figs 0 and 2 are treated as the player's side and 1 and 3 as the other; faces change
        // only when all four figures exist.
        if (win) {
            if (figures != null && figures.Length > 3) {
                if (figures.All(x => x)) {
                    figures[0].Laugh();
                    figures[2].Laugh();
                    figures[1].Unhappy();
                    figures[3].Unhappy();
                }
            }
        }
        else {
            if (figures != null && figures.Length > 3) {
                if (figures.All(x => x)) {
                    figures[1].Laugh();
                    figures[3].Laugh();
                    figures[0].Unhappy();
                    figures[2].Unhappy();
                }
            }
        }
    }

    // 回归到等待状态
    public void CleanUp()
    {
        // Returns to the waiting state: hides actions, empties the hand, ready markers and both
        // suggestion memories.
        BtnBuchu.SetActive(false);
        BtnChupai.SetActive(false);
        BtnTishi.SetActive(false);
        BtnJinGong.SetActive(false);
        BtnHuanGong.SetActive(false);
        myCardLayout.CleanUp();
        ClearReadyGOs();
        LastTishiPattern = null;
        _lastSuperABCDE = null;
    }

    /// <summary>
    /// Swaps the two arrange buttons: with cards chosen, "make a column" is offered; with none,
    /// "restore arrangement" is.
    /// </summary>
    public void SelectedSomeCards()
    {
        btnLichengyilie.gameObject.SetActive(true);
        btnHuifulipai.gameObject.SetActive(false);
    }

    public void SelectedNoCard()
    {
        btnHuifulipai.gameObject.SetActive(true);
        btnLichengyilie.gameObject.SetActive(false);
    }

    public void OnLichengyilieBtnClick()
    {
        if (MyPokers.Count == 0) {
            return;
        }

        // The chosen cards are parsed first; AAAA, SuperABCDE and XXDD patterns are passed 0 as
        // the column argument, all others -1. A matrix layout is switched to vertical first.
        var pattern = PokerLogic.Instance.ParseToPattern(Poker.GetPokerListFromProto(myCardLayout.ChosenCards.ToArray()));
        if (myCardLayout.LayoutType == CardLayout.LayoutTypeEnum.Matrix) OnVerticalityBtnClick();
        if (pattern is Guandan.AAAA || pattern is Guandan.SuperABCDE || pattern is Guandan.XXDD) myCardLayout.Lichengyilie(0);
        else myCardLayout.Lichengyilie(-1);
        myCardLayout.ShouldEvolve = true;
        GuandanAnalysis.OnEvent(ActionType.SortCardRow, null);
    }

    public void OnHuifulipaiBtnClick()
    {
        if (MyPokers.Count == 0) {
            return;
        }
        // Restoring the default arrangement also leaves matrix mode first.
        if (myCardLayout.LayoutType == CardLayout.LayoutTypeEnum.Matrix) OnVerticalityBtnClick();
        myCardLayout.LipaiAsDefault();
        myCardLayout.ShouldEvolve = true;
    }

    public void OnDeskClick()
    {
        // A left-button release on the desk clears the selection; with nothing chosen it leaves
        // matrix mode, or else toggles extending all cards.
        if (Input.GetKeyUp(KeyCode.Mouse0)) {
            if (myCardLayout.ChosenCards.Count > 0) {
                myCardLayout.DeselectAndRetractAll();
            }
            else if (myCardLayout.LayoutType == CardLayout.LayoutTypeEnum.Matrix) {
                OnVerticalityBtnClick();
            }
            else {
                OnExtendAllBtnClick();
            }
            myCardLayout.ShouldEvolve = true;
        }
    }

    public void OnKanTonghuashunClick()
    {
        // With no cards chosen the search starts from the beginning rather than after the last
        // result.
        if (myCardLayout.ChosenCards.Count <= 0)
            _lastSuperABCDE = null;

        Debug.LogWarning("Try .rh:"+ CommonData.PokerAI.HeartHostCount + "; c:" + _lastSuperABCDE + "; pk:" + CommonData.PokerAI.MyPokers.Select(x=>x.ToString()).Aggregate((c,x)=>c+","+x));
        // Searches for a straight flush after the previous one, allowing the player's heart-host
        // wild cards.
        var con = CommonData.PokerAI.SelectSuperABCDE(_lastSuperABCDE, CommonData.PokerAI.HeartHostCount, true);
        _lastSuperABCDE = con;
        if (con == null || con.IsNull) {
            Debug.LogWarning("No match");
            myCardLayout.DeselectAndRetractAll();
            myCardLayout.ShouldEvolve = true;
            // No match clears the selection and resets the search so the next click starts over.
            _lastSuperABCDE = null; // 下一次从头搜起
        }
        else {
            Debug.LogWarning("Got it");
            myCardLayout.DeselectAndRetractAll();
            myCardLayout.Select(con.Pokers.Select(x => (byte)x.Number).ToArray());
            myCardLayout.ShouldEvolve = true;
        }
    }

    public void OnMatrixBtnClick()
    {
        if (MyPokers.Count == 0) {
            return;
        }
        // Shows the vertical button while in matrix mode, so one button always offers the other
        // layout.
        btnVerticality.gameObject.SetActive(true);
        btnMatrix.gameObject.SetActive(false);
        myCardLayout.MatrixLipai();
        myCardLayout.ShouldEvolve = true;
        GuandanAnalysis.OnEvent(ActionType.SeeFlush, null);
    }

    public void OnVerticalityBtnClick()
    {
        btnMatrix.gameObject.SetActive(true);
        btnVerticality.gameObject.SetActive(false);
        myCardLayout.VerticalityLipai();
        myCardLayout.ShouldEvolve = true;
    }

    public void OnExtendAllBtnClick()
    {
        if (MyPokers.Count == 0) {
            return;
        }
        if (myCardLayout.IsAllExtended) {
            myCardLayout.RetractAll();
        }
        else {
            myCardLayout.ExtendAll();
        }
        myCardLayout.ShouldEvolve = true;
    }

    public void OnSelectModeCheckChanged()
    {
        // The toggle is inverted: a checked toggle turns single-select mode off.
        MagicianCardLayout.SingleSelectMode = !TogSingleSelectMode.value;
    }

    public void PeeperShown(int figID, List<byte> pokers)
    {
        // The player's own hand is never shown in a peeper view.
        if (figID == 0) {
            Debug.LogError("我自己的牌应该走完了为什么还要让我看到，切");
            return;
        }
        CardLayout peeperInterface;
        // 啥都没显示过，新建
        if (!_peeperCardLayouts[figID]) {
            var go = new GameObject(string.Format("Peeper {0}", figID));
            TransformHelper.ResetTransform(go.transform, peeperParent);
            TransformHelper.SetLayer(go.transform, peeperParent.gameObject.layer);
            go.transform.localPosition = cardLayoutPositions[figID];
            go.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            peeperInterface = go.AddComponent<CardLayout>();
            _peeperCardLayouts[figID] = peeperInterface;
            peeperInterface.figID = figID;
            peeperInterface.windID = CommonData.FigID2WindID(figID);
            peeperInterface.isSmall = true;
        }
        else peeperInterface = _peeperCardLayouts[figID];
        // 按照规则，即用户窗中的位置来排列牌张

        peeperInterface.VerticalCardsLayout.Clear();
        // Each poker goes to the column chosen by rank and host number; missing columns are padded
        // with empty lists up to that index.
        foreach (var aPokerID in pokers) {
            int index = MagicianCardLayout.GetColumnIndexWhenGameBegin(new Poker(aPokerID).NumType, (PokerNumType)CommonData.HostNum);
            while (peeperInterface.VerticalCardsLayout.Count < index + 1)
                peeperInterface.VerticalCardsLayout.Add(new List<byte>());
            peeperInterface.VerticalCardsLayout[index].Add(aPokerID);
        }
        // 去掉空列，使列保持有牌
        peeperInterface.VerticalCardsLayout.RemoveAll(col => col == null || col.Count <= 0);
        foreach (List<byte> verticalCards in peeperInterface.VerticalCardsLayout) {
            // Cards in a column are ordered by ID modulo 54, so 55 (1) comes before 3.
            verticalCards.Sort((x, y) => (x % 54).CompareTo(y % 54));
        }

        peeperInterface.Evolve();
    }

    public void PeeperClosed(int figID)
    {
        // The slot is nulled even when no view existed, so PeeperShown later builds a new one.
        if (_peeperCardLayouts[figID]) {
            Destroy(_peeperCardLayouts[figID].gameObject);
        }
        _peeperCardLayouts[figID] = null;
    }

    protected void OnPlayerClick(GameObject sender)
    {
        // The seat comes from the trailing digit of the clicked object's name; a name ending in no
        // digit 0 to 3 resolves to fig 0.
        int fig = 0;
        for (int i = 0; i < 4; i++) {
            if (sender.name.EndsWith(i.ToString())) fig = i;
        }
        int plyIdx = CommonData.FigID2WindID(fig);
        // Empty seats open no profile.
        if (CommonData.WindPlayers[plyIdx] == null) return;
        User ply = CommonData.WindPlayers[plyIdx];
        UserBasePanel.Load(ply.Username, false);
        UserBasePanel.Refresh(ply, false);
        // The profile is placed at half the sender's world position, keeping its own z, then moved
        // 128 units up in local space.
        UserBasePanel.Instance.transform.position = (sender.transform.position * 0.5f).SetV3Z(UserBasePanel.Instance.transform.position.z);
        UserBasePanel.Instance.transform.localPosition += new Vector3(0, 128);
    }

    public void OnLiaotianBtnClick()
    {
        LiaotianPanel.Load();
        Com.Calvalin.GuandanAnalysis.OnEvent(ActionType.EnterLiaotian, new Dictionary<string, string> { 
            { "position", "playing" }
        });
    }

    public void OnSettingsBtnClick()
    {
        SettingsPanel.Load();
    }

    public void OnEnterStoreBtnClick()
    {
        if (StateManager.IsLocal) {
            Toast.CreateErrorToast("单机版不能进商店");
            return;
        }
        ShopPanel.Load();
        ShopPanel.Instance.OnTab3Click();
        CalvalinAnalysis.Instance.OnEvent("game_rt_entershop", null);
    }

    public void OnEnterRefillBtnClick()
    {
        if (StateManager.IsLocal) {
            Toast.CreateErrorToast("单机版不能进商店充值哦");
            return;
        }
        ShopPanel.Load();
        ShopPanel.Instance.OnTab0Click();
        CalvalinAnalysis.Instance.OnEvent("game_rb_entershop", null);
    }

    public void OnJipaiqiBtnClick()
    {
        // Closing the recorder also records that it should not reopen; opening it online requires
        // VIP and records that it should.
        if (PokerRecorderPanel.Instance) {
            PokerRecorderPanel.SavedShouldOpenRecorder = false;
            PokerRecorderPanel.UnloadInterface();
        }
        else {
            if (StateManager.IsLocal) {
                Toast.CreateErrorToast("在联网游戏里成为VIP即可享受记牌器");
            }
            else {
                if (CommonData.MyUser.Vip > 0) {
                    PokerRecorderPanel.Load();
                    // Records already gathered this game are shown as soon as the recorder opens.
                    if (GuandanData.PokerRecords != null) {
                        PokerRecorderPanel.Instance.Refresh(GuandanData.PokerRecords);
                    }
                    PokerRecorderPanel.SavedShouldOpenRecorder = true;
                }
                else {
                    // Non-VIP players get a dialog whose button opens shop tab 1.
                    AlertDialog.Load("想要记牌器？\n成为VIP即可拥有记牌器", "成为VIP", () => {
                        ShopPanel.Load();
                        ShopPanel.Instance.SwitchTab(1);
                        CalvalinAnalysis.Instance.OnEvent("vip_alert_entershop", null);
                    }, true);
                }
                Com.Calvalin.GuandanAnalysis.OnEvent(ActionType.CardRecorder, null);
            }
        }
    }

    public void OnHelpBtnClick()
    {
        HelpPanel.Load();
    }

    public void ShowReady(int figID)
    {
        // When the player is ready, the back button is offered too.
        if (figID == 0) {
            BtnFanhui.SetActive(true);
        }
        ReadyGOs[figID].SetActive(true);
    }

    public void HideReady(int figID)
    {
        ReadyGOs[figID].SetActive(false);
    }

    public void ClearReadyGOs()
    {
        // Hides every ready marker and the back button together.
        foreach (var go in ReadyGOs) {
            go.SetActive(false);
        }
        BtnFanhui.SetActive(false);
    }

    public void OnFanhuiBtnClick()
    {
        // Leaving for the hall works only from the wind sub-panel state.
        if (StateManager.State is StateManager.WindSubPanel) {
            MainRoot.Goto(MainRoot.UIStateName.Hall);
            HallPanel.RefreshInterface();
            PersonInfoPanel.RefreshInterface();
        }
    }

    public void OnTreasureChestBtnClick()
    {
        TreasureChestInfoPanel.Load();
        Com.Calvalin.GuandanAnalysis.OnEvent(ActionType.ClickMiniTreasure3, new Dictionary<string, string> { 
            { "position", "playing" }
        });
    }

    public void ShowBtnGetReady()
    {
        BtnLocalPlayGetReady.SetActive(true);
    }

    public void OnGetReadyBtnClick()
    {
        // The button hides before Ready(1) is sent, so it cannot be pressed twice.
        BtnLocalPlayGetReady.SetActive(false);
        var ready = new Ready(1);
        if (StateManager.IsLocal) {
            LocalGameRequest.Instance.Send(ready);
        }
        else {
            HRequester.Instance.Send(ready);
        }
    }

    public void OnExitBtnClick()
    {
        // Leaving a local game logs out to the entrance, clears shared data and signs back in as
        // the cached user; the money toast appears once per run.
        if (StateManager.IsLocal) {
            StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
            CommonData.ClearAll();
            MainRoot.Goto(MainRoot.UIStateName.Entrance);
            EntranceUI.RefreshInterface();
            MainController.LoginAsCachedUser();
            if (!_hasToastLocalGameNoMoney) {
                _hasToastLocalGameNoMoney = true;
                Toast.CreateToast("单机游戏的成绩和金钱不会计入您的账户哦");
            }
            Com.Calvalin.GuandanAnalysis.OnEvent(ActionType.OfflineQuit, null);
        }
        else {
            // Online, exit is refused while a game is in progress.
            if (StateManager.IsPlaying) {
                Toast.CreateToast("您正在游戏，不可以退出");
            }
            else {
                MainRoot.Goto(MainRoot.UIStateName.Hall);
                PersonInfoPanel.RefreshInterface();
                HallPanel.RefreshInterface();
            }
        }
    }

    public void OnJietuBtnClick()
    {
    }

    public void OnShareClick()
    {
        ShareManager.Share("game_lt");
        CalvalinAnalysis.Instance.OnEvent("wxshare", new Dictionary<string, object> { { "pos", "game_lt" } });
    }

    public void OnSurpriseClick()
    {
        // Opens the ad for the middle-left hint item; with none configured nothing happens.
        var detail = CommonData.CurrentConfigs.HintItemList.Find(x => x.Pos == (int)HintPosType.MIDDLE_LEFT);
        if (detail == null) {
            return;
        }
        AdsContentPanel.Load(detail);
    }

    public void DidSomeoneChupaiOrBuchu()
    {
    }

    /// <summary>
    /// Hiding is immediate; showing an already active button does nothing, so the spring animation
    /// plays only when the button appears.
    /// </summary>
    static void ShowHidButtonAndAddSpring(GameObject go, bool isShow)
    {
        if (!go) return;
        if (isShow) {
            if (go.activeSelf) return;
            go.SetActive(true);
            // The coroutine runs on Instance, so a panel must exist whenever a button is shown.
            Instance.StartCoroutine(_ShowHidButtonAndAddSpring(go));
        }
        else {
            go.SetActive(false);
        }
    }

    static IEnumerator _ShowHidButtonAndAddSpring(GameObject go)
    {
        // Waits one frame end, then shrinks the button to 0.01 and springs it to full size over
        // 0.4 s.
        yield return new WaitForEndOfFrame();
        go.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
        TweenScale.Begin(go, 0.4f, Vector3.one).method = UITweener.Method.SpringIn;
    }
}
