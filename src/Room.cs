using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A room of the level: the heights of its floors, and the entities spawned into it as children.
/// </summary>
public class Room : MonoBehaviour
{
    public List<float> floorHeights = new List<float>();

    public float getFloorYPos(int p_floor)
    {
        return floorHeights[p_floor];
    }

    /// <summary>
    /// A new child object named after the prefab, holding a T. The prefabs are assets this code
    /// does not have, so the T starts from its defaults; the type is not needed here.
    /// </summary>
    public T Spawn<T>(EntityType p_type, string p_prefabName, bool p_activate, bool p_initialize) where T : Entity, new()
    {
        GameObject go = new GameObject(p_prefabName);
        go.transform.SetParent(transform);
        go.SetActive(p_activate);
        T entity = go.AddComponent<T>();
        if (p_initialize)
        {
            entity.initialize();
        }
        return entity;
    }
}
