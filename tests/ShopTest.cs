using System;
using UnionAssets.FLE;
using Xunit;

/// <summary>
/// The shop's purchase through GameBillingManager and the billing stand-in, which answers unpaid on
/// the next frame. Each test lets the store's setup answers arrive first and runs the frames that
/// deliver its own answers, so no purchase is left pending.
/// </summary>
public class ShopTest : GameTest
{
	private const string GET = "GET http://shop-stats.example/contents/app/app_shop.cgi?sku=";
	private const string FAILED = "dialog: Product Purchase Failed / 1 User canceled.";

	private static AndroidInAppPurchaseManager Store
	{
		get { return SA_Singleton<AndroidInAppPurchaseManager>.instance; }
	}

	private void LaunchShop()
	{
		Launch("proStory0=1", "zeni=300");
		Frames(3);
		output.GetStringBuilder().Clear();
	}

	private static BillingResult Result(bool isSuccess)
	{
		return new BillingResult { isSuccess = isSuccess, response = isSuccess ? 0 : 8, message = isSuccess ? "OK" : "Item not owned.", purchase = new GooglePurchaseTemplate { SKU = "goods_02" } };
	}

	private string[] Lines()
	{
		return output.ToString().Replace("\r", "").Split('\n');
	}

	[Fact]
	public void UnpaidPurchaseShowsTheCoverSendsTheGetAndEndsInTheFailureDialog()
	{
		LaunchShop();
		Assert.True(GameBillingManager.isInited);

		GameBillingManager.purchase(GameBillingManager.GOODS_02);
		Assert.True(Find("Shop/Cover").activeSelf);
		Assert.Contains(GET + "goods_02?a=purchase", Lines());
		Assert.DoesNotContain("dialog:", output.ToString());

		Frames(1);
		Assert.Contains(FAILED, Lines());
		Assert.False(Find("Shop/Cover").activeSelf);
		Assert.Equal("300", Saved("zeni"));
	}

	[Fact]
	public void PaidPurchaseIsConsumedAndAddsThePacksZeni()
	{
		LaunchShop();
		GameBillingManager.purchase(GameBillingManager.GOODS_02);

		Store.dispatch("on_product_purchased", Result(true));
		Assert.Contains(GET + "goods_02?a=consume", Lines());
		Assert.True(Find("Shop/Cover").activeSelf);
		Store.dispatch("on_product_consumed", Result(true));

		Assert.Equal("5000300", Saved("zeni"));
		Assert.Contains("dialog: 購入が完了しました / 5000000ゼニが追加されました", Lines());
		Assert.False(Find("Shop/Cover").activeSelf);
		// the stand-in's own unpaid answers to the purchase and the consume arrive and change no zeni
		Frames(1);
		Assert.Equal("5000300", Saved("zeni"));
	}

	[Fact]
	public void FailedConsumeShowsItsDialogAndHidesTheCover()
	{
		LaunchShop();
		GameBillingManager.purchase(GameBillingManager.GOODS_02);

		Store.dispatch("on_product_consumed", Result(false));
		Assert.Contains("dialog: Product Cousume Failed / 8 Item not owned.", Lines());
		Assert.False(Find("Shop/Cover").activeSelf);
		Assert.Equal("300", Saved("zeni"));
		Frames(1);
	}

	[Fact]
	public void SecondInitAndSecondPurchaseWhileProcessingAreIgnored()
	{
		// each start calls init: the second adds no second set of listeners
		LaunchShop();
		LaunchShop();

		GameBillingManager.purchase(GameBillingManager.GOODS_02);
		GameBillingManager.purchase(GameBillingManager.GOODS_01);
		Frames(2);
		Assert.Equal(new[] { GET + "goods_02?a=purchase" }, Array.FindAll(Lines(), line => line.EndsWith("?a=purchase")));
		Assert.Single(Lines(), line => line == FAILED);

		// once the answer arrived a purchase goes through again
		GameBillingManager.purchase(GameBillingManager.GOODS_01);
		Assert.Contains(GET + "goods_01?a=purchase", Lines());
		Frames(1);
	}
}
