/// <summary>SplashScreen, SceneSelection and what every scene's menu and settings do.</summary>
public class StartTests
{
    [Fact]
    public void Launch_plays_the_first_track_shows_the_settings_and_the_ads()
    {
        // The shows run before "wait 1", so the interstitial is expected only once that simulated
        // second has passed, while the banner appears at launch.
        var game = Game.Launch("show backgroundSound", "show SoundText", "show MusicText", "wait 1");
        Assert.Contains("audio=Background_1", game.Show("backgroundSound"));
        Assert.Contains("text=\"Sound On\"", game.Show("SoundText"));
        Assert.Contains("text=\"Music On\"", game.Show("MusicText"));
        // StartsWith requires the banner line to come before every other output line, including
        // the echo of the first command.
        Assert.StartsWith("Banner shown ADMOB_ANDROID_BANNER_ID at Bottom", game.Output);
        // Output marks each command with "> ", so this index separates what was printed before the
        // wait from what was printed after it.
        int wait = game.Output.IndexOf("> wait 1");
        Assert.True(game.Output.IndexOf("Interstitial shown ADMOB_ANDROID_INTERSTITIAL_ID") > wait);
    }

    [Fact]
    public void Play_opens_scene_selection_with_its_track()
    {
        // Show with no name prints the current scene as "scene Name:", which is what the Contains
        // check looks for.
        var game = Game.Launch("UIMenuHandler.PlayBtn", "show", "show backgroundSound");
        Assert.Contains("scene SceneSelection:", game.Output);
        Assert.Contains("audio=Background_6", game.Show("backgroundSound"));
    }

    /// <summary>
    /// Each scene maps to its own track: Background_1 is the splash track and Background_6 is the
    /// selection track, so these four cover the rest.
    /// </summary>
    [Theory]
    [InlineData("Spa", "Background_2")]
    [InlineData("Makeup", "Background_3")]
    [InlineData("Dressup", "Background_4")]
    [InlineData("ReadyScene", "Background_5")]
    public void Choosing_a_scene_loads_it_with_its_track(string scene, string track)
    {
        var game = Game.Launch("UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange " + scene, "show", "show backgroundSound");
        Assert.Contains($"scene {scene}:", game.Output);
        Assert.Contains("audio=" + track, game.Show("backgroundSound"));
    }

    [Fact]
    public void Escape_in_scene_selection_goes_home()
    {
        // "wait 0.1" gives the scene change time to finish before "show" reports the current
        // scene.
        var game = Game.Launch("UIMenuHandler.PlayBtn", "key Escape", "wait 0.1", "show");
        Assert.Contains("scene SplashScreen:", game.Output);
    }

    [Fact]
    public void Menu_plays_its_states_and_moves_between_scenes()
    {
        var game = Game.Launch("UIMenuHandler.PlayBtn", "UIMenuHandler.MenuOpenClick", "show MenuOpenButton",
            "UIMenuHandler.MenuCloseClick", "show MenuOpenButton",
            "UIMenuHandler.NextButtonClick Makeup", "show", "UIMenuHandler.PrivousButtonClick Spa", "show");
        // The index picks which of the two "show MenuOpenButton" results to read: 0 is after
        // opening the menu and 1 is after closing it, and both keep the 1.2 animator speed.
        Assert.Contains("active=True pos=(0,0) animator=on state=Menu Panel speed=1.2", game.Show("MenuOpenButton", 0));
        Assert.Contains("state=Menu Panel Close speed=1.2", game.Show("MenuOpenButton", 1));
        Assert.Contains("scene Makeup:", game.Output);
        Assert.Contains("scene Spa:", game.Output);
    }

    [Fact]
    public void A_click_while_a_scene_change_is_under_way_is_ignored()
    {
        // The click lock is set before both navigation clicks, so the final show should still
        // report SceneSelection rather than Makeup or Spa.
        var game = Game.Launch("UIMenuHandler.PlayBtn", "CommonOneScript.SetButtonClickEnable",
            "UIMenuHandler.NextButtonClick Makeup", "UIMenuHandler.PrivousButtonClick Spa", "show");
        Assert.Contains("scene SceneSelection:", game.Output);
    }

    [Fact]
    public void Home_clears_the_choices_and_goes_home()
    {
        // The trailing space in "sprite=Cloth0 " stops the check from also matching a longer
        // sprite name, and "sprite= " means Shoes1 has no sprite after Home resets the choices.
        var game = Game.Launch(Game.ToDressup.Concat(new[] { "ClothChangerScript.DressChange 2", "ClothChangerScript.ShoesChange 1",
            "UIMenuHandler.HomeButtonClick SplashScreen", "show", "UIMenuHandler.PlayBtn", "SelectionHandler.SceneChange Dressup",
            "show Dress1", "show Shoes1" }).ToArray());
        Assert.Contains("scene SplashScreen:", game.Output);
        Assert.Contains("sprite=Cloth0 ", game.Show("Dress1"));
        Assert.Contains("sprite= ", game.Show("Shoes1"));
    }

    [Fact]
    public void Share_text_and_gallery_print_their_intents()
    {
        var game = Game.Launch("UIMenuHandler.shareText", "UIMenuHandler.OpenAndroidGallery");
        // Intents are returned in the order their commands ran: index 0 is the share intent and
        // index 1 is the gallery intent.
        var intents = game.Lines("startActivity");
        Assert.Contains("action=android.intent.action.SEND; type=text/plain; android.intent.extra.SUBJECT=Doll MakeUp", intents[0]);
        Assert.Contains("action=android.intent.action.GET_CONTENT; android.intent.extra.STREAM=/storage/emulated/0/DCIM/Studio; type=image/jpeg", intents[1]);
    }

