using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExplorerTests
{
    private readonly Material mat = new Material();
    private readonly Explorer explorer;

    public ExplorerTests()
    {
        // A 200 by 100 screen has aspect 2, so the starting width 5 gives the height 2.5 that the
        // tests expect.
        Screen.width = 200;
        Screen.height = 100;
        Input.keysDown.Clear();
        explorer = new Explorer { mat = mat, textBox = new TMP_InputField(), dropdown1 = new TMP_Dropdown(), sliderone = new Slider(), slidertwo = new Slider(), sliderthree = new Slider(), checkBox1 = new Toggle(), patternDropDown = new Dropdown() };
        explorer.SendMessage("Start");
    }

    /// <summary>
    /// Holds the key for the given number of ticks, then releases it so the next call starts with
    /// no keys, and returns _Area as the last tick left it.
    /// </summary>
    private Vector4 Tick(KeyCode? key = null, int ticks = 1)
    {
        if (key != null) Input.keysDown.Add(key.Value);
        for (int i = 0; i < ticks; i++) explorer.SendMessage("FixedUpdate");
        Input.keysDown.Clear();
        return mat.GetVector("_Area");
    }

    /// <summary>
    /// Calls the handler itself because setting isOn on the stub Toggle raises no event.
    /// </summary>
    private void Smoothing(bool on)
    {
        explorer.checkBox1.isOn = on;
        explorer.ClickOnCheckBox1();
    }

    [Fact]
    public void StartShowsTheMandelbrotSetAtScaleFiveAndSmoothingClosesThreePercentATick()
    {
        // 0.15 = 0.03 × 5: the first smoothed tick is expected to cover 3% of the way from width 0
        // to width 5.
        Assert.Equal(0.15f, Tick().z, 5);
        Smoothing(false);
        Assert.Equal(new Vector4(0, 0, 5, 2.5f), Tick());
        Assert.Equal(1, mat.GetInt("_IsMandel"));
        Assert.Equal(1, mat.GetInt("_PatternId"));
        Assert.Equal(1, mat.GetFloat("_Repeat"));
    }

    [Fact]
    public void KeysZoomTurnAndPanAlongTheTurnedScreen()
    {
        Smoothing(false);
        Tick(KeyCode.KeypadPlus);
        // Expects KeypadPlus to scale the width by 0.99 and KeypadMinus by 1.01: 5 × 0.99 × 1.01 =
        // 4.9995, and the pan step is 1% of that.
        float step = 0.01f * Tick(KeyCode.KeypadMinus).z;
        Assert.Equal(0.049995f, step, 6);
        // E turns by 0.03 per tick and Q by -0.03, so two E ticks and one Q tick leave 0.03.
        Tick(KeyCode.E, 2);
        Tick(KeyCode.Q);
        Assert.Equal(0.03f, mat.GetFloat("_Angle"), 5);
        // D moves by step·(cos a, sin a) and W by step·(-sin a, cos a), which sum to the asserted
        // x and y.
        Tick(KeyCode.D);
        Vector4 area = Tick(KeyCode.W);
        Assert.Equal(step * (Mathf.Cos(0.03f) - Mathf.Sin(0.03f)), area.x, 5);
        Assert.Equal(step * (Mathf.Sin(0.03f) + Mathf.Cos(0.03f)), area.y, 5);
        // A and S are expected to undo D and W exactly, returning to the origin.
        Tick(KeyCode.A);
        area = Tick(KeyCode.S);
        Assert.Equal(0, area.x, 5);
        Assert.Equal(0, area.y, 5);
    }

    [Fact]
    public void ZoomButtonsHalveAndDoubleTheWidth()
    {
        Smoothing(false);
        explorer.ZoomIn();
        explorer.ZoomIn();
        explorer.ZoomOut();
        // 5 / 2 / 2 × 2 = 2.5.
        Assert.Equal(2.5f, Tick().z);
    }

    [Fact]
    public void HomeResetsTheViewAndTurnsBackWithoutWholeTurns()
    {
        Smoothing(false);
        // 300 E ticks at 0.03 each turn the view to angle 9.
        Tick(KeyCode.E, 300);
        Tick(KeyCode.D);
        explorer.ZoomIn();
        explorer.pushHome();
        Smoothing(true);
        Tick();
        // Home is expected to drop the whole turn first, giving 9 - 2π ≈ 2.717, and one smoothed
        // tick then leaves 97% of it.
        Assert.Equal((9 - 2 * Mathf.PI) * 0.97f, mat.GetFloat("_Angle"), 3);
        Smoothing(false);
        Assert.Equal(new Vector4(0, 0, 5, 2.5f), Tick());
        Assert.Equal(0, mat.GetFloat("_Angle"));
    }

    [Fact]
    public void SlidersSetColorRepeatAndJuliaAngle()
    {
        explorer.sliderone.value = 0.5f;
        explorer.checkedSilderValue();
        explorer.slidertwo.value = 3;
        explorer.forSlidertwo();
        explorer.sliderthree.value = 1.2f;
        explorer.ChangedJuliaAngel();
        Tick();
        Assert.Equal(0.5f, mat.GetFloat("_Color"));
        Assert.Equal(3, mat.GetFloat("_Repeat"));
        Assert.Equal(1.2f, mat.GetFloat("_JuliaAngle"));
    }

    [Theory]
    [InlineData("Julia Set", 0)]
    [InlineData("Mandelbrot Set", 1)]
    public void FractalDropdownChoosesMandelbrotOnlyForItsCaption(string caption, int isMandel)
    {
        explorer.dropdown1.captionText.text = caption;
        explorer.dropdownChanged();
        Tick();
        Assert.Equal(isMandel, mat.GetInt("_IsMandel"));
    }

    [Theory]
    [InlineData("Dark", 1)]
    [InlineData("Light", 2)]
    [InlineData("Colorfull", 3)]
    [InlineData("Texture", 4)]
    [InlineData("Stripes", 1)]
    public void PatternDropdownGivesThePatternId(string caption, int patternId)
    {
        // "Stripes" is expected to give 1, the same as "Dark".
        explorer.patternDropDown.captionText.text = caption;
        explorer.patternDropdownChanged();
        Tick();
        Assert.Equal(patternId, mat.GetInt("_PatternId"));
    }

    [Fact]
    public void JuliaConstantParsesAndBadTextKeepsIt()
    {
        // The empty and "abc" texts follow the valid one, so the same assertions show that they
        // leave -0.8 and 0.156 in place.
        foreach (string text in new[] { "-0.8+0.156i", "", "abc" })
        {
            explorer.textBox.text = text;
            explorer.SetComplexNumber();
            Tick();
            Assert.Equal(-0.8f, mat.GetFloat("_Cx"));
            Assert.Equal(0.156f, mat.GetFloat("_Cy"));
        }
    }

    [Fact]
    public void AreaHeightIsWidthOverAspectOnATallScreenToo()
    {
        Smoothing(false);
        Screen.width = 100;
        Screen.height = 400;
        // A 100 by 400 screen has aspect 0.25, so the width 5 gives the height 5 / 0.25 = 20.
        Assert.Equal(20, Tick().w);
    }

    [Fact]
    public void FullScreenButtonSwitchesOnThenOff()
    {
        // Two presses are expected to switch it on and back off, which leaves the shared static as
        // it started.
        explorer.IsFullScreen();
        Assert.True(Screen.fullScreen);
        explorer.IsFullScreen();
        Assert.False(Screen.fullScreen);
    }
}
