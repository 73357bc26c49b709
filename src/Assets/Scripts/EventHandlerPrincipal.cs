using UnityEngine;
using UnityEngine.UIElements;
using System.Collections.Generic;

public class EventHandlerPrincipal : MonoBehaviour
{   
    //Asignar imágenes en Unity en el objeto UI Document
    [SerializeField] private Texture2D backgroundImage;

    //Asignar páginas en Unity en el objeto UI Document
    [SerializeField] private GameObject mainPage;
    [SerializeField] private GameObject creditsPage;
    [SerializeField] private GameObject otherPage;

    //Accesibilidad
    private VisualElement derechaInferior;
    public Label textoExplicativo;

    /// <summary>
    /// Runs every time this page is activated. Every element queried here must exist in the layout,
    /// because a failed as-cast gives null and the += then throws.
    /// </summary>
    private void OnEnable()
    {
        var root = GetComponent<UIDocument>().rootVisualElement;

        //Lo de arriba es para crear una variable local y más tarde dar la instrucción de que todos los objetos con la etiqueta del botón pueda hacerles una serie de funciones
        //Basicamente organizarlos en una listas para luego hacerles cosas a todos a la vez

        List<Button> ListaBotones = root.Query<Button>().Class("botones").ToList();

        // BotonesHover checks this label for null, but OnButtonHoverLeave does not, so the layout
        // must contain it.
        textoExplicativo = root.Q("textoExplicativo") as Label;
        // Each iteration has its own boton, so every lambda passes the button it was registered
        // on.
        foreach(Button boton in ListaBotones)
        {
            //El signo de igual sirve para traspasar un valor
            //Aquí hemos comprobado que en el label del texto explicativo tiene que estar el ratón encima del botón en el juego
            boton.RegisterCallback<PointerEnterEvent>(evt => BotonesHover(boton));
            boton.RegisterCallback<PointerLeaveEvent>(evt => OnButtonHoverLeave());
        }

        // Kept in a field because the accessibility click handler toggles it on every click.
        derechaInferior = root.Q("derechaInferior");
        //Aquí hemos creado funciones para que aparezca o no en pantalla la sección de cambiar accesibilidad
        root.Q("botonAccesible").RegisterCallback<ClickEvent>(ActivarAccesibilidad);

        //Lo de abajo es para que se verifiquen (con el "true" o "false") si hay cambios (con el "ChangeEvent") en el botón del alto contraste. Esto es porque el botón es un toggle
        //Aquí hemos creado funciones para hacer cambios con el alto contraste (esto quita la imagen de fondo y pone el fondo negro)
        root.Q<Toggle>("Toggle").RegisterValueChangedCallback(ChangeContrast);


        //Aquí hemos creado funciones para aumentar o decrementar el tamaño de la letra
        (root.Q("menosFuente") as Button).clicked += BajarTamañoFuente;
        (root.Q("masFuente") as Button).clicked += SubirTamañoFuente;

        //Funciones para los botones del menú principal
        (root.Q("continue") as Button).clicked += ContinuarJuego;
        (root.Q("newGame") as Button).clicked += NuevoJuego;
        (root.Q("options") as Button).clicked += Opciones;
        (root.Q("credits") as Button).clicked += PantallaCreditos;
        (root.Q("quitGame") as Button).clicked += SalirJuego;
    }
    private void BotonesHover(Button boton)
    {   
        //Lo que queremos que pase cuando el ratón esté encima del botón, qué queremos que diga el texto explicativo y el nombre del botón
        if (textoExplicativo != null)
        {
            
            if (boton.name == "continue")
            {
                textoExplicativo.text = "Continue from your most recent save point";
            }
            else if (boton.name == "newGame")
            {
                textoExplicativo.text = "Start a new adventure!";
            }
            else if (boton.name == "options")
            {
                textoExplicativo.text = "Customize your game settings";
            }
            else if (boton.name == "credits")
            {
                textoExplicativo.text = "Check the game credits";
            }
            else if (boton.name == "quitGame")
            {
                textoExplicativo.text = "Quit the game and exit";
            }
        }
    }
    private void OnButtonHoverLeave()
    {
        //Al no haber nada aquí el texto explicativo pasará a estar vacío y se irá al irse el ratón del botón
        textoExplicativo.text = "";
    }
    /// <summary>
    /// Reads resolvedStyle so the first click sees a visibility set by a stylesheet. It writes the
    /// inline style, which from then on overrides the stylesheet.
    /// </summary>
    private void ActivarAccesibilidad(ClickEvent evt)
    {
        //Mostrar u ocultar la sección de accesibilidad
        if (derechaInferior.resolvedStyle.visibility == Visibility.Hidden)
        {
            derechaInferior.style.visibility = Visibility.Visible;
        }
        else
        {
            derechaInferior.style.visibility = Visibility.Hidden;
        }
    }
    /// <summary>
    /// Turning contrast off restores only the image, and the black background colour stays set
    /// behind it.
    /// </summary>
    private void ChangeContrast(ChangeEvent<bool> evt)
    {
        //Comprobar alto contraste
        if (evt.newValue)
        {
            VisualElement backgroundImg = GetComponent<UIDocument>().rootVisualElement.Q("Background");
            backgroundImg.style.backgroundImage = (Texture2D)null;
            backgroundImg.style.backgroundColor = Color.black;
        }
        else
        {
            GetComponent<UIDocument>().rootVisualElement.Q("Background").style.backgroundImage = new StyleBackground(backgroundImage);
        }
    }
    private void BajarTamañoFuente()
    {
        var root = GetComponent<UIDocument>().rootVisualElement;
        // Queried on every click, so elements given the class "texto" after OnEnable are included
        // too.
        List<VisualElement> ListaTextos = root.Query<VisualElement>().Class("texto").ToList();
        foreach (VisualElement texto in ListaTextos)
        {
            // Each element steps by 1 from its own computed size and stops at 9. A size of 10
            // becomes 9, and 9 stays.
            if(texto.resolvedStyle.fontSize >= 10)
            {
                texto.style.fontSize = texto.resolvedStyle.fontSize - 1f;
            }
        }
    }
    private void SubirTamañoFuente()
    {
        var root = GetComponent<UIDocument>().rootVisualElement;
        List<VisualElement> ListaTextos = root.Query<VisualElement>().Class("texto").ToList();
        foreach (VisualElement texto in ListaTextos)
        {
            // Stops at 23. A size of 22 becomes 23, and 23 stays. Elements of different sizes keep
            // their gaps until one reaches a limit.
            if(texto.resolvedStyle.fontSize <= 22)
            {
                texto.style.fontSize = texto.resolvedStyle.fontSize + 1f;
            }
        }
    }
    /// <summary>
    /// Each navigation handler leaves exactly one of the three pages active.
    /// </summary>
    private void ContinuarJuego()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditsPage.SetActive(false);
    }
    private void NuevoJuego()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditsPage.SetActive(false);
    }
    private void Opciones()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditsPage.SetActive(false);
    }
    private void PantallaCreditos()
    {
        mainPage.SetActive(false);
        otherPage.SetActive(false);
        creditsPage.SetActive(true);
    }
    /// <summary>
    /// Application.Quit is ignored in the Editor, so there the pages just end up hidden.
    /// </summary>
    private void SalirJuego()
    {
        mainPage.SetActive(false);
        creditsPage.SetActive(false);
        otherPage.SetActive(false);
        Application.Quit();
    }
}
