using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class EconomyTests : EngineTest
    {
        private UINavigationController navigation;

        private static IDataProvider<int> Data(string key) => (IDataProvider<int>)DataContext.Instance.GetData(key);

        // The panel navigation as a scene holds it, with the panel of the id opened on it.
        private T Open<T>(string panelType) where T : UIPanelController
        {
            EngineHost.RegisterScene("Menu", () => new GameObject("navigationController", typeof(UINavigationController)));
            EngineHost.LoadScene("Menu");
            EngineHost.RunFrame();
            navigation = Object.FindObjectOfType<UINavigationController>();
            T panel = (T)navigation.OpenPanel(panelType);
            EngineHost.RunFrame();
            return panel;
        }

        private static void Press(Component parent, string path) => UICamera.Notify(parent.transform.Find(path).gameObject, "OnClick", null);

        private string Top => navigation.topPanel.GetPanelType();

        [Fact]
        public void ShopSellsARandomUnitForCoinsOrOpensNeedCoinWhenShort()
        {
            Data(BindingDataType.COIN).SetValue(600);
            PanelShop shop = Open<PanelShop>(PanelType.SHOP);

            Press(shop, "btnCoin/btnBuy");
            Assert.Equal(100, Data(BindingDataType.COIN).Value);
            Assert.Single(Constants.UNIT_IDS, id => PlayerData.IsUnitOwned(id));

            Press(shop, "btnCoin/btnBuy");
            Assert.Equal(100, Data(BindingDataType.COIN).Value);
            Assert.Single(Constants.UNIT_IDS, id => PlayerData.IsUnitOwned(id));
            Assert.Equal(PanelType.NEED_COIN, Top);
        }
    }
}
