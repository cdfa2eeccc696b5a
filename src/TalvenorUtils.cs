/*
 * Static shorthands on a component's or object's GameObject: set or read its own active flag (a
 * child of an inactive parent still reads true), and cast its transform to RectTransform, giving
 * null for a plain Transform.
 */
using UnityEngine;

public static class TalvenorUtils
{
    public static void setActive(Component p_component, bool p_active)
    {
        p_component.gameObject.SetActive(p_active);
    }

    public static void setActive(GameObject p_gameObject, bool p_active)
    {
        p_gameObject.SetActive(p_active);
    }

    public static bool isActive(Component p_component)
    {
        return p_component.gameObject.activeSelf;
    }

    public static RectTransform getRect(Component p_component)
    {
        return p_component.transform as RectTransform;
    }

    public static RectTransform getRect(GameObject p_gameObject)
    {
        return p_gameObject.transform as RectTransform;
    }
}
