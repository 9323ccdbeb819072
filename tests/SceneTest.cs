using UnityEngine;
using Xunit;

// The scripts keep static state (the Main fields, Vent.Vents, Time.timeScale): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a scene of its own and plays it frame by frame, as the host does.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        Time.timeScale = 1;
    }

    protected static T Make<T>(float x = 0, float y = 0, Component parent = null) where T : Component
    {
        GameObject o = new GameObject();
        o.transform.position = new Vector3(x, y, 0);
        o.transform.SetParent(parent?.transform);
        return o.GetComponent<T>() ?? o.AddComponent<T>();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(0.02f);
    }

    protected static Vent MakeVent(float x, bool closed, bool closable = true)
    {
        Vent vent = Make<Vent>(x);
        vent.gameObject.AddComponent<SpriteRenderer>();
        vent.Open = new Sprite();
        vent.Close = new Sprite();
        vent.Closed = closed;
        vent.Closable = closable;
        return vent;
    }

    protected static Chicken MakeChicken(float x)
    {
        Chicken chicken = Make<Chicken>(x);
        chicken.gameObject.AddComponent<Rigidbody2D>();
        chicken.gameObject.AddComponent<Collider2D>();
        return chicken;
    }
}
