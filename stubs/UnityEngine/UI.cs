// Stand-in for the Unity engine (not Unity's code): the UI components the scripts use, as plain state.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    private float fill = 1;

    public Sprite sprite;
    public Color color = Color.white;
    public bool raycastTarget = true;

    // Clamped to 0..1, as Unity does.
    public float fillAmount
    {
        get => fill;
        set => fill = System.Math.Clamp(value, 0, 1);
    }
}

public class Button : Behaviour
{
    public Image image => GetComponent<Image>();
}

public class Text : Behaviour
{
    public string text;
}
