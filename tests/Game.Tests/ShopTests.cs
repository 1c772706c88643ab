/*
 * Drives the shop, the package panels and the platform payment hook through key presses, then
 * checks PlayerData fields and the dumped UI text. OpenShopAtFirstItem encodes the menu path from
 * the main panel's starting focus, so it must be called at the start of a fresh run. Paid tests
 * set PayService.PaysForTests around the confirming press and clear it in finally, so payment
 * stays off for later tests even if a press throws.
 */
using PlatformPay;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// The prop granted by the first gold-shop item, read back from PropDataInfo.
    /// </summary>
    private const int BIGGER_ID = 10004;

    private static PlayerData Player
    {
        get { return DataCenter.Instance.PlayerData; }
    }

    // From the menu: Shop, then the given page's tab, then the first item on it.
    private static void OpenShopAtFirstItem(int pageRight)
    {
        GameRun.Press(KeyCode.DownArrow, 2);
        GameRun.Press(KeyCode.Return);
        // A pageRight of 0 stays on the first tab, and 2 reaches the tab of paid items used below.
        GameRun.Press(KeyCode.RightArrow, pageRight);
        GameRun.Press(KeyCode.Return);
        GameRun.Press(KeyCode.DownArrow, 2);
    }

    [Fact]
    public void BuyingWithGoldSpendsThePriceAndTheGoodsLastIntoTheNextStart()
    {
        using (GameRun run = new GameRun())
        {
            OpenShopAtFirstItem(0);
            Assert.Contains("ShopPanel: ShopPanel(finger=GoodsItem11)", FrameLoop.Dump());
            GameRun.Press(KeyCode.Return);
            // The price is 200: gold falls from 1000 to 800, and the dump must show both the
            // item's dot and the new total.
            Assert.Equal(800, Player.GoldNum);
            Assert.Equal(1, Player.PropDataInfo[BIGGER_ID]);
            Assert.Contains("Item10004: UIImageBoxDot", FrameLoop.Dump());
            Assert.Contains("Gold: UIText, Text(\"800\")", FrameLoop.Dump());

            // Restart starts the game again within the same GameRun, and the purchase must survive
            // it.
            run.Restart();
            Assert.Equal(800, Player.GoldNum);
            Assert.Equal(1, Player.PropDataInfo[BIGGER_ID]);
        }
    }

    [Fact]
    public void TooLittleGoldBuysNothingAndOffersThePackage()
    {
        using (new GameRun())
        {
            // 1000 minus 900 leaves 100, below the 200 price, so the buy is refused and a tip
            // appears instead.
            Player.MinusProp(PlayerData.GOLD_ID, 900);
            OpenShopAtFirstItem(0);
            GameRun.Press(KeyCode.Return);
            Assert.Equal(100, Player.GoldNum);
            Assert.Equal(0, Player.PropDataInfo[BIGGER_ID]);
            Assert.Contains("Text(\"您的Gold不足，是否补充?\")", FrameLoop.Dump());

            // OK on the tip opens the package that the item names, a paid one.
            GameRun.Press(KeyCode.Return);
            Assert.True(GameStateManager.Instance.pCurrentGS.GetUIPage<RolePackagePanel>().pIsShow);
        }
    }

    [Fact]
    public void APaidItemIsCreditedOnlyWhenThePlatformPays()
    {
        using (new GameRun())
        {
            OpenShopAtFirstItem(2);
            Assert.Contains("(finger=GoodsItem25)", FrameLoop.Dump());
            // Without the test flag the platform does not pay, so nothing is credited and Credit
            // stays 0.
            GameRun.Press(KeyCode.Return);
            Assert.Equal(0, Player.Credit);
            try
            {
                PayService.PaysForTests = true;
                // With the flag set, this Return credits 60.
                GameRun.Press(KeyCode.Return);
            }
            finally
            {
                PayService.PaysForTests = false;
            }
            Assert.Equal(60, Player.Credit);
        }
    }

    [Fact]
    public void AFreePackageGrantsItsGoodsOnOk()
    {
        using (new GameRun())
        {
            bool? taken = null;
            // Package 207 opens the free package panel; the callback records the taken result.
            UIManager.Instance.GiftClick(207, isTaken => taken = isTaken);
            FreePackagePanel panel = GameStateManager.Instance.pCurrentGS.GetUIPage<FreePackagePanel>();
            Assert.True(panel.pIsShow);
            // Two Returns grant 200 gold, from 1000 to 1200, and report taken; the panel then
            // hides on its own within 1.1 s.
            GameRun.Press(KeyCode.Return, 2);
            Assert.Equal(1200, Player.GoldNum);
            Assert.True(taken);
            FrameLoop.Run(1.1f);
            Assert.False(panel.pIsShow);
        }
    }

    [Fact]
    public void APaidPackageIsTakenOnlyWhenPaidAndItsCallbackHearsEitherWay()
    {
        using (new GameRun())
        {
            bool? taken = null;
            UIManager.Instance.GiftClick(208, isTaken => taken = isTaken);
            // Return then Escape without payment: the callback hears false and gold stays at 1000.
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.Escape);
            Assert.False(taken);
            Assert.Equal(1000, Player.GoldNum);

            UIManager.Instance.GiftClick(208, isTaken => taken = isTaken);
            try
            {
                PayService.PaysForTests = true;
                GameRun.Press(KeyCode.Return);
                // A frame is stepped while the flag is still on. The paid package then adds 2000
                // gold, reaching 3000, and 20 Credit.
                FrameLoop.Step();
            }
            finally
            {
                PayService.PaysForTests = false;
            }
            Assert.True(taken);
            Assert.Equal(3000, Player.GoldNum);
            Assert.Equal(20, Player.Credit);
        }
    }
}
