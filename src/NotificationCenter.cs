using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Name-keyed message hub. An observer registers under a notification name; posting that name calls
/// the observer's public method of the same name with a Notification. It lives across scenes.
/// </summary>
public class NotificationCenter : Singleton<NotificationCenter>
{
    /// <summary>
    /// What a post carries: its optional data.
    /// </summary>
    public class Notification
    {
        public Hashtable data;
    }

    private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void AddObserver(Component observer, string name)
    {
        if (!notifications.TryGetValue(name, out List<Component> observers))
        {
            observers = new List<Component>();
            notifications[name] = observers;
        }
        if (!observers.Contains(observer))
        {
            observers.Add(observer);
        }
    }

    public void RemoveObserver(Component observer, string name)
    {
        if (notifications.TryGetValue(name, out List<Component> observers))
        {
            observers.Remove(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        PostNotification(sender, name, null);
    }

    /// <summary>
    /// Observers destroyed since they registered are dropped.
    /// </summary>
    public void PostNotification(Component sender, string name, Hashtable data)
    {
        if (!notifications.TryGetValue(name, out List<Component> observers))
        {
            return;
        }
        observers.RemoveAll(observer => observer == null);
        Notification notification = new Notification();
        notification.data = data;
        foreach (Component observer in observers.ToArray())
        {
            observer.SendMessage(name, notification);
        }
    }
}
