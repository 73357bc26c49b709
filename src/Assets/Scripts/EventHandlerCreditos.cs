using UnityEngine;
using UnityEngine.UIElements;
using System.Collections.Generic;

public class EventHandlerCreditos : MonoBehaviour
{
    [SerializeField] private GameObject mainPage;
    [SerializeField] private GameObject creditPage;
    [SerializeField] private GameObject otherPage;

    public Label textoExplicativo;

    /// <summary>
    /// Runs every time another page's handler activates this object. Every button queried below
    /// must exist in the layout, because a failed as-cast gives null and the += then throws.
    /// </summary>
    private void OnEnable()
    {
        var root = GetComponent<UIDocument>().rootVisualElement;

        // Only buttons with the class "botones" get hover text.
        List<Button> ListaBotones = root.Query<Button>().Class("botones").ToList();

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

        //Funciones para los botones del menú principal
        (root.Q("continue") as Button).clicked += ContinuarJuego;
        (root.Q("newGame") as Button).clicked += NuevoJuego;
        (root.Q("options") as Button).clicked += Opciones;
        (root.Q("quitGame") as Button).clicked += SalirJuego;
        (root.Q("volverInicio") as Button).clicked += VolverInicio;
    }
    /// <summary>
    /// A button whose name is not listed here leaves the current text unchanged.
    /// </summary>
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
            else if (boton.name == "volverInicio")
            {
                textoExplicativo.text = "Return to the main page";
            }
            
        }
    }
    /// <summary>
    /// Requires the label found in OnEnable, since unlike BotonesHover there is no null check here.
    /// </summary>
    private void OnButtonHoverLeave()
    {
        //Al no haber nada aquí el texto explicativo pasará a estar vacío y se irá al irse el ratón del botón
        textoExplicativo.text = "";
    }
    /// <summary>
    /// Each navigation handler leaves exactly one of the three pages active.
    /// </summary>
    private void ContinuarJuego()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditPage.SetActive(false);
    }
    private void NuevoJuego()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditPage.SetActive(false);
    }
    private void Opciones()
    {
        otherPage.SetActive(true);
        mainPage.SetActive(false);
        creditPage.SetActive(false);
    }
    /// <summary>
    /// Application.Quit is ignored in the Editor, so there the pages just end up hidden.
    /// </summary>
    private void SalirJuego()
    {
        mainPage.SetActive(false);
        otherPage.SetActive(false);
        creditPage.SetActive(false);
        Application.Quit();
    }
    private void VolverInicio()
    {
        mainPage.SetActive(true);
        creditPage.SetActive(false);
        otherPage.SetActive(false);
    }
}
