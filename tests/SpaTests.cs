/// <summary>The Spa scene: its tools over the doll's face and body, and its steps.</summary>
public class SpaTests
{
    /// <summary>
    /// Each call launches a fresh process that goes through the menu to Spa and waits 2 s before
    /// the given commands.
    /// </summary>
    static Game Spa(params string[] commands) => Game.Launch(Game.ToSpa.Concat(commands).ToArray());

    /// <summary>
    /// Each row gives the button to hold, the tool object it moves, and the foam colour it paints:
    /// soap is white at alpha 204, cream is yellowish and opaque.
    /// </summary>
    [Theory]
    [InlineData("Soap", "actualSoapTool", "255,255,255,204")]
    [InlineData("Brush", "CramBrushTool", "255,230,153,255")]
    public void Soap_and_cream_paint_their_foam_under_the_pointer(string button, string tool, string foam)
    {
        // Holds the button and drags from centred (0,240) to (40,240), shows the overlay and
        // button during the hold, then releases.
        var game = Spa(Game.Hold(button, Game.At(0, 240), Game.At(40, 240)).Concat(new[] { "show DrawArea_1", "show " + button,
            "up", "show DrawArea_1", "show " + tool, "show " + button }).ToArray());
        // Radius 20 around overlay pixels (256,240) and (296,240).
        Assert.Contains($"bounds=236,220-316,260 first={foam}", game.Show("DrawArea_1", 0));
        // The button hides while its tool is held, and it shows again after the release.
        Assert.Contains("active=False", game.Show(button, 0));
        // The foam stays on the overlay after the release.
        Assert.Contains("bounds=236,220-316,260", game.Show("DrawArea_1"));
        // Released, the tool returns to its rest place: x -450 for the soap and -300 for the
        // cream, both at y -800.
        Assert.Contains("pos=(" + (button == "Soap" ? -450 : -300) + ",-800)", game.Show(tool));
        Assert.Contains("active=True", game.Show(button));
    }

    [Fact]
    public void A_tool_held_under_the_long_press_time_arms_nothing()
    {
        // The move onto the face comes 0.1 s after the press, before the 0.3 s that Game.Hold
        // waits. The later 0.3 s wait does not arm the soap either.
        var game = Spa("down 0 0 Soap", "wait 0.1", "move " + Game.At(0, 240), "wait 0.3", "show DrawArea_1", "show Soap", "up");
        Assert.Contains("painted=0", game.Show("DrawArea_1"));
        Assert.Contains("active=True", game.Show("Soap"));
    }

    [Fact]
    public void The_shower_runs_the_face_animation_while_it_touches_it()
    {
        // The shower touches the face at (0,240), moves off it to (0,-600), returns and is
        // released.
        var game = Spa(Game.Hold("Shower", Game.At(0, 240)).Concat(new[] { "show DrawArea_1", "move " + Game.At(0, -600),
            "show DrawArea_1", "move " + Game.At(0, 240), "up", "show DrawArea_1" }).ToArray());
        // On the face both the collider and the animator are on. Off the face the animator stops.
        // After the release the collider is off too.
        Assert.Contains("collider=on animator=on", game.Show("DrawArea_1", 0));
        Assert.Contains("collider=on animator=off", game.Show("DrawArea_1", 1));
        Assert.Contains("collider=off animator=off", game.Show("DrawArea_1", 2));
    }

    [Fact]
    public void Face_steam_reduces_the_pimple_it_passes()
    {
        // The steam is held at (-100,300). Only pimple0 is reduced, and pimple1 keeps its plain
        // sprite.
        var game = Spa(Game.Hold("FaceSteam", Game.At(-100, 300)).Concat(new[] { "show pimple0", "show pimple1", "up", "show SteamToolTip" }).ToArray());
        Assert.Contains("sprite=Pimple_Reduced", game.Show("pimple0"));
        Assert.Contains("sprite=Pimple ", game.Show("pimple1"));
        // The steam tooltip is hidden after the tool has been used.
        Assert.Contains("active=False", game.Show("SteamToolTip"));
    }

    [Fact]
    public void The_pimple_remover_animates_the_pimple_while_on_it()
    {
        // Over pimple1 at (100,300) its animator runs, and it stops once the remover moves down to
        // (0,-600).
        var game = Spa(Game.Hold("PimpleEraser", Game.At(100, 300)).Concat(new[] { "show pimple1", "move " + Game.At(100, -600), "show pimple1" }).ToArray());
        Assert.Contains("collider=on animator=on", game.Show("pimple1", 0));
        Assert.Contains("animator=off", game.Show("pimple1", 1));
    }

