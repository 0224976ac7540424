/// <summary>
/// Creates one shared T with its parameterless constructor on first access to instance.
/// </summary>
public abstract class SingleTon<T> where T : new()
{
    static private T instance_;
    static public T instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new T();
            }

            return instance_;
        }
    }
}
