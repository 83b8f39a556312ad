/*
 * Holds the cards each of the four seats (figID 0 to 3) currently shows in the play area, plus the
 * pass and tribute-refusal signs, as a scene-wide singleton. PutCards empties a seat, sorts and
 * lays out the new cards, pushes the other seats' piles back in draw depth, then plays a voice or
 * effect chosen by patternCode. BuChu and Kanggong show signs through one shared tween, while
 * ClearFig returns a seat's cards to GameUI's recycle pool and hides its signs. RefreshVoiceSexes
 * must fill VoiceSexes before voices can pick male or female clips.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardPool : MonoBehaviour {

    //实例
    private static CardPool _instance;
    public static CardPool Instance {
        get { return CardPool._instance; }
        // A second instance only logs an error and still replaces the first, so the most recent
        // Awake wins.
        private set {
            if(CardPool._instance != null) Debug.LogError("more than 1 CardPool instance now! The old one is " + CardPool._instance.name + ", the new one is " + value.name);
            CardPool._instance = value;
        }
    }

    public Transform[] cardLineAnchors;
    public UIPlayTween buchuTween;
    public GameObject[] buchuSigns;
    public GameObject[] kanggongSigns;
    public EffectContainer EffectContainer;
    public GameUIShaker SceneShaker;
    public float scaleFactor = 0.8f;
    /// <summary>
    /// One list per seat, indexed by figID; the entries stay null until Awake creates them.
    /// </summary>
    public List<CardIcon>[] cardTable = new List<CardIcon>[4];
    public float xOffset = 40f;


    //构造
    void Awake() {
        Instance = this;
        for (int i = 0; i < 4; i++) {
            cardTable[i] = new List<CardIcon>();
        }
    }

    void OnDestroy() {
        // Clears the static only when it still points here, so destroying an older duplicate keeps
        // the newer one registered.
        if(_instance == this) _instance = null;
    }

    /// <summary>
    /// 完全重置，如果发牌前GameMsgPlayer会调用
    /// </summary>
    public void Reset() {
        ClearAll();
    }


    /// <summary>
    /// 记录声音播音员性别，性别为FigID
    /// </summary>
    public static readonly int[] VoiceSexes = new int[4];
    /// <summary>
    /// 刷新性别列表，游戏开始后由GameMsgPlayer调用，因为WindPlayers和WindID2FigID对应
    /// </summary>
    public void RefreshVoiceSexes() {
        for(int i = 0; i < CommonData.TableSize; i++) {
            int figID = CommonData.WindID2FigID(i);
            // Indexed by figID rather than wind; an empty seat gets 0, which later counts as
            // female because only 1 selects the male clips.
            VoiceSexes[figID] = CommonData.WindPlayers[i] != null ? CommonData.WindPlayers[i].Sex : 0;
        }
    }

    public void PutCard(int figID, CardIcon card) {
        // patternCode 1 is the single-card case, so one card gets its number voice.
        PutCards(figID, new List<CardIcon>() { card }, 1);
    }

    public virtual void PutCards(int figID, List<CardIcon> cards, int patternCode, bool noEffectOrSound) {
        ClearFig(figID);
        // The comparer's arguments are swapped (y, x), reversing SortByNumWithHost's order for the
        // current host number; the caller's list itself is sorted.
        cards.Sort((CardIcon x, CardIcon y) => new SortByNumWithHost((PokerNumType) CommonData.HostNum).Compare(y.poker, x.poker));

        for(int i = 0; i < cards.Count; i++) {
            cards[i].transform.parent = cardLineAnchors[figID];
            // Depth 60+i draws each later card above the one before it.
            cards[i].uiSprite.depth = 60 + i;

            // With 3 cards and xOffset 40, seats 0 and 2 centre the row at -40, 0, 40; seat 1
            // grows rightward at 0, 40, 80; seat 3 ends at its anchor at -80, -40, 0.
            if(figID == 2 || figID == 0) TweenPosition.Begin(cards[i].gameObject, 0.2f, new Vector3(xOffset * (i - (cards.Count - 1f) / 2f), 0f, 0f));
            else if(figID == 1) TweenPosition.Begin(cards[i].gameObject, 0.2f, new Vector3(xOffset * i, 0f, 0f));
            else if(figID == 3) TweenPosition.Begin(cards[i].gameObject, 0.2f, new Vector3(xOffset * (-cards.Count + 1 + i), 0f, 0f));
            else Debug.LogError("figID outside [0,3]");

            cards[i].Refresh(CardIcon.CardType.Horizontal, scaleFactor);

            cards[i].uiSprite.enabled = false;  // fix bug: widget不显示.要这样直接设置widget才行
            cards[i].uiSprite.enabled = true;
        }



        // The list object itself is stored, so later Clear calls in ClearFig or DetachCards also
        // empty the caller's list.
        cardTable[figID] = cards;

        //depth控制和刷新depth
        for(int fi = 1; fi < 4; fi++) {
            // The three other seats each drop 10 depth per play, so the newest pile draws on top;
            // a pile from two plays ago sits at 40 and up.
            int i = (figID + fi) % 4;//figID是出牌的

            foreach(var card in cardTable[i]) {
                card.uiSprite.depth -= 10;
            }
        }

        // 出牌音效和特效
        if(noEffectOrSound)
            return;

        bool isMale = VoiceSexes[figID] == 1;
        if(patternCode == 1) {
            PokerNumType num = cards[0].poker.NumType;
            // Number values below 15 index the voice arrays directly; PX and PD get joker voices;
            // any other single value falls through to the generic play sound.
            if((int) num < 15) { //数字牌声音
                AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mAVoices[(int) num] : AudioManager.Instance.fAVoices[(int) num]);
                return;
            } else if(num == PokerNumType.PX) {
                AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mXW : AudioManager.Instance.fXW);
                return;
            } else if(num == PokerNumType.PD) {
                AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mDW : AudioManager.Instance.fDW);
                return;
            }
        } else if(patternCode == 2) { // 对子
            AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mDuizi : AudioManager.Instance.fDuizi);
            return;
        } else if(patternCode == 3) { // 三张
            AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mSanzhang : AudioManager.Instance.fSanzhang);
            return;
        } else if(patternCode == 6) { // 三带二
            AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mSandaier : AudioManager.Instance.fSandaier);
            return;
        } else if(patternCode == 7) { // 三连对
            AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mSanliandui : AudioManager.Instance.fSanliandui);
            return;
        } else if(patternCode == 4) { // 炸弹
            // Bombs of six or more cards get the larger effect and a stronger, longer shake.
            if(cards.Count >= 6) {
                EffectContainer.PlayNuBomb();
                SceneShaker.ShakeTransform(GameUI.Instance.transform, 14f, 0.1f, 1f, 0f);
            } else {
                EffectContainer.PlayBomb();
                SceneShaker.ShakeTransform(GameUI.Instance.transform, 8f, 0.1f, 0.8f, 0f);
            }
            if(FirstPersonGamePanel.Instance) FirstPersonGamePanel.Instance.ZhaheiEnemies(figID);
            return;
        } else if(patternCode == 5) { // 飞机
            EffectContainer.PlayPlane();
            return;
        } else if(patternCode == 9) { // 同花顺
            EffectContainer.PlayTonghuashun();
            return;
        } else if(patternCode == 8) { // 顺子
            AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mShunzi : AudioManager.Instance.fShunzi);
            return;
        } else if(patternCode == 10) {
            EffectContainer.PlayRocket();
            SceneShaker.ShakeTransform(GameUI.Instance.transform, 20f, 0.1f, 2f, 0.6f);
        }
        // 出牌声
        AudioManager.PlayOneShot(AudioManager.Instance.chupai);
    }

    public virtual void PutCards(int figID, List<CardIcon> cards, int patternCode) {
        PutCards(figID, cards, patternCode, false);
    }

    /// <summary>
    /// 把牌区的牌拿出来不销毁，用于转牌区时，马上DOTween动画
    /// </summary>
    public void DetachCards(int figID) {
        // The cards are reparented and the list emptied without recycling, so the caller owns and
        // animates them; FirstPersonGamePanel.Instance must exist here.
        foreach(CardIcon card in cardTable[figID]) {
            card.transform.parent = FirstPersonGamePanel.Instance.transform;
            card.uiSprite.enabled = false;  // fix bug: widget不显示.要这样直接设置widget才行
            card.uiSprite.enabled = true;
        }
        cardTable[figID].Clear();
    }

    public void BuChu(int figID) {
        BuChu(figID, false);
    }

    public void BuChu(int figID, bool inRecovery) {
        ClearFig(figID);
        AudioManager.PlayOneShot(AudioManager.Instance.buchu);
        // 显示不出标志
        buchuTween.tweenTarget = buchuSigns[figID];
        // The one buchuTween is retargeted each call, so the newest sign takes over the tween.
        buchuTween.Play(true);
        if(!inRecovery) {
            // 不出牌声音和表情
            bool isMale = VoiceSexes[figID] == 1;
            // Picks the first voice when the previous seat's pile is empty but the one before it
            // has cards; for figID 0 that checks seat 3 empty and seat 2 non-empty.
            if(cardTable[(figID - 1 + 4) % 4].Count <= 0 && cardTable[(figID - 2 + 4) % 4].Count > 0) {
                // 大伙都连续不出牌
                AudioManager.PlayOneShot(isMale ? AudioManager.Instance.mBuchuVoices[0] : AudioManager.Instance.fBuchuVoices[0]);
            } else {
                AudioManager.PlayRandomOneShot(isMale ? AudioManager.Instance.mBuchuVoices : AudioManager.Instance.fBuchuVoices);
            }
            // Unity's object bool check skips the reaction when the panel or the seat's figure is
            // missing or destroyed.
            if(FirstPersonGamePanel.Instance && FirstPersonGamePanel.Instance.figures[figID]) FirstPersonGamePanel.Instance.figures[figID].Unhappy();
            AudioManager.PlayOneShot(AudioManager.Instance.buchu);
            AudioManager.PlayOneShot(AudioManager.Instance.buchu);
        }
    }
    public void Kanggong(params int[] windsKanggong) {
        // Each index goes straight into kanggongSigns, and each loop step retargets the same
        // shared tween.
        foreach(int i in windsKanggong) {
            // 显示抗贡标志
            buchuTween.tweenTarget = kanggongSigns[i];
            buchuTween.Play(true);
        }
    }
    public void ClearKanggongSigns() {
        foreach(GameObject o in kanggongSigns)
            o.SetActive(false);
    }

    public void ClearNextWindsInPool(int windID) {
        int figID = CommonData.WindID2FigID(windID);
        int nextFigID = (figID + 1) % 4;
        // Clears seats in turn after the given wind's seat, moving on past any seat with no cards
        // left and stopping after clearing the first seat that still holds cards.
        while(true) {
            ClearFig(nextFigID);
            if(GuandanData.LeftNoPokersArray[nextFigID] <= 0) { //此番计算中没牌的
                nextFigID = (nextFigID + 1) % 4;
            } else {
                break;
            }
        }
    }
    public virtual void ClearFig(int figID) {
        foreach(CardIcon card in cardTable[figID]) {
            // Cards go back to GameUI's recycle pool rather than being destroyed, so they must not
            // be used again after this call.
            GameUI.Instance.CardsRecyclePool.RecycleCard(card);
        }
        cardTable[figID].Clear();
        buchuSigns[figID].SetActive(false);
        kanggongSigns[figID].SetActive(false);
    }

    public void ClearAll() {
        for(int i = 0; i < 4; i++) {
            ClearFig(i);
        }
        ClearKanggongSigns();
    }

}
