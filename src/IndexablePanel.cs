/*
 * Base for panels paged by an index. Left and Right move it one step at a time within 0 to
 * GetMaxIndex() minus 1. Every assignment raises OnUpdateIndex, even when the value is unchanged.
 */
using System;
using UnityEngine;

public abstract class IndexablePanel : MonoBehaviour
{
    public event Action OnUpdateIndex;

    protected int _index;
    public int index
    {
        set
        {
            _index = value;

            if (OnUpdateIndex != null)
            {
                OnUpdateIndex();
            }
        }
        get
        {
            return _index;
        }
    }

    public virtual bool canLeft
    {
        get
        {
            return index != 0;
        }
    }

    public virtual bool canRight
    {
        get
        {
            // With GetMaxIndex returning 5, Right stops at index 4.
            return index != GetMaxIndex() - 1;
        }
    }

    protected abstract int GetMaxIndex();

    public void Left()
    {
        if (!canLeft)
        {
            return;
        }

        index--;
    }

    public void Right()
    {
        if (!canRight)
        {
            return;
        }

        index++;
    }
}
