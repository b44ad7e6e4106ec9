/*
 * Keeps items sorted by ascending integer priority in two parallel lists that share each index.
 * The indexer and getItems return items in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PriorityList<T>
{
    private List<int> priorities = new List<int>();
    private List<T> items = new List<T>();

    public int IndexOf(T item)
    {
        return items.IndexOf(item);
    }

    public int PriorityOf(T item)
    {
        return priorities[items.IndexOf(item)];
    }

    public void Add(int priority, T item)
    {
        int i = 0;

        // Stops at the first larger priority, so equal priorities keep insertion order: adding 5
        // to [1, 5, 5, 9] inserts at index 3.
        for (i = 0; i < priorities.Count; i++)
        {
            if (priorities[i] > priority)
            {
                break;
            }
        }

        priorities.Insert(i, priority);
        items.Insert(i, item);
    }

    /// <summary>
    /// The item must be present, or IndexOf gives -1 and RemoveAt throws. Only the first match is
    /// removed.
    /// </summary>
    public void Remove(T item)
    {
        int i = items.IndexOf(item);

        items.RemoveAt(i);
        priorities.RemoveAt(i);
    }

    public T this[int index]
    {
        get
        {
            return items[index];
        }
    }

    public int Count
    {
        get
        {
            return items.Count;
        }
    }

    /// <summary>
    /// Returns the live internal list, not a copy.
    /// </summary>
    public List<T> getItems()
    {
        return items;
    }
}
