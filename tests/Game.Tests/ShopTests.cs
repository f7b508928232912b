/*
 * Tests the shop, the skin dialog and the lucky wheel. Purchases go through IapManager, which
 * fails unless a test queues a success answer, and the tests check that gold, no-ads, the super
 * gift and skins follow only the paid answers. Cell finds a skin's cell in the open skin dialog.
 * The wheel tests read the dialog's award items and the award it stops on, call its private
 * weighted draw through reflection, and change item weights to force or exclude slots.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests
{
    private static Transform Cell(int skin)
    {
        // Skins are numbered from 1 while child indices start at 0, so skin 3 is child 2.
        return SkinDialog.Instance.transform.Find("content/Scroll View/Content").GetChild(skin - 1);
    }

    [Fact]
    public void ShopGrantsOnlyWhatBillingPaysAndCoinsForAVideo()
    {
        using var boot = new Boot();
        boot.Run("tap LoginPanel OnClickShop", "wait 1", "tap ShopCoinTab ButtonEvent_LastClickBtnPurchase");
        // No success answer is queued, so the coin pack fails and gold stays 0.
        Assert.Contains("InAppPurchase(st20190224cicoin900): Failed", boot.Run("tap ShopCoinTab ButtonEvent_Purchase Coin900", "wait 2"));
        Assert.Equal(0, GameData.GetGoldCount());

        IapManager.AnswerNextWithSuccess();
        // The queued success grants no-ads and no gold.
        boot.Run("tap Root_RemoveAdAndWatchVideo ButtonEvent_LastClickBtnPurchase", "tap Root_RemoveAdAndWatchVideo ButtonEvent_Purchase NoAds");
        Assert.True(GameData.GetNoAds());
        Assert.Equal(0, GameData.GetGoldCount());

        // Once ads are gone the video button takes the remove-ads row's place.
        string video = boot.Run("tap Btn_VideoCoin ButtonEvent_LastClickBtnPurchase", "tap Btn_VideoCoin ButtonEvent_VidoeCoin", "wait 3", "show");
        // Watching the video gives 100 gold, and the shop's coin label follows.
        Assert.Equal(100, GameData.GetGoldCount());
        Assert.Contains("Top/coinBg/lblCoinCount: 100", video);
        boot.Run("tap ShopDialog OnClickClose", "wait 1");
        Assert.Null(ShopDialog.Instance);
    }

    [Fact]
    public void SuperGiftBoughtFromTheSkinsGivesCoinsNoAdsAndSkin12()
    {
        using var boot = new Boot();
        boot.Run("tap LoginPanel OnClickSkin", "wait 1", "tap SkinDialog OnClickShop", "wait 1");
        IapManager.AnswerNextWithSuccess();
        string paid = boot.Run("tap Root_SuperGift ButtonEvent_LastClickBtnPurchase", "tap Root_SuperGift ButtonEvent_Purchase SuperGift", "wait 2", "show");
        Assert.Equal(5000, GameData.GetGoldCount());
        // One super gift purchase sets gold to 5000, removes ads, marks the gift as bought and
        // gives skin 12, which is also put in use.
        Assert.True(GameData.GetNoAds() && GameData.GetSuperGift() && GameData.GetIsOwnedSkin(12));
        Assert.Equal(12, GameData.GetCurrentSkinId());
        Assert.Equal(12, SkinDialog.Instance.GetCurrentSelectId());
        Assert.Contains("play effect getCoins", paid);
        Assert.Contains("ShopCoinTab/lblCoinCount: 5000", paid);
        Assert.Contains("Top/Gold/TextGold: 5000", paid);
        // After the purchase the super gift row is no longer on screen.
        Assert.Contains("error: nothing at Root_SuperGift", boot.Run("tap Root_SuperGift"));
    }

    [Fact]
    public void SkinIsBoughtWithGoldPutInUseAndMarksTheCut()
    {
        using var boot = new Boot();
        Assert.DoesNotContain("[Exception]", boot.Run("tap LoginPanel OnClickSkin", "wait 1"));
        // Skin 1 is in use and selected when the dialog first opens.
        Assert.True(Cell(1).Find("goUsing").gameObject.activeSelf && Cell(1).Find("goTouch").gameObject.activeSelf);
        Assert.Equal("500", Cell(3).GetComponent<SkinItem>().textPrice.text);

        // SkinItem(2) is the third cell, the skin whose price is 500; with no gold, buying opens
        // the shop and plays the gold animation.
        string shortOfGold = boot.Run("tap Content/SkinItem(2) OnClickItem", "tap SkinDialog OnClickBuy", "wait 1", "show");
        Assert.Contains("dialogs: SkinDialog, ShopDialog", shortOfGold);
        Assert.Contains("playing Canvas/SkinDialog(Clone)/Top/Gold: Gold", shortOfGold);
        Assert.False(GameData.GetIsOwnedSkin(3));

        boot.Run("tap ShopDialog OnClickClose", "wait 1", "tap LoginPanel OnClickAdd1000G", "tap SkinDialog OnClickBuy");
        // With 1000 gold the skin costs 500, is put in use at once, and loses its lock and price
        // while skin 1 loses its in-use mark.
        Assert.Equal(500, GameData.GetGoldCount());
        Assert.Equal(3, GameData.GetCurrentSkinId());
        Assert.False(Cell(3).Find("goLock").gameObject.activeSelf);
        Assert.False(Cell(3).GetComponent<SkinItem>().textPrice.gameObject.activeInHierarchy);
        Assert.True(Cell(3).Find("goUsing").gameObject.activeSelf);
        Assert.False(Cell(1).Find("goUsing").gameObject.activeSelf);

        // The plain "SkinItem" name is the first cell, so this puts skin 1 back in use.
        boot.Run("tap Content/SkinItem OnClickItem", "tap SkinDialog OnClickUse");
        Assert.Equal(1, GameData.GetCurrentSkinId());
        boot.Run("tap Content/SkinItem(2) OnClickItem", "tap SkinDialog OnClickUse", "tap SkinDialog OnClickGoBack", "wait 1");
        Assert.Null(Object.FindObjectOfType<SkinDialog>());
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1");
        // After going back and starting a level, the cut material shows the texture of the skin in
        // use.
        Assert.Equal("skin3", Resources.Load<Material>("Material/TextureMat").mainTexture.name);
    }

    [Fact]
    public void WheelSpinsAfterAVideoAndCreditsTheSlotItStopsOn()
    {
        using var boot = new Boot();
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1", "tap GamePlayMainUI OnClickLuckyWheel", "wait 1");
        TurntableDialog wheel = TurntableDialog.Instance;
        // The wheel has six slots, holding teams 1 to 6 in order.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, wheel.m_AwardItems.Select(item => item.m_Config.Team));
        for (int spin = 0; spin < 2; spin++)
        {
            int gold = GameData.GetGoldCount(), hints = GameData.GetFreeHintCount();
            // The first spin runs on its own after the dialog opens; the second is started with
            // the once-more button.
            boot.Run(spin == 0 ? "wait 8" : "tap TurntableDialog ButtonEvent_OnceMore", "wait 9");
            AwardTemplateCommon award = wheel.m_GetAward.m_Config;
            int slot = wheel.m_AwardItems.ToList().FindIndex(item => item.m_Config == award);
            // Slot i sits at i × 60 degrees; DeltaAngle takes the wrap-around at 360 into account,
            // and the comparison holds to two decimal places.
            Assert.Equal(0, Mathf.DeltaAngle(wheel.Root_Turn.eulerAngles.z, slot * 60), 2);
            // Award type 1 pays gold; other types here are checked against free hints.
            Assert.Equal(award.Value, award.AwardType == 1 ? GameData.GetGoldCount() - gold : GameData.GetFreeHintCount() - hints);
        }
        // After the second spin the once-more button is hidden.
        Assert.False(wheel.Btn_OnceMore.gameObject.activeSelf);
        boot.Run("tap TurntableDialog OnClickBack", "wait 1");
        Assert.Null(TurntableDialog.Instance);
    }

    [Fact]
    public void WheelPicksSlotsByWeight()
    {
        using var boot = new Boot();
        TurntableDialog.ShowDialog();
        boot.Run("wait 0.1");
        TurntableDialog wheel = TurntableDialog.Instance;
        // The draw is private and returns a slot index, read through reflection.
        MethodInfo pick = typeof(TurntableDialog).GetMethod("GetRandomAwardByWeight", BindingFlags.NonPublic | BindingFlags.Instance);
        // 6000 draws give about 1000 per slot when the weights are equal.
        int[] Counts()
        {
            int[] counts = new int[6];
            for (int i = 0; i < 6000; i++)
            {
                counts[(int)pick.Invoke(wheel, null)]++;
            }
            return counts;
        }
        // The shipped weights are equal: each slot comes up about as often as the others.
        Assert.All(Counts(), count => Assert.InRange(count, 850, 1150));
        // A weight of 0 makes slot 0 never come up, and 20000 makes slot 1 come up more than three
        // times as often as any of slots 2 to 5.
        wheel.m_AwardItems[0].m_Config.Weight = 0;
        wheel.m_AwardItems[1].m_Config.Weight = 20000;
        int[] weighted = Counts();
        Assert.Equal(0, weighted[0]);
        Assert.True(weighted[1] > 3 * weighted.Skip(2).Max());
    }

    [Fact]
    public void LifeVariantWheelDrawsFromItsTableAndCreditsLives()
    {
        using var boot = new Boot();
        // Group "c" uses the life wheel, which shows the life node and draws from its own table.
        GameData.SetAbType("c");
        boot.Run("tap LoginPanel OnClickEmptyEnergy");
        TurntableDialog.ShowDialog();
        boot.Run("wait 8");
        TurntableDialog wheel = TurntableDialog.Instance;
        Assert.True(wheel.lifeNode.activeSelf);
        Assert.Equal(new[] { "1", "2", "4", "5" }, wheel.m_AwardItems.Take(4).Select(item => item.m_Config.key));
        foreach (TurntableItem item in wheel.m_AwardItems)
        {
            // Only life awards (type 3) keep a weight, so the next spin must stop on one.
            item.m_Config.Weight = item.m_Config.AwardType == 3 ? 10000 : 0;
        }
        int lives = GameData.GetLivesCount();
        string shown = boot.Run("tap TurntableDialog ButtonEvent_OnceMore", "wait 9", "show");
        Assert.Equal(3, wheel.m_GetAward.m_Config.AwardType);
        // The lives gained equal the award's value, and the dialog's label shows the new count out
        // of 25.
        Assert.Equal(lives + wheel.m_GetAward.m_Config.Value, GameData.GetLivesCount());
        Assert.Contains("lblLifeCount: " + GameData.GetLivesCount() + "/25", shown);
    }
}
