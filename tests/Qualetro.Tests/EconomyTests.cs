/*
 * Tests of the shop, reward chest, attendance and unit list panels: each opens a panel on a fresh
 * navigation controller, presses its buttons through UICamera.Notify and checks coins, items,
 * owned units, the chosen unit style and which panel is on top. Rewarded ads run with StartAds and
 * 45 seconds of engine time; one test restarts the engine to check what persists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class EconomyTests : EngineTest
    {
        /// <summary>
        /// Set by Open and read by Top and the tests to reach the panel on top.
        /// </summary>
        private UINavigationController navigation;

        private static IDataProvider<int> Data(string key) => (IDataProvider<int>)DataContext.Instance.GetData(key);

        // The panel navigation as a scene holds it, with the panel of the id opened on it.
        private T Open<T>(string panelType, System.Action<T> init = null) where T : UIPanelController
        {
            EngineHost.RegisterScene("Menu", () => new GameObject("navigationController", typeof(UINavigationController)));
            EngineHost.LoadScene("Menu");
            EngineHost.RunFrame();
            AchieveHelper.Init();
            navigation = Object.FindObjectOfType<UINavigationController>();
            T panel = (T)navigation.OpenPanel(panelType);
            init?.Invoke(panel);
            EngineHost.RunSeconds(0.1f);
            return panel;
        }

        private static void Press(Component parent, string path)
        {
            // A frame runs before each press so objects created by the previous step have had a
            // frame.
            EngineHost.RunFrame();
            UICamera.Notify(parent.transform.Find(path).gameObject, "OnClick", null);
        }

        private static void StartAds()
        {
            DataContext.Instance.SetData(BindingDataType.NO_ADS, false);
            GoogleMobileAdsManager.Instance.Init(null);
            EngineHost.RunSeconds(0.1f);
        }

        private string Top => navigation.topPanel.GetPanelType();

        [Fact]
        public void ShopSellsARandomUnitForCoinsOrOpensNeedCoinWhenShort()
        {
            // 600 − 500 for the unit + 120 for the first gatcha achievement = 220; exactly one
            // unit is then owned.
            Data(BindingDataType.COIN).SetValue(600);
            PanelShop shop = Open<PanelShop>(PanelType.SHOP);

            Press(shop, "btnCoin/btnBuy");
            // The price spent, the first gatcha achievement's 120 coins won.
            Assert.Equal(220, Data(BindingDataType.COIN).Value);
            int won = Assert.Single(Constants.UNIT_IDS, id => PlayerData.IsUnitOwned(id));
            Assert.Equal(PanelType.REWARD_UNIT, Top);
            // Selecting the won unit makes it both the current style and the saved default.
            Press(navigation.topPanel, "btnSelect");
            Assert.Same(UnitStyles.Instance[won], Game.unitStyle);
            Assert.Equal(won, PlayerData.DefaultUnit);

            // 220 coins is short of the price: nothing changes and need_coin opens.
            Press(shop, "btnCoin/btnBuy");
            Assert.Equal(220, Data(BindingDataType.COIN).Value);
            Assert.Single(Constants.UNIT_IDS, id => PlayerData.IsUnitOwned(id));
            Assert.Equal(PanelType.NEED_COIN, Top);
        }
    
        [Fact]
        public void ShopAdGrantsOneUnitAfterTheRewardedVideo()
        {
            StartAds();
            PanelShop shop = Open<PanelShop>(PanelType.SHOP);

            Press(shop, "btnAd/btnBuy");
            EngineHost.RunSeconds(45f);
            Assert.Single(Constants.UNIT_IDS, id => PlayerData.IsUnitOwned(id));
            Assert.Equal(PanelType.REWARD_UNIT, Top);
        }

        [Fact]
        public void AdCoinsOnceEveryUnitIsOwnedBurstUpToTheNewBalance()
        {
            Constants.UNIT_IDS.ForEach(PlayerData.SetUnitOwned);
            Data(BindingDataType.COIN).SetValue(100);
            StartAds();
            PanelShop shop = Open<PanelShop>(PanelType.SHOP);

            Press(shop, "btnAd/btnBuy");
            EngineHost.RunSeconds(45f);
            Assert.Equal(400, Data(BindingDataType.COIN).Value);
            Assert.Equal(PanelType.REWARD_COIN, Top);
            UILabel total = navigation.topPanel.GetComponentInChildren<WidgetCoinBurst>().transform.Find("lblCoin").GetComponent<UILabel>();
            Assert.Equal("100", total.text);

            Press(navigation.topPanel, "btnClose");
            EngineHost.RunSeconds(5f);
            Assert.Equal("400", total.text);
        }
    
        /// <summary>
        /// Coins plus the four item counts; with no grant in the test, this sum is zero.
        /// </summary>
        private static int Stock() => new[] { BindingDataType.COIN, BindingDataType.ITEM_BOMB, BindingDataType.ITEM_LEVEL_UP, BindingDataType.ITEM_MAGNET, BindingDataType.ITEM_SHAKE }.Sum(key => Data(key).Value);

        [Fact]
        public void ChestGrantsOneDrawnRewardAndTheAdAddsTheMoreReward()
        {
            System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();
            // Collects warnings so the test can require none during the chest flow.
            Application.logMessageReceived += (message, trace, type) => { if (type == LogType.Warning) warnings.Add(message); };
            StartAds();
            PanelRewardChest chest = Open<PanelRewardChest>(PanelType.REWARD_CHEST, c => c.Init(new ProductInfo { type = ProductItemType.coin, amount = 1, price = Money.DEFAULT_PRICE_AD }));
            // The free-claim button stays hidden for a chest priced as an ad.
            Assert.False(chest.transform.Find("btnClaimFree").gameObject.activeSelf);

            // After the rewarded video the more panel opens; the chest's own amount is drawn from
            // CHESTS and the extra from MORE_CHESTS, and together they are all the stock granted.
            Press(chest, "btnAd/btnBuy");
            EngineHost.RunSeconds(45f);
            Assert.Equal(PanelType.REWARD_CHEST_MORE, Top);
            string more = navigation.topPanel.transform.Find("lblAmount").GetComponent<UILabel>().text;
            string own = chest.transform.Find("lblAmount").GetComponent<UILabel>().text;
            Assert.Contains(int.Parse(own), Constants.CHESTS.Select(r => r.amount));
            Assert.Contains(int.Parse(more), Constants.MORE_CHESTS.Select(r => r.amount));
            Assert.Equal(int.Parse(own) + int.Parse(more), Stock());
            Assert.Empty(warnings);
            // back closes the more panel
            navigation.topPanel.GoBack();
            EngineHost.RunSeconds(1f);
            Assert.Equal(PanelType.REWARD_CHEST, Top);
        }

        [Fact]
        public void AChestWithNoRewardOrWhoseAdFailsCloses()
        {
            // A chest with amount 0 closes itself within a second and grants nothing.
            Open<PanelRewardChest>(PanelType.REWARD_CHEST, c => c.Init(new ProductInfo { type = ProductItemType.coin, amount = 0, price = Money.DEFAULT_PRICE_AD }));
            EngineHost.RunSeconds(1f);
            Assert.Null(Object.FindObjectOfType<PanelRewardChest>());

            StartAds();
            PanelRewardChest chest = Open<PanelRewardChest>(PanelType.REWARD_CHEST, c => c.Init(new ProductInfo { type = ProductItemType.coin, amount = 1, price = Money.DEFAULT_PRICE_AD }));
            // Offline the ad fails, so the chest closes and the stock stays at zero.
            Application.internetReachability = NetworkReachability.NotReachable;
            try
            {
                Press(chest, "btnAd/btnBuy");
                EngineHost.RunSeconds(1f);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            Assert.Null(Object.FindObjectOfType<PanelRewardChest>());
            Assert.Equal(0, Stock());
        }
    
        [Fact]
        public void AttendanceGrantsEachDaysRewardOnceAndOpensTheNextDayAfter()
        {
            Data(BindingDataType.COIN).SetValue(0);
            Data(BindingDataType.ITEM_BOMB).SetValue(0);
            PanelTitle title = Open<PanelTitle>("title");
            string Label(string path) => navigation.topPanel.transform.Find(path).GetComponent<UILabel>().text;
            // Opens attendance from the title panel, checks the claimed day and the locked next
            // day, then closes it.
            void Attend(int claimed)
            {
                Press(title, "Attend/btnOpen");
                EngineHost.RunSeconds(0.1f);
                Assert.Equal(PanelType.REWARD_ATTEND, Top);
                Assert.True(navigation.topPanel.transform.Find($"days/day{claimed}/widClaimed").gameObject.activeSelf);
                Assert.True(navigation.topPanel.transform.Find($"days/day{claimed + 1}/widLocked").gameObject.activeSelf);
                // day 7 shows both its rewards, 300 coins and a shake
                Assert.Equal(("300", "1"), (Label("days/day7/lblAmount2"), Label("days/day7/lblAmount")));
                navigation.topPanel.CloseSelf();
                EngineHost.RunSeconds(1f);
            }

            // Attending twice on the same day grants day 1's 50 coins only once.
            Attend(1);
            Attend(1);
            Assert.Equal(50, Data(BindingDataType.COIN).Value);
            Assert.Equal(0, Data(BindingDataType.ITEM_BOMB).Value);

            // Moving the stored attend date back one day unlocks day 2, which grants one bomb and
            // no coins.
            PlayerData.Set("ATTEND_DATE", System.DateTime.Today.AddDays(-1).Ticks);
            Attend(2);
            Assert.Equal(50, Data(BindingDataType.COIN).Value);
            Assert.Equal(1, Data(BindingDataType.ITEM_BOMB).Value);
        }
    
        // The shop's unit list, one column a skin.
        private UnitItemCol[] OpenUnitList()
        {
            PanelShop shop = Open<PanelShop>(PanelType.SHOP);
            EngineHost.RunFrames(2);
            // Columns in item data-id order, then in child order within each item; two frames let
            // the list build.
            return shop.GetComponentsInChildren<UnitItem>().OrderBy(i => i.GetDataId()).SelectMany(i => i.GetComponentsInChildren<UnitItemCol>()).ToArray();
        }

        private static bool Shown(UnitItemCol col, string part) => col.transform.Find(part).gameObject.activeSelf;

        [Fact]
        public void UnitListShowsEverySkinAndSelectsOnlyOwnedOnes()
        {
            Game.unitStyle = null;
            PlayerData.SetUnitOwned(2);
            UnitItemCol[] cols = OpenUnitList();
            // With unit 2 owned, columns 0 and 2 are unlocked; column 0 is selected while no style
            // is set.
            Assert.Equal(new[] { false, true, false, true }, cols.Select(c => Shown(c, "widLocked")));
            Assert.True(Shown(cols[0], "widSelected"));

            // Pressing the locked column 1 sets no style; pressing column 2 selects style 2 and
            // moves the selection from column 0.
            Press(cols[1], "btnAction");
            Assert.Null(Game.unitStyle);
            Press(cols[2], "btnAction");
            Assert.Same(UnitStyles.Instance[2], Game.unitStyle);
            Assert.True(Shown(cols[2], "widSelected"));
            Assert.False(Shown(cols[0], "widSelected"));
        }

        [Fact]
        public void AWonUnitShowsNewOnceAndTheChosenOneIsSelectedAndPlayedAfterARestart()
        {
            Game.unitStyle = null;
            PlayerData.SetUnitOwned(2);
            UnitItemCol[] cols = OpenUnitList();
            // The newly owned unit shows its new mark on column 2 only.
            Assert.Equal(new[] { false, false, true, false }, cols.Select(c => Shown(c, "widNew")));
            Press(cols[2], "btnAction");

            // Reset keeps the data folder, so the choice survives the restart: the new mark is
            // gone, column 2 stays selected and the game scene plays style 2.
            EngineHost.Reset();
            Game.unitStyle = null;
            cols = OpenUnitList();
            Assert.False(Shown(cols[2], "widNew"));
            Assert.Equal(new[] { false, false, true, false }, cols.Select(c => Shown(c, "widSelected")));
            EngineHost.RegisterScene(SceneType.GAME, () => Example.Program.BuildGameScene());
            EngineHost.LoadScene(SceneType.GAME);
            EngineHost.RunFrame();
            Assert.Same(UnitStyles.Instance[2], Game.unitStyle);
        }
    }
}
