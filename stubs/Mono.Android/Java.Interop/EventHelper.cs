// Stand-in for the Android platform (Mono.Android): Java.Interop.EventHelper, which turns a bound
// listener into .NET events: one implementor object is installed as the listener and carries the
// event handlers.
using System;

namespace Java.Interop
{
    public static partial class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor == null ? null : implementor.Target as TImplementor;
            if (impl == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor == null ? null : implementor.Target as TImplementor;
            if (impl == null)
                return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                impl.Dispose();
                implementor = null;
            }
        }
    }
}
