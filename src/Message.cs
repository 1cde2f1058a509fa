/*
 * Base for message types: Instance lazily creates one shared T on first read, and GetData,
 * returning null here, is overridden by subclasses to serialize a request into a packet.
 */
using System;

public abstract class Message<T> where T: new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                Type type = typeof(T);
                if (type.IsValueType)
                {
                    instance = default(T);
                }
                else
                {
                    instance = Activator.CreateInstance<T>();
                }
            }
            return instance;
        }
    }

    public virtual byte[] GetData<IExtensible>(IExtensible _instance)
    {
        return null;
    }
}