    [Fact]
    public void More_games_opens_the_store_home_page_on_yes_only()
    {
        // The same dialog comes from both buttons, so it must appear twice, but only answer 0
        // (Ok,Proceed) leads to exactly one OpenURL line.
        var game = Game.Launch("UIMenuHandler.MoreGamesButtonClick", "answer 0", "K9NativeSystem.MoreGamesButton", "answer 1");
        Assert.Equal(2, game.Lines("Dialog More Games | Do you want more amazing games like this? | [0] Ok,Proceed | [1] No").Length);
        Assert.Equal(new[] { "OpenURL  " }, game.Lines("OpenURL"));
    }

    [Fact]
    public void Rate_now_opens_the_store_page_and_saves_the_version()
    {
        var game = Game.Launch("UIMenuHandler.RateUsButtonClick", "answer 0");
        Assert.Contains("Dialog Rate  | Rate Game 5 star and write your review, that would help us a lot. | [0] Rate Now! | [1] Later", game.Output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.sample.dollspa", game.Output);
        // Prefs lists each saved key and its value separated by a tab.
        Assert.Contains("KRateUsVersion\t1.0", game.Prefs);
    }

    [Theory]
    [InlineData("UIMenuHandler.RateUsButtonClick")]
    [InlineData("K9NativeSystem.RateUsButton")]
    public void Rating_offline_shows_the_internet_warning_instead(string button)
    {
        // The network is turned off before the button is pressed, so the warning replaces the rate
        // dialog and "answer 0" only dismisses it.
        var game = Game.Launch("net off", button, "answer 0");
        Assert.Equal(new[] { "Dialog Warning! | Please check your internet connection. | [0] OK" }, game.Lines("Dialog"));
        Assert.Empty(game.Lines("OpenURL"));
    }

    [Fact]
    public void Compulsory_rating_asks_until_this_version_is_rated()
    {
        // The results come in command order: false gives False and true gives True before any
        // rating, the first NotPlayingUntilRateUs gives False and shows the rate dialog, answer 0
        // rates, and after that the next NotPlayingUntilRateUs gives True and IsRateUsAgain true
        // gives False.
        var game = Game.Launch("K9NativeSystem.IsRateUsAgain false", "K9NativeSystem.IsRateUsAgain true", "K9NativeSystem.NotPlayingUntilRateUs",
            "answer 0", "K9NativeSystem.NotPlayingUntilRateUs", "K9NativeSystem.IsRateUsAgain true");
        // Installed today: only the store asks at once.
        Assert.Equal(new[] { "=> False", "=> True", "=> False", "=> True", "=> False" }, game.Lines("=>"));
        // The compulsory dialog offers only "Rate Now!", without the Later option.
        Assert.Equal(new[] { "Dialog Rate  | Rate Game 5 star and write your review, that would help us a lot. | [0] Rate Now!" }, game.Lines("Dialog"));
    }

    [Fact]
    public void A_rated_version_is_not_asked_again_after_a_restart()
    {
        var game = Game.Launch("K9NativeSystem.NotPlayingUntilRateUs", "answer 0");
        // Run starts a fresh output but keeps the saved prefs, so Lines sees only this run's two
        // results.
        game.Run("K9NativeSystem.NotPlayingUntilRateUs", "K9NativeSystem.IsRateUsAgain false");
        Assert.Equal(new[] { "=> True", "=> False" }, game.Lines("=>"));
        Assert.Empty(game.Lines("Dialog"));
    }

    [Fact]
    public void Settings_mute_sound_and_music_and_keep_it_after_a_restart()
    {
        var game = Game.Launch("CommonOneScript.OpenSettingPanel", "CommonOneScript.MuteSound", "CommonOneScript.MuteMusic",
            "show settinPanel", "show SoundText", "show soundImage", "show musicImage", "show backgroundSound", "show AudioScript");
        Assert.Contains("active=True", game.Show("settinPanel"));
        Assert.Contains("text=\"Sound Off\"", game.Show("SoundText"));
        Assert.Contains("active=False", game.Show("soundImage"));
        Assert.Contains("active=False", game.Show("musicImage"));
        Assert.Contains("audio=Background_1(muted)", game.Show("backgroundSound"));
        // Splitting on "(muted)" gives one more piece than the number of matches, so three muted
        // sources produce four pieces.
        Assert.Equal(3, game.Show("AudioScript").Split("(muted)").Length - 1);

        game.Run("show SoundText", "show MusicText", "show backgroundSound", "show AudioScript",
            "CommonOneScript.MuteSound", "show SoundText", "show backgroundSound");
        // Index 0 reads this run's first SoundText, taken before MuteSound is toggled again,
        // whereas Show with no index returns the latest one.
        Assert.Contains("text=\"Sound Off\"", game.Show("SoundText", 0));
        Assert.Contains("text=\"Music Off\"", game.Show("MusicText"));
        Assert.Contains("audio=Background_1(muted)", game.Show("backgroundSound", 0));
        Assert.Equal(3, game.Show("AudioScript").Split("(muted)").Length - 1);
        Assert.Contains("text=\"Sound On\"", game.Show("SoundText"));
        Assert.DoesNotContain("muted", game.Show("backgroundSound"));
    }

    [Fact]
    public void Hard_update_done_saves_the_android_version()
    {
        // The hard-update version is expected in prefs under its own key, separate from the
        // rate-us key.
        var game = Game.Launch("CommonOneScript.VersionHardPopUpDone");
        Assert.Contains("KHardPopUpVersion\t1.0", game.Prefs);
    }
}
