// Stand-in for the Unity engine (not Unity's code): what Unity would draw or play, kept as plain state.
namespace UnityEngine;

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class SpriteRenderer : Behaviour
{
    public Sprite sprite;
    public Color color = Color.white;
}

// Remembers the last state played and the last trigger set; nothing is animated.
public class Animator : Behaviour
{
    public string state { get; private set; }
    public string trigger { get; private set; }

    public void Play(string stateName)
    {
        state = stateName;
    }

    public void SetTrigger(string name)
    {
        trigger = name;
    }
}

// Plays until stopped: clips have no length here.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
    }

    public void Stop()
    {
        isPlaying = false;
    }
}

// A burst lasts Lifetime seconds after Play; a looping system stays alive until stopped.
public class ParticleSystem : Component
{
    public const float Lifetime = 1f;

    public bool loop;
    public bool enableEmission = true;
    public bool isPlaying { get; private set; }
    private double playedAt;

    public void Play()
    {
        isPlaying = true;
        playedAt = Driver.time;
    }

    public void Play(bool withChildren)
    {
        Play();
    }

    public void Stop()
    {
        isPlaying = false;
    }

    public bool IsAlive(bool withChildren)
    {
        return isPlaying && (loop || Driver.time - playedAt < Lifetime);
    }
}
