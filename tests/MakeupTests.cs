/// <summary>The Makeup scene: lens, the four painted overlays, the tool panels and page swipes,
/// and the banner and screen fit it shares with the other paged scenes.</summary>
public class MakeupTests
{
    /// <summary>
    /// Each call launches a fresh process that goes through the menu to Makeup and waits 2 s before
    /// the given commands.
    /// </summary>
    static Game Makeup(params string[] commands) => Game.Launch(Game.ToMakeup.Concat(commands).ToArray());
    /// <summary>
    /// At(0,100) gives the screen point "540 1060", the face point every makeup stroke starts from.
    /// </summary>
    static readonly string Face = Game.At(0, 100);
    /// <summary>
    /// A press on the face, a one-pixel move to the right and a release: the smallest stroke that
    /// sends a drag to the armed brush or remover.
    /// </summary>
    static readonly string[] Stroke = { "down " + Face, "move " + Game.At(1, 100), "up" };

    [Fact]
    public void A_lens_shows_with_a_short_particle_and_the_lens_panel_opens()
    {
        // Shows the lens and its particle at once and again after 1 s, then opens the lens panel.
        var game = Makeup("LensMakeupChanger.ChangeLens 2", "show RightLens", "show selectParticles(Clone)", "wait 1",
            "show selectParticles(Clone)", "LensMakeupChanger.LensPanelActivate", "show LensPanelGO", "show LensScrollbar");
        // Lens 2 puts the EyeLens2 sprite on the right lens at (60,300).
        Assert.Contains("active=True pos=(60,300) sprite=EyeLens2", game.Show("RightLens"));
        Assert.Contains("active=True", game.Show("selectParticles(Clone)", 0));
        Assert.Equal("selectParticles(Clone): none", game.Show("selectParticles(Clone)"));
        Assert.Contains("active=True", game.Show("LensPanelGO"));
        // The lens panel opens with its scrollbar at 0.
        Assert.Contains("value=0", game.Show("LensScrollbar"));
    }

    /// <summary>
    /// Each row gives the tool number, the prefix of its shade buttons, the overlay it paints, the
    /// method that picks a shade by number, and the commands that arm its brush and its remover.
    /// </summary>
    [Theory]
    [InlineData(1, "Blush", "foundationImage", "BlushMakeupChanger.ChicksChange", "BlushMakeupChanger.ActiveFoundationBrush ChicksBrush", "BlushMakeupChanger.ActiveFoundationBrush Remover")]
    [InlineData(2, "Lashes", "EyeLashesImage", "EyeLeashesMakeupChanger.EyeLashesChange", "EyeLeashesMakeupChanger.ActiveEyeLashesBrush EyeLinerBrush", "EyeLeashesMakeupChanger.ActiveEyeLashesBrush Remover")]
    [InlineData(3, "Shadow", "eyeBackImage", "EyeShadowMakeupChanger.EyeShadowMakeupChangerr", "EyeShadowMakeupChanger.ActiveEyeBackBrush ShadowBrush", "EyeShadowMakeupChanger.ActiveEyeBackBrush Remover")]
    [InlineData(4, "Lip", "LipsTickActualImage", "LipStickMakeupChanger.LipStickGameObjectChanger", "LipStickMakeupChanger.ActivateLipstickBrush LipStick", "LipStickMakeupChanger.ActivateLipstickBrush Remover")]
    public void A_shade_paints_its_pixels_and_the_remover_erases_them(int tool, string buttons, string overlay, string change, string brush, string remover)
    {
        // Paints with shade 2 by holding its button onto the face, then picks shade 0 and paints a
        // stroke with the brush. A remover stroke follows, then another brush stroke, and the
        // overlay is shown after each step.
        var game = Makeup(new[] { "ButtonToolSelection.ToolSelection " + tool }.Concat(Game.Hold(buttons + "2", Face)).Concat(new[] {
            "show " + overlay, "show " + buttons + "2", "up", "show " + buttons + "2", change + " 0", brush }).Concat(Stroke)
            .Concat(new[] { "show " + overlay, remover }).Concat(Stroke).Append(brush).Concat(Stroke).Append("show " + overlay).ToArray());
        // Radius 10 around overlay pixel (128,100), in shade 2's colour.
        Assert.Contains("bounds=118,90-138,110 first=153,128,76,255", game.Show(overlay, 0));
        // While the shade button is held it is hidden, and after the release it is shown again.
        Assert.Contains("active=False", game.Show(buttons + "2", 0));
        Assert.Contains("active=True", game.Show(buttons + "2", 1));
        // Shade 0 gives 51 in the red channel where shade 2 gave 153, with green, blue and alpha
        // the same.
        Assert.Contains("first=51,128,76,255", game.Show(overlay, 1));
        // After a release no shade is chosen, so the brush arms nothing and paints nothing.
        Assert.Contains("painted=0", game.Show(overlay));
    }

