using System.Reflection;

namespace SmartDistiller.Tests
{
    /// <summary>
    /// The forms keep their controls and handlers private: the tests reach them by name.
    /// </summary>
    public static class Reflect
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Private).GetValue(o);
        }

        public static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, Private).Invoke(o, args);
        }
    }
}
