// The Unity player's part: loads the scene of the three pages and passes typed pointer events to them.
using System.Reflection;
using UnityEngine;
using UnityEngine.UIElements;

public static class Program
{
    // The scene: each page a GameObject with a UIDocument on its view, then its script, whose
    // [SerializeField] fields are filled as Unity's inspector would; only the main page starts active.
    public static GameObject[] LoadScene()
    {
        // The index order matters: 0 is the main page, 1 credits and 2 the other page, and the
        // tests use these indexes. Each name also picks the page's UXML file.
        GameObject[] pages = [new("Principal"), new("Creditos"), new("Otros")];
        // Keys must equal the names of the serialized fields. A field whose name is not a key
        // makes the indexer throw. Two spellings point to the same credits page.
        var fields = new Dictionary<string, object>
        {
            ["backgroundImage"] = new Texture2D { name = "background (blank placeholder)" },
            ["mainPage"] = pages[0],
            ["creditsPage"] = pages[1],
            ["creditPage"] = pages[1],
            ["otherPage"] = pages[2]
        };
        foreach (var page in pages)
            page.AddComponent<UIDocument>().uxmlPath = Path.Combine(AppContext.BaseDirectory, page.name + ".uxml");
        // The scripts are added after each UIDocument, so activating a page runs the document's
        // OnEnable first and the script finds a built rootVisualElement.
        MonoBehaviour[] scripts = [pages[0].AddComponent<EventHandlerPrincipal>(), pages[1].AddComponent<EventHandlerCreditos>(), pages[2].AddComponent<EventHandlerOtros>()];
        // The fields are filled before any page is activated, so each script's OnEnable already
        // sees them.
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SerializeField))))
                field.SetValue(script, fields[field.Name]);
        // The other pages stay inactive and build no element tree until a script activates them.
        pages[0].SetActive(true);
        return pages;
    }

    public static void Main()
    {
        var pages = LoadScene();
        var quit = false;
        // A script's Application.Quit sets this flag, and the loop stops after the command that
        // caused it.
        Application.quitting += () => quit = true;
        Print(pages);
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            EventBase evt = words.FirstOrDefault() switch
            {
                "enter" => new PointerEnterEvent(),
                "leave" => new PointerLeaveEvent(),
                "click" => new ClickEvent(),
                _ => null
            };
            // A target needs exactly two words. For example, "click credits" searches the active
            // pages in order and takes the first element named credits. "click" alone, or three
            // words, gives null.
            var target = words.Length != 2 ? null : pages.Where(p => p.activeSelf).Select(p => Root(p).Q(words[1])).FirstOrDefault(e => e != null);
            if (evt == null || target == null)
            {
                Console.WriteLine("Type enter NAME, leave NAME or click NAME, with NAME an element of an active page.");
                continue;
            }
            target.SendEvent(evt);
            Print(pages);
        }
        if (quit) Console.WriteLine("Application.Quit: the game ends.");
    }

    private static VisualElement Root(GameObject page) => page.GetComponent<UIDocument>().rootVisualElement;

    // The visible elements of a page; hidden ones and their children are left out.
    private static IEnumerable<VisualElement> Shown(VisualElement element) =>
        element.children.Where(c => c.resolvedStyle.visibility == Visibility.Visible).SelectMany(c => Shown(c).Prepend(c));

    private static void Print(GameObject[] pages)
    {
        foreach (var page in pages.Where(p => p.activeSelf))
        {
            Console.WriteLine($"[{page.name}]");
            // Buttons and labels print their text and size, toggles their state, and the rest
            // print their background texture name, then their colour, then "default".
            foreach (var e in Shown(Root(page)))
                Console.WriteLine(e switch
                {
                    TextElement t => $"  {e.name}: \"{t.text}\" size {e.resolvedStyle.fontSize}",
                    Toggle t => $"  {e.name}: {t.label} {(t.value ? "on" : "off")}",
                    _ => $"  {e.name}: {(object)e.style.backgroundImage.texture?.name ?? e.style.backgroundColor ?? (object)"default"}"
                });
        }
    }
}