    /// <summary>
    /// otherTool is never the overlay's own tool: rows 1 and 2 swap tools 1 and 2, and rows 3 and 4
    /// swap tools 3 and 4.
    /// </summary>
    [Theory]
    [InlineData(2, "Blush", "foundationImage", "BlushMakeupChanger.ActiveFoundationBrush Remover")]
    [InlineData(1, "Lashes", "EyeLashesImage", "EyeLeashesMakeupChanger.ActiveEyeLashesBrush Remover")]
    [InlineData(4, "Shadow", "eyeBackImage", "EyeShadowMakeupChanger.ActiveEyeBackBrush Remover")]
    [InlineData(3, "Lip", "LipsTickActualImage", "LipStickMakeupChanger.ActivateLipstickBrush Remover")]
    public void A_remover_arms_only_on_its_own_tool(int otherTool, string buttons, string overlay, string remover)
    {
        // Paints shade 1 of this overlay while another tool is selected, then arms this overlay's
        // remover and strokes over the paint.
        var game = Makeup(new[] { "ButtonToolSelection.ToolSelection " + otherTool }.Concat(Game.Hold(buttons + "1", Face))
            .Concat(new[] { "up", "show " + overlay, remover }).Concat(Stroke).Append("show " + overlay).ToArray());
        // The held shade button paints even though another tool is selected.
        Assert.DoesNotContain("painted=0", game.Show(overlay, 0));
        // The overlay line is unchanged after the stroke, so the remover erased nothing.
        Assert.Equal(game.Show(overlay, 0), game.Show(overlay));
    }

    [Fact]
    public void Choosing_a_tool_shows_its_panel_only_and_eases_its_scrollbar_down()
    {
        // Shows tool 3's scrollbar right after the choice and after 0.5 s, together with panels 0
        // and 3.
        var game = Makeup("ButtonToolSelection.ToolSelection 3", "show InventoryPanelScroll3", "wait 0.5",
            "show InventoryPanelSelection0", "show InventoryPanelSelection3", "show InventoryPanelScroll3");
        // The scrollbar starts at 1 or one easing step below it, and it reaches 0 within 0.5 s.
        Assert.Matches("value=(1|0.9)$", game.Show("InventoryPanelScroll3", 0));
        Assert.Contains("active=False", game.Show("InventoryPanelSelection0"));
        Assert.Contains("active=True", game.Show("InventoryPanelSelection3"));
        Assert.EndsWith("value=0", game.Show("InventoryPanelScroll3"));
    }

    [Fact]
    public void A_quick_swipe_turns_one_page_resets_the_tools_and_hides_the_lens_panel()
    {
        // Opens the lens panel and moves the brush with a held Blush1, then swipes quickly 300
        // pixels left and shows what the page turn reset.
        var game = Makeup(new[] { "LensMakeupChanger.LensPanelActivate", "show content" }.Concat(Game.Hold("Blush1", Face)).Concat(new[] {
            "up", "show brush", "down 540 960 ScrollSnapRectScript", "move 440 960", "move 340 960", "move 240 960", "up", "wait 1",
            "show content", "show LensPanelGO", "show foundationEraser", "show brush", "show PivotIndicator0", "show PivotIndicator1" }).ToArray());
        // The content starts at (2700,0). One page is 1080 pixels, so one page left gives 2700 -
        // 1080 = 1620.
        Assert.Contains("pos=(2700,0)", game.Show("content", 0));
        Assert.Contains("pos=(1620,0)", game.Show("content"));
        Assert.Contains("active=False", game.Show("LensPanelGO"));
        Assert.Contains("active=True", game.Show("foundationEraser"));
        // After the release the brush rests at (-400,-650). The page turn moves it to (-400,-700).
        Assert.Contains("pos=(-400,-650)", game.Show("brush", 0));
        Assert.Contains("pos=(-400,-700)", game.Show("brush"));
        // Indicator 0 is drawn 255,255,255 and indicator 1 is drawn 111,111,111, both at alpha
        // 180.
        Assert.Contains("color=255,255,255,180", game.Show("PivotIndicator0"));
        Assert.Contains("color=111,111,111,180", game.Show("PivotIndicator1"));
    }

