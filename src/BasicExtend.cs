/*
 * Extension helpers for GameObject, MonoBehaviour, AudioClip and GameObject lists. They wrap
 * common Transform, activation, component and destruction calls so each becomes one method call.
 * Other classes here rely on Show, Hide, SetPosition and DeleteAll.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BasicExtend
{
    public static bool ActiveState(this GameObject mObject)
    {
        return mObject.activeInHierarchy;
    }



    /// <summary>
    /// Sets world position by default. Pass isLocal true to set it relative to the parent instead.
    /// </summary>
    public static void SetPosition(this GameObject mObject, Vector3 pos, bool isLocal = false)
    {
        if(isLocal)
            mObject.transform.localPosition = pos;
        else
            mObject.transform.position = pos;
    }

    public static void SetScale(this GameObject obj, Vector3 scale)
    {
        obj.transform.localScale = scale;
    }

    public static void SetEulerAngle(this GameObject obj, Vector3 angle)
    {
        obj.transform.localEulerAngles = angle;
    }

    /// <summary>
    /// Returns the attached T if there is one and adds a new one otherwise, so repeated calls reuse
    /// one component instead of stacking copies.
    /// </summary>
    public static T GetComponentSafe<T>(this GameObject obj) where T: MonoBehaviour
    {
        if(obj.GetComponent<T>() != null)
        {
            return obj.GetComponent<T>();
        }
        else
        {
            return obj.AddComponent<T>();
        }
    }

    public static void SetParent(this GameObject obj, Transform parent)
    {
        obj.transform.parent = parent;
    }

    public static void SetDontDestroyOnLoad(this GameObject obj)
    {
        Object.DontDestroyOnLoad(obj);
    }

    public static void Show(this GameObject obj)
    {
        obj.SetActive(true);
    }

    public static void Hide(this GameObject obj)
    {
        obj.SetActive(false);
    }

    public static Vector3 GetPosition(this GameObject obj)
    {
        return obj.transform.position;
    }

    public static Vector3 GetLocalPosition(this GameObject obj)
    {
        return obj.transform.localPosition;
    }

    /// <summary>
    /// Returns Vector3.zero when the gameObject check fails, without reading the transform.
    /// </summary>
    public static Vector3 GetPostion(this MonoBehaviour mono)
    {
        if(mono.gameObject != null)
        {
            return mono.transform.position;
        }

        return Vector3.zero;
    }

    public static void SetRotation(this GameObject mObject, Quaternion rota)
    {
        mObject.transform.localRotation = rota;
    }

    public static void PlayAtPoint(this AudioClip source, Vector3 pos)
    {
        AudioSource.PlayClipAtPoint(source, pos);
    }


    /// <summary>
    /// Removes from the front and destroys each object, leaving the list with zero items. Unity
    /// finishes the destruction itself later in the frame.
    /// </summary>
    public static void DeleteAll(this List<GameObject> list)
    {
        while(list.Count > 0)
        {
            GameObject temp = list[0];
            list.RemoveAt(0);

            Object.Destroy(temp);
        }
    }
}