    [Fact]
    public void The_eyebrow_remover_drops_the_hairs_it_touches()
    {
        // At (-140,400) the remover touches the left hairs only. The brows are read at once and
        // after 0.5 s.
        var game = Spa(Game.Hold("EyeBrowEraser", Game.At(-140, 400)).Concat(new[] { "show hairL0", "show hairR0", "show Eyebrows",
            "show EyebrowsBare", "wait 0.5", "show Eyebrows", "show EyebrowsBare" }).ToArray());
        Assert.Contains("gravity=True", game.Show("hairL0"));
        Assert.Contains("gravity=False", game.Show("hairR0"));
        // At first the eyebrows are fully transparent and the bare brows show. After 0.5 s the
        // eyebrows are opaque again and the bare brows hidden.
        Assert.Contains("color=255,255,255,0", game.Show("Eyebrows", 0));
        Assert.Contains("active=True", game.Show("EyebrowsBare", 0));
        Assert.Contains("color=255,255,255,255", game.Show("Eyebrows"));
        Assert.Contains("active=False", game.Show("EyebrowsBare"));
    }

    [Fact]
    public void Talcum_powder_lightens_the_body_a_step_a_frame()
    {
        // The powder is held on the body at (0,-400). The body is read during the hold, after 2 s,
        // and after the release.
        var game = Spa(Game.Hold("CottonPowder", Game.At(0, -400)).Concat(new[] { "show body", "wait 2", "show body", "up", "show body" }).ToArray());
        // The body starts tinted 226 grey and reaches full white within 2 s.
        Assert.Contains("color=226,226,226,255 collider=on", game.Show("body", 0));
        Assert.Contains("color=255,255,255,255 collider=on", game.Show("body", 1));
        // After the release the body's collider is off.
        Assert.Contains("collider=off", game.Show("body"));
    }

    [Fact]
    public void Steps_move_one_page_clamp_at_the_ends_and_clear_the_face_on_the_first_three()
    {
        // A soap stroke on the face and its release, used twice to give each step something to
        // clear.
        string[] paint = Game.Hold("Soap", Game.At(0, 240)).Append("up").ToArray();
        // Next runs once and Previous twice, then Next four times, each followed by a second to
        // settle. Then comes another soap stroke and Next on the last page, and the scene is left
        // and entered again.
        var game = Spa(paint.Concat(new[] { "ScrollSnapRectScript.SpaNextButton", "wait 1", "show content", "show DrawArea_1",
            "ScrollSnapRectScript.SpaPreviousButton", "wait 1", "ScrollSnapRectScript.SpaPreviousButton", "wait 1", "show content" })
            .Concat(Enumerable.Repeat("ScrollSnapRectScript.SpaNextButton\nwait 1", 4)).Append("show content").Concat(paint)
            .Concat(new[] { "ScrollSnapRectScript.SpaNextButton", "wait 1", "show content", "show DrawArea_1", "show Buttons0",
                "UIMenuHandler.NextButtonClick Makeup", "wait 2", "UIMenuHandler.PrivousButtonClick Spa", "wait 2",
                "ScrollSnapRectScript.SpaNextButton", "wait 1", "show content" }).ToArray());
        // The first page sits at 1620, so one Next gives 1620 - 1080 = 540, and the painting is
        // cleared.
        Assert.Contains("pos=(540,0)", game.Show("content", 0));
        Assert.Contains("painted=0", game.Show("DrawArea_1", 0));
        // A second Previous stays on the first page at 1620.
        Assert.Contains("pos=(1620,0)", game.Show("content", 1));
        // Four Next steps from 1620 stop at -1620 (1620, 540, -540, -1620), and the extra step
        // clamps there.
        Assert.Contains("pos=(-1620,0)", game.Show("content", 2));
        // On the last page Next leaves the content at -1620.
        Assert.Contains("pos=(-1620,0)", game.Show("content", 3));
        // A return visit starts afresh on page 0, and Next moves one page from there.
        Assert.Contains("pos=(540,0)", game.Show("content"));
        // The painting survives the Next on the last page.
        Assert.DoesNotContain("painted=0", game.Show("DrawArea_1"));
        Assert.Contains("active=True", game.Show("Buttons0"));
    }

    [Fact]
    public void Drags_do_not_move_spa_pages()
    {
        // A 400-pixel swipe in two quick moves leaves the spa content on its first page at 1620.
        var game = Spa("down 540 960 ScrollSnapRectScript", "move 340 960", "move 140 960", "up", "wait 1", "show content");
        Assert.Contains("pos=(1620,0)", game.Show("content"));
    }

    [Fact]
    public void Reset_clears_the_spa_painting()
    {
        // The painting is released before the reset, which also closes the menu panel.
        var game = Spa(Game.Hold("Soap", Game.At(0, 240)).Concat(new[] { "up", "UIMenuHandler.ResetButtonDone", "show DrawArea_1", "show MenuOpenButton" }).ToArray());
        Assert.Contains("painted=0", game.Show("DrawArea_1"));
        // The menu button shows its closed state after the reset.
        Assert.Contains("state=Menu Panel Close", game.Show("MenuOpenButton"));
    }
}
