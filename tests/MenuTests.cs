/*
 * Checks the menu's behaviour through the scene that Program.LoadScene builds. Each test sends
 * clicks, pointer enters or pointer leaves to named elements, then asserts on label text, on which
 * pages are active, on styles, or on the static Application.quitting event. Pages are addressed by
 * index in LoadScene's order: 0 main, 1 credits, 2 other. Because the stubbed SendEvent runs the
 * callbacks at once, each assertion can follow its event directly.
 */
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

// The menu's jobs, through the scene that the start loads. One class: Application.quitting is static.
public class MenuTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from a freshly loaded scene
    /// with only the main page active.
    /// </summary>
    private readonly GameObject[] pages = Program.LoadScene();

    private VisualElement Root(int page) => pages[page].GetComponent<UIDocument>().rootVisualElement;

    private VisualElement Element(int page, string name) => Root(page).Q(name);

    private void Send(int page, string name, EventBase evt) => Element(page, name).SendEvent(evt);

    private void Click(int page, string name) => Send(page, name, new ClickEvent());

    private bool[] Active() => pages.Select(p => p.activeSelf).ToArray();

    [Fact]
    public void HoverShowsHelpAndLeaveClearsIt()
    {
        var help = (Label)Element(0, "textoExplicativo");
        Send(0, "newGame", new PointerEnterEvent());
        Assert.Equal("Start a new adventure!", help.text);
        Send(0, "newGame", new PointerLeaveEvent());
        // Leaving clears the help text to an empty string, not null.
        Assert.Equal("", help.text);

        // The credits page has its own textoExplicativo label, so the lookup goes through page 1's
        // tree.
        Click(0, "credits");
        Send(1, "volverInicio", new PointerEnterEvent());
        Assert.Equal("Return to the main page", ((Label)Element(1, "textoExplicativo")).text);
    }

    [Theory]
    [InlineData("continue")]
    [InlineData("newGame")]
    [InlineData("options")]
    public void MainMenuButtonsOpenTheOtherPage(string button)
    {
        Click(0, button);
        Assert.Equal([false, false, true], Active());
    }

    [Fact]
    public void CreditsPageLeadsToMainAndOtherPages()
    {
        Click(0, "credits");
        Assert.Equal([false, true, false], Active());
        Click(1, "volverInicio");
        Assert.Equal([true, false, false], Active());

        Click(0, "credits");
        Click(1, "continue");
        Assert.Equal([false, false, true], Active());
        Click(2, "volverInicio");
        Assert.Equal([true, false, false], Active());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void QuitHidesEveryPageAndEndsTheGame(int page)
    {
        // Page 1 is only active after the main page's credits button is clicked.
        if (page == 1) Click(0, "credits");
        var quits = 0;
        Action count = () => quits++;
        // The handler is removed right after the click, so other tests that quit do not change
        // this count.
        Application.quitting += count;
        Click(page, "quitGame");
        Application.quitting -= count;
        Assert.Equal(1, quits);
        Assert.Equal([false, false, false], Active());
    }

    [Fact]
    public void AccessibilityLabelHidesAndShowsThePanel()
    {
        var panel = Element(0, "derechaInferior");
        Click(0, "botonAccesible");
        Assert.Equal(Visibility.Hidden, panel.resolvedStyle.visibility);
        Click(0, "botonAccesible");
        Assert.Equal(Visibility.Visible, panel.resolvedStyle.visibility);
    }

    [Fact]
    public void HighContrastSwapsTheBackgroundImageForBlack()
    {
        var background = Element(0, "Background");
        Click(0, "Toggle");
        // High contrast clears the image texture and sets an inline black colour, and the second
        // click brings the texture back.
        Assert.Null(background.style.backgroundImage.texture);
        Assert.Equal(Color.black, background.style.backgroundColor);
        Click(0, "Toggle");
        Assert.NotNull(background.style.backgroundImage.texture);
    }

    [Fact]
    public void FontSizeStepsByOneWithinTheLimits()
    {
        // Distinct collapses the sizes of all elements with class texto, so a one-item array means
        // they all share one size.
        float[] Sizes() => Root(0).Query<VisualElement>().Class("texto").ToList().Select(e => e.resolvedStyle.fontSize).Distinct().ToArray();
        Click(0, "masFuente");
        Assert.Equal([13f], Sizes());
        Click(0, "menosFuente");
        Assert.Equal([12f], Sizes());
        // Twenty steps up from 12 would reach 32, so the expected 23 shows that the script stops
        // raising the size there. Likewise 9 is its lower limit.
        for (var i = 0; i < 20; i++) Click(0, "masFuente");
        Assert.Equal([23f], Sizes());
        for (var i = 0; i < 20; i++) Click(0, "menosFuente");
        Assert.Equal([9f], Sizes());
    }
}
