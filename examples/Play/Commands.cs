/*
 * Parses one text line into a verb and drives the scene through Driver. Verbs that name an object
 * first resolve it and check it, then either queue frames through Driver.Frame or Driver.Run or
 * print state through Driver.Output. The pressed field carries the object under the simulated
 * mouse from press to release, so the drag frames of move and hold reach it. A release must follow
 * a press for OnMouseUp to be sent.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A user's commands: each runs frames, sending the mouse's or a button's messages in them.
public static class Commands
{
    /// <summary>
    /// The object that got OnMouseDown and has not yet had OnMouseUp sent. It is null when nothing
    /// is held, and then Drag does nothing.
    /// </summary>
    private static GameObject pressed;

    public static void Run(string line)
    {
        // Runs of spaces collapse into one split. A blank line, or one whose first word starts
        // with #, is ignored.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0 || word[0].StartsWith("#"))
        {
            return;
        }
        GameObject target = null;
        if (word[0] is "call" or "tap" or "press" or "move" or "print")
        {
            target = word.Length > 1 ? Driver.Find(word[1]) : null;
            if (target == null)
            {
                Driver.Output("no object " + (word.Length > 1 ? word[1] : ""));
                return;
            }
            // Only call, tap and press need an active target, because print and move only read its
            // state or position.
            if (word[0] != "print" && word[0] != "move" && !target.activeInHierarchy)
            {
                Driver.Output(word[1] + " is not active");
                return;
            }
        }
        switch (word[0])
        {
            // A call with no method name fails this guard and falls to the usage text. Every word
            // after the method must parse as an int or int.Parse throws, so "call Box1 SetID 2 3"
            // sends SetID with the args 2 and 3.
            case "call" when word.Length > 2:
                object[] args = word.Skip(3).Select(w => (object)int.Parse(w)).ToArray();
                Driver.Frame(() =>
                {
                    // A zero from Driver.Send is reported as the object having no such method.
                    if (Driver.Send(target, word[2], args) == 0)
                    {
                        Driver.Output("no " + word[2] + " on " + word[1]);
                    }
                });
                break;
            // A tap queues OnMouseDown in one Driver.Frame and OnMouseUp in the next.
            case "tap":
                Press(target);
                Release();
                break;
            case "press":
                Press(target);
                break;
            case "move" when word.Length > 2:
                Vector3 from = Input.mousePosition, to = target.transform.position;
                // The duration becomes a whole number of frames: 0.5 seconds at a FrameTime of
                // 0.02 gives 25. Anything under half a frame rounds to 0, so the loop never runs
                // and the mouse never moves.
                int frames = (int)Math.Round(Seconds(word[2]) / Driver.FrameTime);
                for (int i = 1; i <= frames && !Driver.Quit; i++)
                {
                    // The mouse moves in even linear steps and lands exactly on the target at i ==
                    // frames: with 25 frames, the first step covers 1/25 of the way.
                    Input.mousePosition = from + (to - from) * ((float)i / frames);
                    Driver.Frame(Drag);
                }
                break;
            case "hold" when word.Length > 1:
                Driver.Run(Seconds(word[1]), Drag);
                break;
            case "release":
                Release();
                break;
            case "wait" when word.Length > 1:
                Driver.Run(Seconds(word[1]));
                break;
            case "list":
                foreach (GameObject go in Driver.Objects)
                {
                    Driver.Output($"{go.name} {go.transform.position}{(go.activeInHierarchy ? "" : " inactive")}");
                }
                break;
            case "print":
                Driver.Output(Describe(target));
                break;
            case "prefs":
                Driver.Output(string.Join(" ", Driver.Prefs.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
                break;
            default:
                Driver.Output("commands: call OBJECT METHOD [INT], tap OBJECT, press OBJECT, move TARGET SECONDS, hold SECONDS, release, wait SECONDS, list, print OBJECT, prefs");
                break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any locale. A malformed number
    /// throws.
    /// </summary>
    private static float Seconds(string seconds)
    {
        return float.Parse(seconds, CultureInfo.InvariantCulture);
    }

    private static void Press(GameObject target)
    {
        pressed = target;
        // The mouse jumps onto the target before OnMouseDown, so handlers that read
        // Input.mousePosition see it on the object.
        Input.mousePosition = target.transform.position;
        Driver.Frame(() => Driver.Send(target, "OnMouseDown"));
    }

    private static void Drag()
    {
        if (pressed != null)
        {
            Driver.Send(pressed, "OnMouseDrag");
        }
    }

    private static void Release()
    {
        // pressed is cleared at once, but the captured object still gets OnMouseUp inside the
        // queued frame. A release with nothing pressed still runs one empty frame.
        GameObject released = pressed;
        pressed = null;
        Driver.Frame(() =>
        {
            if (released != null)
            {
                Driver.Send(released, "OnMouseUp");
            }
        });
    }

    // One line of an object's state: what Unity would draw or play for it.
    public static string Describe(GameObject go)
    {
        string text = $"{go.name}{(go.activeInHierarchy ? "" : " inactive")} at {go.transform.position}";
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            // An unset sprite prints as an empty name, and "hidden" marks a disabled renderer.
            text += $" sprite={sprite.sprite?.name} {sprite.color}{(sprite.enabled ? "" : " hidden")}";
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            text += $" image={image.sprite?.name} {image.color} fill={image.fillAmount:0.##}";
        }
        Text label = go.GetComponent<Text>();
        if (label != null)
        {
            text += $" text=\"{label.text}\"";
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            text += $" animator={animator.state}/{animator.trigger}";
        }
        foreach (AudioSource audio in go.GetComponents<AudioSource>())
        {
            text += $" audio={audio.clip?.name}{(audio.isPlaying ? ":playing" : "")}";
        }
        ParticleSystem particles = go.GetComponent<ParticleSystem>();
        if (particles != null)
        {
            text += $" particles={(particles.IsAlive(true) ? "alive" : "stopped")}";
        }
        return text;
    }
}
