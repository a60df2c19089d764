/// <summary>The Dressup and ReadyScene scenes, the restart and the screenshot.</summary>
public class DressupTests
{
    /// <summary>
    /// Each call starts a fresh process that first goes through the menu to Dressup and waits 2 s,
    /// so no state carries over between tests.
    /// </summary>
    static Game Dressup(params string[] commands) => Game.Launch(Game.ToDressup.Concat(commands).ToArray());

    [Fact]
    public void Dressing_puts_the_chosen_sprites_on_the_doll_from_a_fresh_launch()
    {
        // Each show prints a line and Game.Show picks it by index, 0 for the first and the default
        // for the last. So the shows placed before and after a change give the state before and
        // after it.
        var game = Dressup("show Dress1", "ClothChangerScript.DressChange 2", "show Dress1", "show selectParticles(Clone)", "show AudioScript",
            "ClothChangerScript.HairChange 1", "ClothChangerScript.ShoesChange 1", "ClothChangerScript.NeckLaceChange 2",
            "ClothChangerScript.EairringChange 3", "ClothChangerScript.GlovesChange 1", "ClothChangerScript.HeadwaerChange 2",
            "show Hair1", "show Shoes1", "show Necklace1", "show EarringLeft1", "show gloves", "show headWears", "wait 1", "show selectParticles(Clone)");
        // The space after the sprite name keeps a name such as Cloth2 from also matching a longer
        // one that starts with it.
        Assert.Contains("sprite=Cloth0 ", game.Show("Dress1", 0));
        Assert.Contains("sprite=Cloth2 ", game.Show("Dress1"));
        // The selection particle is shown right after the dress change. After the final 1 s wait
        // no clone is left, and show prints "none" for it.
        Assert.Contains("active=True", game.Show("selectParticles(Clone)", 0));
        Assert.Contains("audio=Select_Effect", game.Show("AudioScript"));
        Assert.Contains("sprite=Hair1 ", game.Show("Hair1"));
        Assert.Contains("sprite=Sandle1 ", game.Show("Shoes1"));
        Assert.Contains("sprite=Necklace2 ", game.Show("Necklace1"));
        Assert.Contains("sprite=Earring3 ", game.Show("EarringLeft1"));
        Assert.Contains("sprite=Gloves1 ", game.Show("gloves"));
        Assert.Contains("sprite=Headwear2 ", game.Show("headWears"));
        Assert.Equal("selectParticles(Clone): none", game.Show("selectParticles(Clone)"));
    }

    [Fact]
    public void A_worn_accessory_chosen_again_comes_off()
    {
        // The same gloves are chosen twice, and show runs both in Dressup and after the move to
        // ReadyScene.
        var game = Dressup("ClothChangerScript.GlovesChange 1", "ClothChangerScript.GlovesChange 1", "show gloves",
            "UIMenuHandler.NextButtonClick ReadyScene", "show gloves");
        // After the second choice the Dressup gloves show the NonImage sprite.
        Assert.Contains("sprite=NonImage ", game.Show("gloves", 0));
        // In ReadyScene the gloves object has an empty sprite name, so nothing is worn there.
        Assert.Contains("sprite= ", game.Show("gloves"));
    }

