/*
 * Returns from a secondary page to the main menu: when enabled, it wires the "volverInicio" button
 * to show mainPage and hide this page.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class EventHandlerOtros : MonoBehaviour
{
    [SerializeField] private GameObject mainPage;

    private void OnEnable()
    {
        var root = GetComponent<UIDocument>().rootVisualElement;

        (root.Q("volverInicio") as Button).clicked += VolverInicio;
    }
    private void VolverInicio()
    {
        mainPage.SetActive(true);
        // This turns off the object carrying this script, so its own page disappears.
        gameObject.SetActive(false);
    }
}
