/*
 * Checks how meridians unlock, either as free, locked, preset in PlayerPrefs, or paid through the
 * Android purchase manager, by looking at the tabs, popups, point objects, TouchControl's purchase
 * flags and saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests : AppTest
{
	[Fact]
	public void FreeMeridianOpensItsTabAndClosesThePreviousOne()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn01");
		Assert.NotNull(Find("Tab_LU"));
		Device.Run("click KyungRackBtn02");
		Assert.NotNull(Find("Tab_LI"));
		Assert.Null(Find("Tab_LU"));
		Assert.Equal("li_on_kor", Sprite("KyungRackBtn02/Background"));
		Assert.Equal("lu_off_kor", Sprite("KyungRackBtn01/Background"));
	}

	[Fact]
	public void LockedMeridianOpensThePurchasePopupNotItsTab()
	{
		Device.Start(720, 1280);
		Device.Run("tap R_LU_1");
		Device.Run("click KyungRackBtn03");
		Assert.Equal("st_on_kor", Sprite("KyungRackBtn03/Background"));
		Assert.Equal(Line("kor", 0), Get<UILabel>("PurchasePopup/notice").text);
		Assert.Equal(Line("kor", 1), Get<UILabel>("PurchasePopup/infotext").text);
		Assert.Null(Find("ContentsPopup"));
		Assert.Null(Find("CloseBtn"));
		Assert.Null(Find("Tab_ST"));
		// Its points are not created.
		Assert.Null(Find("R_ST_1"));
	}

	[Fact]
	public void BoughtLongMeridianPutsItsListBackToItsStart()
	{
		// The prefs file marks BL as bought before the start.
		PlayerPrefs.SetString("meridian.bl", "purchasecomplete");
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn07");
		Get<UIScrollView>("Tab_BL/DragPanel").SetDragAmount(0, 1, false);
		Device.Run("click KyungRackBtn07");
		// Clicking the tab again resets its list from the end back to 0.
		Assert.Equal(0f, Get<UIScrollView>("Tab_BL/DragPanel").dragAmount.y);
		Assert.NotNull(Find("R_BL_1"));
		Assert.Null(Find("R_KI_1"));
	}

	[Fact]
	public void UnpaidAnswerKeepsTheMeridianLocked()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn03");
		string log = Output(() => Device.Run("click Yes_Button"));
		// The manager logs a response of 1, and the flag, points and saved value all stay unset.
		Assert.Contains("Purchased Responce: 1", log);
		Assert.Null(Find("PurchasePopup"));
		Assert.False(TouchControl.PurchaseProduct1);
		Assert.Null(Find("R_ST_1"));
		Assert.Equal("", PlayerPrefs.GetString("meridian.st"));
	}

	[Fact]
	public void NoAndEscapeCloseThePopup()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn04");
		Device.Run("key Escape");
		Assert.Null(Find("PurchasePopup"));
		Device.Run("click KyungRackBtn05");
		Device.Run("click No_Button");
		Assert.Null(Find("PurchasePopup"));
		// Neither No nor Escape sets the purchase flag.
		Assert.False(TouchControl.PurchaseProduct3);
	}

	[Fact]
	public void PaidAnswerUnlocksTheMeridianAndItStaysUnlockedAtTheNextStart()
	{
		Device.Start(720, 1280);
		// The item is marked paid before Yes is clicked, so the purchase goes through.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.MarkPaidForTest("meridian.st");
		Device.Run("click KyungRackBtn03");
		Device.Run("click Yes_Button");
		Assert.True(TouchControl.PurchaseProduct1);
		Assert.Equal("purchasecomplete", PlayerPrefs.GetString("meridian.st"));
		Assert.NotNull(Find("model/Collider_KyungHyul/R_ST_1"));
		Assert.NotNull(Find("model/KyungHyulKyungRack/L_ST_2"));
		Assert.NotNull(Find("Tab_ST"));

		// After the restart the unlock has to come back from the PlayerPrefs file.
		Restart();
		Device.Start(720, 1280);
		Assert.True(TouchControl.PurchaseProduct1);
		Assert.NotNull(Find("R_ST_1"));
		Assert.Null(Find("R_SP_1"));
	}

	[Fact]
	public void StoreInventoryUnlocksWhatItHoldsOnceConnected()
	{
		// The item is marked paid before the start, so the store inventory unlocks HT when it
		// connects.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.MarkPaidForTest("meridian.ht");
		Device.Start(720, 1280);
		Assert.True(TouchControl.PurchaseProduct3);
		Assert.NotNull(Find("R_HT_1"));
		Assert.Equal("purchasecomplete", PlayerPrefs.GetString("meridian.ht"));
		// The other locked meridians stay absent.
		Assert.Equal(2, new[] { "R_SP_1", "GV_1" }.Count(n => Find(n) == null));
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		Device.Start(720, 1280);
		Device.Run("click KyungRackBtn03");
		string log = Output(() => { Device.Run("click JamesLink"); Device.Run("click JessiLink"); });
		// Each of the two store links writes one OpenURL line to a Google Play address.
		Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("OpenURL: https://play.google.com/")));
	}
}