    [Fact]
    public void Panel_buttons_move_the_scrollbars()
    {
        // The scrollbar is read right after the panel is chosen, after 0.5 s of easing, and again
        // after each Inv and Bottom button, each time with 0.5 s to settle.
        var game = Dressup("BottomToolSelection.ToolSelection 2", "show InventoryPanelScroll2", "wait 0.5", "show InventoryPanelSelection2",
            "show InventoryPanelScroll2", "BottomToolSelection.ScrollInvDown", "wait 0.5", "show InventoryPanelScroll2",
            "BottomToolSelection.ScrollInvUp", "wait 0.5", "show InventoryPanelScroll2", "BottomToolSelection.ScrollBottomUp", "wait 0.5",
            "show menuScrollBar", "BottomToolSelection.ScrollBottomDown", "wait 0.5", "show menuScrollBar");
        // The first read may be 0 or one easing step on from it, depending on whether a frame ran
        // before the show.
        Assert.Matches("value=0(.1)?$", game.Show("InventoryPanelScroll2", 0));
        Assert.Contains("active=True", game.Show("InventoryPanelSelection2"));
        // After easing, InventoryPanelScroll2 reads 1, ScrollInvDown brings it to 0 and
        // ScrollInvUp back to 1. On menuScrollBar, Up gives 1 and Down gives 0.
        Assert.EndsWith("value=1", game.Show("InventoryPanelScroll2", 1));
        Assert.EndsWith("value=0", game.Show("InventoryPanelScroll2", 2));
        Assert.EndsWith("value=1", game.Show("InventoryPanelScroll2", 3));
        Assert.EndsWith("value=1", game.Show("menuScrollBar", 0));
        Assert.EndsWith("value=0", game.Show("menuScrollBar", 1));
    }

    [Fact]
    public void A_quick_swipe_turns_one_dress_up_page()
    {
        // Three 100-pixel moves with no wait between them make a quick 300-pixel swipe to the
        // left, then 1 s lets the content settle.
        var game = Dressup("down 540 960 ScrollSnapRectScript", "move 440 960", "move 340 960", "move 240 960", "up", "wait 1", "show content");
        Assert.Contains("pos=(0,0)", game.Show("content"));
    }

    [Fact]
    public void The_final_doll_wears_the_choices_and_the_makeup_and_steps_its_background()
    {
        // Paints blush shade 2 and picks lens 2 in Makeup, then dresses in Dressup and checks that
        // ReadyScene's final doll shows all of these. BgChange runs once, then twice more.
        var game = Game.Launch(Game.ToMakeup.Concat(new[] { "LensMakeupChanger.ChangeLens 2", "ButtonToolSelection.ToolSelection 1" })
            .Concat(Game.Hold("Blush2", Game.At(0, 100))).Concat(new[] { "up", "UIMenuHandler.NextButtonClick Dressup",
            "ClothChangerScript.DressChange 3", "ClothChangerScript.HairChange 2", "ClothChangerScript.NeckLaceChange 1",
            "UIMenuHandler.NextButtonClick ReadyScene", "show dress", "show hair", "show necklace", "show rEyeLens", "show blush", "show lips",
            "show particles0(Clone)", "FinalDollScript.BgChange", "show Bg", "show particles0(Clone)", "show particles1(Clone)",
            "FinalDollScript.BgChange", "FinalDollScript.BgChange", "show Bg", "show particles0(Clone)" }).ToArray());
        Assert.Contains("sprite=Cloth3 ", game.Show("dress"));
        Assert.Contains("sprite=Hair2 ", game.Show("hair"));
        Assert.Contains("sprite=Necklace1 ", game.Show("necklace"));
        // The lens chosen in Makeup appears on the final doll at (0,200).
        Assert.Contains("active=True pos=(0,200) sprite=EyeLens2 ", game.Show("rEyeLens"));
        // The blush overlay keeps an untinted white colour. Its first painted pixel,
        // 153,128,76,255, is shade 2's colour, as in the Makeup shade test.
        Assert.Contains("sprite=FoundationOverlay color=255,255,255,255 painted=", game.Show("blush"));
        Assert.Contains("first=153,128,76,255", game.Show("blush"));
        // No lipstick was painted, so the lips overlay stays empty.
        Assert.Contains("sprite=LipOverlay color=255,255,255,255 painted=0", game.Show("lips"));
        // particles0 is active when ReadyScene opens. One BgChange gives Background1, removes
        // particles0 and shows particles1. Two more bring back Background0 and particles0.
        Assert.Contains("active=True", game.Show("particles0(Clone)", 0));
        Assert.Contains("sprite=Background1 ", game.Show("Bg", 0));
        Assert.Equal("particles0(Clone): none", game.Show("particles0(Clone)", 1));
        Assert.Contains("active=True", game.Show("particles1(Clone)"));
        Assert.Contains("sprite=Background0 ", game.Show("Bg"));
        Assert.Contains("active=True", game.Show("particles0(Clone)"));
    }

