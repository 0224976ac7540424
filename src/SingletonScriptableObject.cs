using UnityEngine;

/// <summary>
/// The asset named after T in Resources, loaded on first use of instance. A loaded asset runs
/// Update once; when there is none, a new one is made and runs Initialize instead.
/// </summary>
public abstract class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
{
    static private T instance_;

    static protected T instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = Resources.Load<T>(typeof(T).Name);
                if (instance_ == null)
                {
                    instance_ = CreateInstance<T>();
                    (instance_ as SingletonScriptableObject<T>).Initialize();
                }
                else
                {
                    (instance_ as SingletonScriptableObject<T>).Update();
                }
            }

            return instance_;
        }
    }

    protected virtual void Initialize()
    {

    }

    /// <summary>
    /// Copies the table into what it describes, e.g. stats into prefabs.
    /// </summary>
    protected virtual void Update()
    {

    }
}
