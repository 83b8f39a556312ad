/*
 * Drives a game client against a server in the same process through scripted UI commands, covering
 * profile edits, the shop, recharge, and daily and chest rewards. Each test starts from LoggedIn,
 * issues "call" and "set" commands through game.Do, and waits on UI state with game.Until. Every
 * wait is wrapped in Assert.True, so a condition that never holds fails the test. Server-side
 * accounts are seeded or read under a lock on the server's state. Balances are checked as label
 * text, and together the assertions imply a fresh account holds 5000: the 1000 win-rate recovery
 * leaves 4000.
 */
using System.Linq;
using Assets.Scripts.UI.Foreground.Shop;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// The profile, the shop, the recharge through the payment stand-in, and the rewards.
    /// </summary>
    public class ShopTests
    {
        static bool Toasted(string text)
        {
            // Matches by substring against every live Toast, so a toast still on screen from an
            // earlier step also counts.
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        static GameServer.Account Me(Game game)
        {
            // Looks up the account of the client's current CommonData.Username, so it follows
            // whichever account the last login chose. The lock is re-entrant, so callers such as
            // ExchangeAndVipExchange may call this while already holding it.
            lock (game.Server.State) return game.Server.State.Accounts[CommonData.Username];
        }

        static Game LoggedIn(string username = null, long rounds = 0)
        {
            var game = new Game();
            // The launch may log in twice (the retry of MainController.Update, then FinishLaunch): the last one counts.
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance && MainController.Instance.ConnectLoginState == MainController.ConnectLoginStateEnum.NotStart));
            // With no username the test keeps the launch's own account, which
            // VisitorBecomesAnAccount shows is a visitor.
            if (username != null)
            {
                // Registers with password "secret" and the username as the last argument, which
                // the wait below expects to appear as the nickname; RoundCount seeds the treasure
                // chest's progress.
                lock (game.Server.State) game.Server.State.Register(username, "secret", 0, username).RoundCount = rounds;
                game.LogIn(username, "secret");
                // Waiting on the nickname label confirms the client has moved to the new account
                // rather than still showing the launch's.
                Assert.True(game.Until(() => EntranceUI.Instance && EntranceUI.Instance.LblNickname.text == username));
            }
            return game;
        }

        static void OpenShop(Game game, int tab)
        {
            // The steps run in order: enter the hall, unload the GenerateNicknamePanel, open the
            // store from the profile panel, then pick a tab.
            game.Do("call EntranceUI.OnEnterHallBtnClick");
            game.Do("call GenerateNicknamePanel.Unload");
            game.Do("call PersonInfoPanel.OnEnterStoreBtnClick");
            // The tab number is appended to the method name; these tests use 0 for recharge, 2 for
            // exchange and 3 for commodities.
            game.Do("call ShopPanel.OnTab" + tab + "Click");
        }

        static string Money()
        {
            // Returns the label text with its suffix, so callers compare whole strings such as
            // "4000[金蛋]".
            return ShopPanel.Instance.LblMoney.text;
        }

        [Fact]
        public void NicknameRandomThenTypedAndATakenOneIsRefused()
        {
            using (var game = LoggedIn())
            {
                // Seeds an account whose nickname is typed later to provoke the taken-name
                // refusal.
                lock (game.Server.State) game.Server.State.Register("zoe", "pw", 0, "佐伊");
                game.Do("call EntranceUI.OnEditUserInfoBtnClick");
                game.Do("call UserInfoPanel.OnEditNicknameClick");
                game.Do("call GenerateNicknamePanel.GenerateRandom");
                string random = GenerateNicknamePanel.Instance.IptNickname.value;
                Assert.Contains("的", random);
                game.Do("call GenerateNicknamePanel.Confirm");
                Assert.True(game.Until(() => EntranceUI.Instance.LblNickname.text == random && UserInfoPanel.Instance.LblNickname.text == random));

                game.Do("call UserInfoPanel.OnEditNicknameClick");
                // The second edit shows a price of 500; the refused attempt costs nothing, and the
                // accepted one takes 5000 down to 4500.
                Assert.True(game.Until(() => GenerateNicknamePanel.Instance.LblText.text == "只需[00FF00]500[金蛋][-]，即可修改昵称"));
                game.Do("set GenerateNicknamePanel.IptNickname 佐伊");
                game.Do("call GenerateNicknamePanel.Confirm");
                Assert.True(game.Until(() => Toasted("昵称已被占用")));
                game.Do("set GenerateNicknamePanel.IptNickname 小明");
                game.Do("call GenerateNicknamePanel.Confirm");
                Assert.True(game.Until(() => EntranceUI.Instance.LblNickname.text == "小明" && EntranceUI.Instance.LblLocalMoney.text == "4500[金蛋]"));
            }
        }

        [Fact]
        public void PasswordChangeChecksTheOldOneAndTheNewOneLogsIn()
        {
            using (var game = LoggedIn("amy"))
            {
                game.Do("call EntranceUI.OnEditUserInfoBtnClick");
                game.Do("call UserInfoPanel.OnEditPasswordClick");
                // The wrong old password must be refused before the correct one is sent with the
                // same new password.
                game.Do("set EditPasswordPanel.iptOldPsw wrong");
                game.Do("set EditPasswordPanel.iptNewPsw n3w");
                game.Do("call EditPasswordPanel.OnSubmitBtnClick");
                Assert.True(game.Until(() => Toasted("旧密码输入错误！")));
                game.Do("set EditPasswordPanel.iptOldPsw secret");
                game.Do("call EditPasswordPanel.OnSubmitBtnClick");
                Assert.True(game.Until(() => Toasted("修改成功，要牢记密码哦")));

                // Dropping to a visitor first means the nickname check below can only pass through
                // a fresh login with the new password.
                game.Do("call EntranceUI.OnSwitchAccountBtnClick");
                game.Do("call SwitchAccountPanel.OnVisitorLoginBtnClick");
                Assert.True(game.Until(() => EntranceUI.Instance.LblUserType.text == "状态：游客"));
                game.LogIn("amy", "n3w");
                Assert.True(game.Until(() => EntranceUI.Instance.LblNickname.text == "amy"));
            }
        }

        [Fact]
        public void VisitorBecomesAnAccount()
        {
            using (var game = LoggedIn())
            {
                game.Do("call EntranceUI.OnEditUserInfoBtnClick");
                game.Do("call UserInfoPanel.OnRegularizeClick");
                game.Do("set VisitorRegularizePanel.IptUsername yuki");
                game.Do("set VisitorRegularizePanel.IptNickname 雪");
                game.Do("set VisitorRegularizePanel.IptPassword pw");
                game.Do("call VisitorRegularizePanel.OnSubmitBtnClick");
                Assert.True(game.Until(() => EntranceUI.Instance.LblUserType.text == "状态：已注册" && EntranceUI.Instance.LblNickname.text == "雪"));
                // Regularizing also replaces the client's username with the one typed.
                Assert.Equal("yuki", CommonData.Username);
            }
        }

        [Fact]
        public void BuyingTwoCommoditiesTakesTheMoneyAndTooLittleIsRefused()
        {
            using (var game = LoggedIn())
            {
                // Worked through: the first item costs 1000 (5000 to 4000), tab 1's item costs
                // 2000 (4000 to 2000), and tab 2's item at index 1 costs more than the 2000 left,
                // so it is refused and the bag keeps two items.
                OpenShop(game, 3);
                game.Do("call CommoditySubPanel.OnBuyClick");
                Assert.True(game.Until(() => Money() == "4000[金蛋]"));
                game.Do("call CommoditySubPanel.OnTab1Click");
                game.Do("call CommoditySubPanel.OnBuyClick");
                Assert.True(game.Until(() => Money() == "2000[金蛋]"));
                game.Do("call CommoditySubPanel.OnTab2Click");
                game.Do("call CommoditySubPanel.SelectIndex 1");
                game.Do("call CommoditySubPanel.OnBuyClick");
                Assert.True(game.Until(() => Toasted("用户钱数不够")));
                Assert.Equal(2, CommonData.MyBag.ItemList.Count);
            }
        }

        [Fact]
        public void ACommodityIsLoadedUnloadedAndSold()
        {
            using (var game = LoggedIn())
            {
                OpenShop(game, 3);
                // The frame is captured before buying so its state label can be followed through
                // unload and load.
                CommodityFrame frame = CommoditySubPanel.Instance.CommodityFrames[0];
                game.Do("call CommoditySubPanel.OnBuyClick");
                Assert.True(game.Until(() => frame.LblState.text == "当前装饰" && CommoditySubPanel.Instance.BtnUnload.activeSelf));
                game.Do("call CommoditySubPanel.OnUnloadClick");
                Assert.True(game.Until(() => frame.LblState.text == "已购买" && CommoditySubPanel.Instance.BtnLoad.activeSelf));
                game.Do("call CommoditySubPanel.OnLoadClick");
                Assert.True(game.Until(() => frame.LblState.text == "当前装饰"));
                // Selling asks for confirmation, which Button1 accepts. Bought for 1000 from 5000
                // and sold back up to 4500, so the sale returns 500, and Buy shows again.
                game.Do("call CommoditySubPanel.OnSellClick");
                game.Do("call AlertDialog.OnButton1Click");
                Assert.True(game.Until(() => Money() == "4500[金蛋]" && CommoditySubPanel.Instance.BtnBuy.activeSelf));
            }
        }

        [Fact]
        public void ExchangeAndVipExchange()
        {
            using (var game = LoggedIn())
            {
                // Ten silver is seeded on the server; exchange option 1 spends all ten and raises
                // 5000 to 6100.
                lock (game.Server.State) Me(game).SecondMoney = 10;
                OpenShop(game, 2);
                game.Do("call ShopPanel.OnExchangeClick 1");
                Assert.True(game.Until(() => Money() == "6100[金蛋]" && ShopPanel.Instance.LblSecondMoney.text == "0[银票]"));
                game.Do("call ShopPanel.OnTab1Click");
                Assert.True(game.Until(() => VipSubPanel.Instance.LblVip.text == "还不是VIP"));
                // VIP option 0 costs 3000, taking 6100 down to 3100, and grants 30 days.
                game.Do("call VipSubPanel.OnVipExchangeClick 0");
                Assert.True(game.Until(() => VipSubPanel.Instance.LblVip.text == "VIP1 剩余30天" && Money() == "3100[金蛋]"));
            }
        }

        [Fact]
        public void RechargeIsUnpaidUnlessTheTestSetsPaid()
        {
            using (var game = LoggedIn())
            {
                OpenShop(game, 0);
                // With the default unpaid answer, option 0 ends in a cancel toast and no silver.
                game.Do("call RechargeFrame.OnPrepaymentClick 0");
                Assert.Equal("支付宝", ChoosePayChannelPanel.Instance.GetComponentsInChildren<ChoosePayChannelButton>()[0].LblButton.text);
                game.Do("call ChoosePayChannelButton.OnPayClick");
                Assert.True(game.Until(() => Toasted("支付取消")));
                Assert.Equal("0[银票]", ShopPanel.Instance.LblSecondMoney.text);

                // AnswerPaid is static, so the finally restores false for the tests that follow.
                // Once it is true, option 1 credits 300 silver and opens a dialog.
                Payment.BillingService.AnswerPaid = true;
                try
                {
                    game.Do("call RechargeFrame.OnPrepaymentClick 1");
                    game.Do("call ChoosePayChannelButton.OnPayClick");
                    Assert.True(game.Until(() => ShopPanel.Instance.LblSecondMoney.text == "300[银票]" && AlertDialog.Instance));
                }
                finally
                {
                    Payment.BillingService.AnswerPaid = false;
                }
            }
        }

        [Fact]
        public void RecoverWinRateAtItsPrice()
        {
            using (var game = LoggedIn())
            {
                game.Do("call EntranceUI.OnEnterHallBtnClick");
                Assert.True(game.Until(() => HallUI.Instance));
                game.Do("call LeftPanelTurn1.OnRecoverWinRateClick");
                Assert.True(game.Until(() => AlertDialog.Instance && AlertDialog.Instance.LblContent.text == "只需[00FF00]1000[金蛋][-]，将胜率恢复成50%"));
                game.Do("call AlertDialog.OnButton1Click");
                // Accepting takes the 1000 shown in the dialog, 5000 down to 4000, and the check
                // reads CommonData.MyUser rather than a label.
                Assert.True(game.Until(() => Toasted("胜率已恢复") && CommonData.MyUser.Money == 4000));
            }
        }

        [Fact]
        public void DailyRewardOnceADay()
        {
            using (var game = LoggedIn())
            {
                game.Do("call EntranceUI.OnContinueLoginBtnClick");
                // A claim adds 500 (5000 to 5500); a second claim on the same day is refused and
                // leaves the balance label unchanged.
                Assert.True(game.Until(() => ContinueLoginPanel.Instance && ContinueLoginPanel.Instance.LblDays.text == "1"));
                game.Do("call ContinueLoginPanel.OnClaimRewardClick");
                Assert.True(game.Until(() => EntranceUI.Instance.LblLocalMoney.text == "5500[金蛋]"));
                game.Do("call EntranceUI.OnContinueLoginBtnClick");
                game.Do("call ContinueLoginPanel.OnClaimRewardClick");
                Assert.True(game.Until(() => Toasted("今天已经领过礼物了")));
                Assert.Equal("5500[金蛋]", EntranceUI.Instance.LblLocalMoney.text);
            }
        }

        [Fact]
        public void TreasureChestShowsItsProgressAndAFullOneGivesItsAward()
        {
            using (var game = LoggedIn("ann", 5))
            {
                // The chest's progress comes after the login's result.
                Assert.True(game.Until(() => CommonData.TreasureChestRoundCount == 5));
                // The 5/5 progress reflects the five rounds seeded through LoggedIn.
                game.Do("call EntranceUI.OnTreasureChestBtnClick");
                Assert.Equal("5/5", TreasureChestInfoPanel.Instance.LblProgress.text);
                game.Do("call TreasureChestInfoPanel.OnOpenClick");
                // Opening a full chest adds 2000 (5000 to 7000) and shows a gift; clicking the
                // gift adds the deskTea item.
                Assert.True(game.Until(() => UnityEngine.Object.FindObjectOfType<TreasureChestGift>() && EntranceUI.Instance.LblLocalMoney.text == "7000[金蛋]"));
                game.Do("call TreasureChestGift.OnClick");
                Assert.True(game.Until(() => CommonData.MyBag.ItemList.Exists(x => x.Name == "deskTea") && UnityEngine.Object.FindObjectOfType<ItemGift>()));
                game.Do("call EntranceUI.OnTreasureChestBtnClick");
                // Once the chest is opened, its progress starts again at 0/5.
                Assert.Equal("0/5", TreasureChestInfoPanel.Instance.LblProgress.text);
            }
        }
    }
}