    [Fact]
    public void Restart_clears_every_overlay_and_main_menu_goes_home()
    {
        // Paints soap in Spa and lipstick in Makeup, then checks that Restart empties the lip
        // overlay and that MainMenu loads SplashScreen.
        var game = Game.Launch(Game.ToSpa.Concat(Game.Hold("Soap", Game.At(0, 240))).Concat(new[] { "up", "UIMenuHandler.NextButtonClick Makeup",
            "ButtonToolSelection.ToolSelection 4" }).Concat(Game.Hold("Lip1", Game.At(0, 100))).Concat(new[] { "up", "show LipsTickActualImage",
            "GameManager.Restart", "show LipsTickActualImage", "GameManager.MainMenu", "show" }).ToArray());
        // Before Restart the lip overlay has painted pixels, and after it none.
        Assert.DoesNotContain("painted=0", game.Show("LipsTickActualImage", 0));
        Assert.Contains("painted=0", game.Show("LipsTickActualImage"));
        Assert.Contains("scene SplashScreen:", game.Output);
    }

    [Fact]
    public void A_screenshot_is_captured_saved_and_shared()
    {
        // Goes straight from the menu to ReadyScene. The capture is read 0.2 s after the click,
        // the close panel again at 1.5 s, and then the image is shared and the panel closed.
        var game = Game.Launch("UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange ReadyScene", "UIMenuHandler.ScreenShotButtonClick",
            "wait 0.2", "show ScreenShotImage", "show ScreenShotPanel", "show TapClosePanel", "show canvas", "wait 1.5", "show TapClosePanel",
            "ScreenShotAndShare.TaptoShare", "ScreenShotAndShare.CloseSSPanel", "show ScreenShotPanel", "show canvas");
        string file = Path.Combine(game.DataPath, "DollScreenshot.png");
        // The captured image is 1080x1920, the size of the default screen.
        Assert.Contains("painted=0 size=1080x1920", game.Show("ScreenShotImage"));
        Assert.Contains("active=True", game.Show("ScreenShotPanel", 0));
        // Right after the capture the close panel's button is off, and 1.5 s later it is on.
        Assert.Contains("button=off", game.Show("TapClosePanel", 0));
        // The canvas switches to ScreenSpaceCamera while the capture panel is open and is back to
        // ScreenSpaceOverlay after CloseSSPanel.
        Assert.Contains("renderMode=ScreenSpaceCamera", game.Show("canvas", 0));
        Assert.Contains("button=on", game.Show("TapClosePanel"));
        // 137,80,78,71 are the first four bytes of the PNG file signature, so the saved file is a
        // PNG.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(file).Take(4));
        Assert.Contains($"action=android.intent.action.SEND; type=image/png; android.intent.extra.STREAM=file://{file}", game.Lines("startActivity")[0]);
        Assert.Contains("active=False", game.Show("ScreenShotPanel"));
        Assert.Contains("renderMode=ScreenSpaceOverlay", game.Show("canvas"));
    }

    [Fact]
    public void A_second_screenshot_click_while_capturing_is_ignored()
    {
        // Two clicks come back to back, then a third after 0.2 s.
        var game = Game.Launch("UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange ReadyScene", "UIMenuHandler.ScreenShotButtonClick",
            "UIMenuHandler.ScreenShotButtonClick", "wait 0.2", "UIMenuHandler.ScreenShotButtonClick");
        // Each click is echoed before what it does: the second one saved nothing, the third one did.
        string order = string.Concat(game.Output.Split('\n').Select(l => l.StartsWith("> UIMenuHandler.ScreenShot") ? "C" : l.StartsWith("Screenshot saved") ? "S" : ""));
        // Every other output line maps to an empty string, so only the order of click echoes and
        // saves is left.
        Assert.Equal("CSCCS", order);
    }
}