    [Theory]
    [InlineData(200, 2700)]
    [InlineData(700, 1620)]
    public void A_slow_drag_snaps_to_the_nearest_page(int distance, int page)
    {
        // The pointer moves 40 pixels, rests 0.5 s so the drag is slow, then moves by distance
        // more: 240 pixels in all for the first row and 740 for the second.
        var game = Makeup("down 540 960 ScrollSnapRectScript", "move 500 960", "wait 0.5", $"move {500 - distance} 960", "up", "wait 1", "show content");
        // With 1080-pixel pages, 240 is under half a page, so the content stays at 2700. 740 is
        // over half (540), so it snaps to 2700 - 1080 = 1620.
        Assert.Contains($"pos=({page},0)", game.Show("content"));
    }

    [Fact]
    public void Reset_clears_the_makeup_and_the_lens()
    {
        // For tools 1 to 4 in turn, picks the tool and holds that tool's shade 0 button onto the
        // face, which paints all four overlays.
        var painting = new[] { 1, 2, 3, 4 }.SelectMany(t => new[] { "ButtonToolSelection.ToolSelection " + t }
            .Concat(Game.Hold(new[] { "Blush", "Lashes", "Shadow", "Lip" }[t - 1] + "0", Face)).Append("up"));
        // A lens is also chosen before ResetButtonDone, so the reset has to clear it along with
        // the four overlays.
        var game = Makeup(painting.Concat(new[] { "LensMakeupChanger.ChangeLens 1", "UIMenuHandler.ResetButtonDone", "show foundationImage",
            "show EyeLashesImage", "show eyeBackImage", "show LipsTickActualImage", "show RightLens" }).ToArray());
        foreach (var overlay in new[] { "foundationImage", "EyeLashesImage", "eyeBackImage", "LipsTickActualImage" })
            Assert.Contains("painted=0", game.Show(overlay));
        Assert.Contains("active=False", game.Show("RightLens"));
    }

    [Fact]
    public void Ads_lift_the_bottom_panels_and_show_at_most_once_per_interval()
    {
        // At the default screen size the banner lifts the bottom panels to y 210. OpenSettingPanel
        // is called once, then twice back to back after 20 s.
        var game = Makeup("show bottomPanels0", "CommonOneScript.OpenSettingPanel", "wait 20", "CommonOneScript.OpenSettingPanel",
            "CommonOneScript.OpenSettingPanel", "EvtetixAdsScript.AdsRequestRewarded", "EvtetixAdsScript.HideBannerAd", "EvtetixAdsScript.RemoveAds");
        Assert.Contains("pos=(0,210)", game.Show("bottomPanels0"));
        // Three settings openings give two interstitials: the two calls after the wait come with
        // no pause between them, so only one of them can show.
        Assert.Equal(2, game.Lines("Interstitial shown ADMOB_ANDROID_INTERSTITIAL_ID").Length);
        Assert.Single(game.Lines("Rewarded ad shown"));
        Assert.Single(game.Lines("Banner hidden ADMOB_ANDROID_BANNER_ID"));
        Assert.Single(game.Lines("Banner destroyed ADMOB_ANDROID_BANNER_ID"));
    }

    /// <summary>
    /// Each row passes three screen values to the process. The first two rows differ only in
    /// height, 600 against 1280, and the lift differs too, 94 against 150.
    /// </summary>
    [Theory]
    [InlineData("720 600 320", 94)]
    [InlineData("720 1280 320", 150)]
    [InlineData("1080 2400 480", 300)]
    public void The_banner_height_follows_the_screen(string screen, int y)
    {
        var game = new Game().RunWith(screen, Game.ToMakeup.Append("show bottomPanels0").ToArray());
        Assert.Contains($"pos=(0,{y})", game.Show("bottomPanels0"));
    }

    [Fact]
    public void Items_are_scaled_and_placed_for_the_screen_width()
    {
        // On a 720 by 1280 screen the items are read back for scale and position.
        var game = new Game().RunWith("720 1280 320", Game.ToMakeup.Concat(new[] { "show gameArray0", "show gameArray1", "show gameArray2" }).ToArray());
        // 0.667 matches 720 / 1080, the screen width over the width of the scenes' centred
        // coordinates.
        Assert.Contains("pos=(0,637.33) scale=0.667", game.Show("gameArray0"));
        Assert.EndsWith("pos=(200,-266.67)", game.Show("gameArray1"));
        Assert.Contains("pos=(-200,300) scale=0.667", game.Show("gameArray2"));
    }
}
