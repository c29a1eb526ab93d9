// Stand-in for the Android platform (Mono.Android): android.widget.ArrayAdapter: a list of objects,
// each shown as a TextView made from the layout resource and set to the object's text. It keeps the
// list it is given, so changes to that list show after NotifyDataSetChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class ArrayAdapter : BaseAdapter, IFilterable
    {
        internal IList m_objects;
        IList m_original;
        readonly int m_resource, m_fieldId;
        int m_dropDownResource;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, new List<object>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, 0, objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
        {
            Context = context;
            m_resource = m_dropDownResource = resource;
            m_fieldId = textViewResourceId;
            m_objects = objects;
        }

        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }
        public override int Count { get { return m_objects.Count; } }
        public override Java.Lang.Object GetItem(int position) { return JavaHolder.Wrap(m_objects[position]); }
        public override long GetItemId(int position) { return position; }

        void Changed() { NotifyDataSetChanged(); }

        IList Target { get { return m_original ?? m_objects; } }
        internal void AddItem(object item) { Taking(item).Add(item); Changed(); }
        internal void InsertItem(object item, int index) { Taking(item).Insert(index, item); Changed(); }

        /// <summary>The list that takes an item: Java's list takes any object, so a typed list given
        /// to the adapter becomes an untyped copy when an item of another type is added.</summary>
        IList Taking(object item)
        {
            var type = Target.GetType();
            if (item != null && type.IsGenericType && !type.GetGenericArguments()[0].IsInstanceOfType(item))
            {
                if (m_original != null) m_original = new ArrayList(m_original);
                else m_objects = new ArrayList(m_objects);
            }
            return Target;
        }
        internal void RemoveItem(object item) { Target.Remove(item); Changed(); }
        internal void AddItems(IEnumerable items) { foreach (var i in items) Target.Add(i); Changed(); }
        internal int PositionOf(object item) { return m_objects.IndexOf(item); }

        public void Add(Java.Lang.Object @object) { AddItem(JavaHolder.Unwrap(@object)); }
        public void Insert(Java.Lang.Object @object, int index) { InsertItem(JavaHolder.Unwrap(@object), index); }
        public void Remove(Java.Lang.Object @object) { RemoveItem(JavaHolder.Unwrap(@object)); }
        public int GetPosition(Java.Lang.Object item) { return PositionOf(JavaHolder.Unwrap(item)); }
        public void Clear() { Target.Clear(); Changed(); }

        public void SetDropDownViewResource(int resource) { m_dropDownResource = resource; }

        public override View GetView(int position, View convertView, ViewGroup parent) { return CreateView(position, convertView, parent, m_resource); }
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) { return CreateView(position, convertView, parent, m_dropDownResource); }

        View CreateView(int position, View convertView, ViewGroup parent, int resource)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            var text = m_fieldId == 0 ? view as TextView : view.FindViewById<TextView>(m_fieldId);
            if (text == null)
                throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            var item = m_objects[position];
            var chars = item as Java.Lang.ICharSequence;
            if (chars != null) text.TextFormatted = chars; else text.Text = item == null ? "null" : item.ToString();
            return view;
        }

        /// <summary>Keeps the items whose text, or a word of it, starts with the constraint
        /// (ignoring case); an empty constraint gives all items back.</summary>
        public virtual Filter Filter { get { return new ArrayFilter(this); } }

        sealed class ArrayFilter : Filter
        {
            readonly ArrayAdapter m_adapter;

            public ArrayFilter(ArrayAdapter adapter) { m_adapter = adapter; }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                if (m_adapter.m_original == null) m_adapter.m_original = new ArrayList(m_adapter.m_objects);
                var values = new ArrayList();
                string prefix = constraint == null ? "" : constraint.ToString().ToLowerInvariant();
                foreach (var item in m_adapter.m_original)
                {
                    string text = (item == null ? "null" : item.ToString()).ToLowerInvariant();
                    if (prefix.Length == 0 || text.StartsWith(prefix) || Array.Exists(text.Split(' '), w => w.StartsWith(prefix)))
                        values.Add(item);
                }
                return new FilterResults { Count = values.Count, Values = new JavaHolderList(values) };
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                m_adapter.m_objects = ((JavaHolderList)results.Values).Items;
                if (results.Count > 0) m_adapter.NotifyDataSetChanged(); else m_adapter.NotifyDataSetInvalidated();
            }

            sealed class JavaHolderList : Java.Lang.Object
            {
                public JavaHolderList(IList items) { Items = items; }
                public IList Items { get; private set; }
            }
        }
    }
}
