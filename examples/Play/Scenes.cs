/*
 * Registers each scene's builder with Driver under its name and supplies the helpers every builder
 * uses. Make creates a placed object, and the other helpers add one component each. Sprites and
 * clips are new objects that carry only a name, so Commands.Describe prints those names.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes this repo doesn't hold, built as the inspector would wire them; art and sounds are named blanks.
public static class Scenes
{
    public static void Register()
    {
        Driver.Register("Menu", MenuScene.Build);
        Driver.Register("Home", HomeScene.Build);
        // This scene is registered as "Choose Dragon", with a space, unlike the class name.
        Driver.Register("Choose Dragon", ChooseDragonScene.Build);
        Driver.Register("Spa", SpaScene.Build);
        Driver.Register("Dentist", DentistScene.Build);
        Driver.Register("DressUp", DressUpScene.Build);
        Driver.Register("Show", ShowScene.Build);
    }

    /// <summary>
    /// Holds one name per TypeDragonSelected value, in declared order. Every dragon array in the
    /// scenes is indexed by it.
    /// </summary>
    public static readonly string[] DragonNames = System.Enum.GetNames(typeof(TypeDragonSelected));

    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        // The position is local: relative to the parent when one is given, and in world space
        // otherwise.
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    public static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    public static AudioSource[] Sounds(GameObject go, params string[] clips)
    {
        AudioSource[] audios = new AudioSource[clips.Length];
        for (int i = 0; i < clips.Length; i++)
        {
            audios[i] = go.AddComponent<AudioSource>();
            audios[i].clip = new AudioClip { name = clips[i] };
        }
        return audios;
    }

    public static SpriteRenderer Renderer(GameObject go, string sprite)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Art(sprite);
        return renderer;
    }

    public static Image Picture(GameObject go, string sprite)
    {
        Image image = go.AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    public static Button Btn(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Make(name, parent, x, y, active);
        // The button's image takes the button's own name as its sprite name.
        Picture(go, name);
        return go.AddComponent<Button>();
    }

    public static T Box<T>(GameObject go, float width, float height, bool trigger = true) where T : Collider2D, new()
    {
        T box = go.AddComponent<T>();
        box.size = new Vector2(width, height);
        // Only callers passing false get solid colliders, as ShowScene's ground and dragons do.
        box.isTrigger = trigger;
        return box;
    }

    // A particle effect, hidden unless active.
    public static GameObject Effect(string name, GameObject parent, bool active = false)
    {
        GameObject effect = Make(name, parent, 0, 0, active);
        effect.AddComponent<ParticleSystem>();
        return effect;
    }

    // A private [SerializeField] field, set as the inspector does.
    public static void Wire(object script, string field, object value)
    {
        // Both public and non-public instance fields are searched. A misspelt name makes GetField
        // return null, so this line throws NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
    }
}
