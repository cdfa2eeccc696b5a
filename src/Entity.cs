using UnityEngine;

/// <summary>
/// Base of the things that live in a room; update runs every frame from Update.
/// </summary>
public class Entity : MonoBehaviour
{
    public bool active;

    public Vector2 position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    public virtual void initialize()
    {
        active = true;
    }

    public virtual void update(float p_deltaTime)
    {
    }

    public void destroy()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        update(Time.deltaTime);
    }
}
