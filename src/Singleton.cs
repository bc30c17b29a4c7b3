/*
 * Holds one T built by Activator for reference types on first use; after SetNull, Instance returns
 * default and never rebuilds it.
 */
using System;
public class Singleton<T> where T : new()
{
    private static T instance = default(T) == null ? Activator.CreateInstance<T>() : default(T);
    protected Singleton() { }
    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    public static void SetNull()
    {
        instance = default(T);
    }
}
