// Stand-in for the Android platform (Mono.Android): Xamarin's Android.Widget.ArrayAdapter<T>, an
// ArrayAdapter with typed items.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId, new List<T>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, AsList(objects)) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, AsList(objects)) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static IList AsList(IList<T> objects) { return objects as IList ?? new List<T>(objects); }

        public new T GetItem(int position) { return (T)m_objects[position]; }
        public void Add(T @object) { AddItem(@object); }
        public void AddAll(ICollection<T> collection) { AddItems(collection); }
        public void Insert(T @object, int index) { InsertItem(@object, index); }
        public void Remove(T @object) { RemoveItem(@object); }
        public int GetPosition(T item) { return PositionOf(item); }
    }
}
