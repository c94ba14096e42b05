/*
 * Checks the language toggle and the Escape key by clicking and pressing, then comparing sprites
 * and labels with lines of the InAppInfo text files.
 */
using UnityEngine;
using Xunit;

public class MenuTests : AppTest
{
	static string Label(string name) { return Get<UILabel>(name).text; }

	[Fact]
	public void LanguageRelabelsEverySpriteAndText()
	{
		Device.Start(720, 1280);
		Device.Run("tap R_LU_1");
		Device.Run("click Language");
		Assert.Equal("language_eng", Sprite("Language/Background"));
		Assert.Equal("lu_on_eng", Sprite("KyungRackBtn01/Background"));
		Assert.Equal("li_off_eng", Sprite("KyungRackBtn02/Background"));
		Assert.Equal("LU_1_on_eng", Sprite("Spot_LU_1/Background"));
		Assert.Equal("eff_LU_on_eng", Sprite("Eff_LU/Background"));
		Assert.Equal("LU_1_eng", Sprite("ContentsPopup"));
		// The quit popup is read through BtnControl's reference, because it is not open at this
		// point.
		Assert.Equal(Line("eng", 13), Get<BtnControl>("KyungRackBtn01").QuitPopup.transform.FindChild("Label").GetComponent<UILabel>().text);
		Device.Run("click KyungRackBtn05");
		Assert.Equal(Line("eng", 0), Label("PurchasePopup/notice"));
		Assert.Equal(Line("eng", 3), Label("PurchasePopup/infotext"));
		Device.Run("click Language");
		Assert.Equal("language_kor", Sprite("Language/Background"));
		Assert.Equal(Line("kor", 3), Label("PurchasePopup/infotext"));
		Device.Run("key Escape");
		Assert.Equal(Line("kor", 13), Label("QuitPopup/Label"));
	}

	[Fact]
	public void EscapeAsksToQuitNoStaysYesQuits()
	{
		Device.Start(720, 1280);
		Device.Run("key Escape");
		Assert.Equal(Line("kor", 13), Label("QuitPopup/Label"));
		Device.Run("click No_Button");
		Assert.Null(Find("QuitPopup"));
		// No only closes the popup, while Yes sets Engine.quitting.
		Assert.False(Engine.quitting);
		Device.Run("key Escape");
		Device.Run("click Yes_Button");
		Assert.True(Engine.quitting);
	}
}
