// Stand-in for NGUI's EventDelegate (UI package not available outside Unity): a callback kept in a list and run by Execute; one set
// in a prefab (target and method name) is found by name when first run.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField]
    private MonoBehaviour mTarget;

    [SerializeField]
    private string mMethodName;

    public bool oneShot;

    [NonSerialized]
    private Callback mCachedCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        Set(call);
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public MonoBehaviour target => mTarget;

    public string methodName => mMethodName;

    public bool isValid => mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName));

    private void Set(Callback call)
    {
        mCachedCallback = call;
        mTarget = call?.Target as MonoBehaviour;
        mMethodName = mTarget != null ? call.Method.Name : null;
    }

    public bool Execute()
    {
        if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            // Only a method that takes no parameters is found here, so a prefab entry that names a
            // method with parameters never runs and Execute returns false; NGUI's EventDelegate
            // also keeps parameters set in the inspector and passes them when it calls such a
            // method.
            MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, method);
            }
        }
        if (mCachedCallback == null)
        {
            return false;
        }
        mCachedCallback();
        return true;
    }

    public override bool Equals(object obj)
    {
        switch (obj)
        {
            case null:
                return !isValid;
            case Callback callback:
                return callback.Equals(mCachedCallback) || (mTarget != null && ReferenceEquals(mTarget, callback.Target) && mMethodName == callback.Method.Name);
            case EventDelegate del:
                return mCachedCallback != null ? mCachedCallback.Equals(del.mCachedCallback) || del.Equals(mCachedCallback)
                    : ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
            default:
                return false;
        }
    }

    public override int GetHashCode() => 0;

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try
                {
                    del.Execute();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
                if (i >= list.Count)
                {
                    break;
                }
                if (list[i] != del)
                {
                    continue;
                }
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            i++;
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) => Add(list, callback, false);

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        foreach (EventDelegate existing in list)
        {
            if (existing != null && existing.Equals(callback))
            {
                return existing;
            }
        }
        EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) => Add(list, ev, ev.oneShot);

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return;
        }
        if (list.Exists(del => del != null && del.Equals(ev)))
        {
            return;
        }
        EventDelegate copy = new EventDelegate { mTarget = ev.mTarget, mMethodName = ev.mMethodName, mCachedCallback = ev.mCachedCallback, oneShot = oneShot };
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        int index = list == null ? -1 : list.FindIndex(del => del != null && del.Equals(callback));
        if (index < 0)
        {
            return false;
        }
        list.RemoveAt(index);
        return true;
    }
}
