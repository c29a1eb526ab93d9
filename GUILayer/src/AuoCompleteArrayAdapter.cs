/*
 * Adapts a list of PIAutoCompleteItem<int> entries for an autocomplete view and filters them by
 * the typed text. The constructor copies the matching entries into a separate snapshot list, and
 * every read of Filter hands that snapshot and this adapter to a new filter. The filter finds
 * entries whose visible text contains the typed text, ignoring case, and ranks them. Its publish
 * step then clears this adapter and re-adds either the ranked entries or, when none were stored,
 * the whole snapshot, and notifies the view. Because the snapshot is its own list, clearing the
 * adapter never shrinks the set that later filters search.
 */
using Android.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Android.Content;

namespace GUILayer
{
    public class AuoCompleteArrayAdapter<T> : ArrayAdapter
    {
        /** 
        * Classvariable used to store the content of the AutoCopleteArray 
        */
        private List<PIAutoCompleteItem<int>> m_objects;

        /// <summary>
        /// Default Constrcutor
        /// </summary>
        public AuoCompleteArrayAdapter(Android.Content.Context context, int textviewId, System.Collections.IList objects) : base(context, textviewId, objects)
        {
            System.Collections.IList objs = (System.Collections.IList)objects;
            // OfType keeps only elements that are PIAutoCompleteItem<int> and drops nulls and any
            // other type, so the filter never sees them even though the base adapter was given the
            // full list.
            m_objects = new List<PIAutoCompleteItem<int>>(objs.OfType<PIAutoCompleteItem<int>>());
        }

        /// <summary>
        /// OVerride the Method that creates the Cell View
        /// </summary>
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // The base adapter builds or reuses the row view and sets its text from the item's
            // ToString.
            Android.Views.View v = base.GetView(position, convertView, parent);

            // A position of -1 stands for no entry: the text is blanked and the fixed hint is
            // shown instead, assuming the row view is itself a TextView.
            if (position == -1)
            {
                (v as TextView).Text = "";
                (v as TextView).Hint = "BUCHUNGSKONTO EINGEBEN ...";
            }
            return v;
        }

        /// <summary>
        /// The Overriden Filter Attribute of the Adapter used to Filter the List
        /// </summary>
        public override Android.Widget.Filter Filter
        {
            get
            {
                // Each read returns a new filter, so each filter's suggestions list starts empty
                // and is not shared with any other filter.
                return new AutoCompleteNameFilter(m_objects, this);
            } 
        }

        ///Overridden Count Attribute of the Adapter 
        public override int Count
        {
            get
            {
                return base.Count;      
            }
        }
        
        /// <summary>
        /// Subclass of the  Android List Filter in order 
        /// to implement a Autocomplete function in the AutoCompleteListView
        /// </summary>
        private class AutoCompleteNameFilter : Android.Widget.Filter
        {
            /// <summary>
            /// The full snapshot passed in; filtering reads it and never changes it.
            /// </summary>
            private List<PIAutoCompleteItem<int>> itemAll;
            /// <summary>
            /// Holds the last ranked matches; Android calls PerformFiltering on a worker thread and
            /// PublishResults on the UI thread, and this field carries the matches from the first
            /// to the second.
            /// </summary>
            private List<PIAutoCompleteItem<int>> suggestions;

            /// <summary>
            /// The adapter whose items PublishResults replaces.
            /// </summary>
            private AuoCompleteArrayAdapter<T> m_adapter;

            public AutoCompleteNameFilter(List<PIAutoCompleteItem<int>> items, AuoCompleteArrayAdapter<T> adapter)
            {
                itemAll = items;
                m_adapter = adapter;
            }

            public string convertResultToString(object resultValue)
            {
                return ((PIAutoCompleteItem<T>)resultValue).psVisibleValue;
            }
            
            /// <summary>
            /// Implements the PerformFiltering method, that returns 
            /// the FilterResults
            /// </summary>
            protected override Android.Widget.Filter.FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {


                // A null constraint means there is no text to match: the else branch returns every
                // snapshot entry and leaves suggestions empty.
                if (constraint != null)
                {
                    if (suggestions == null)
                        suggestions = new List<PIAutoCompleteItem<int>>();
                    suggestions.Clear();

                    List<PIAutoCompleteItem<int>> itemsTmp = new List<PIAutoCompleteItem<int>>();

                    // Case-insensitive substring test; an empty constraint matches every entry.
                    foreach (PIAutoCompleteItem<int> item in itemAll)
                    {
                        if (item.psVisibleValue.ToLower().Contains(constraint.ToString().ToLower()))
                        {
                            itemsTmp.Add(item);
                        }
                    }

                    // Ranks entries that start with the text (key 0) before those that only
                    // contain it (key 1), then alphabetically by lowercase text. Example with
                    // "ba": "Bank" starts with it and comes first, "Abacus" only contains it and
                    // follows, and "Cab" was already dropped in the loop.
                    suggestions = itemsTmp.Where(x => x.psVisibleValue.ToLower().Contains(constraint.ToString().ToLower())).OrderBy(x => x.psVisibleValue.ToLower().StartsWith(constraint.ToString().ToLower()) ? 0 : 1).ThenBy(x => x.psVisibleValue.ToLower()).ToList();


                    FilterResults results = new FilterResults();
                    // Values hold Java strings of the visible texts, but PublishResults uses only
                    // Count from the results and takes the items themselves from suggestions.
                    Java.Lang.Object[] objects = new Java.Lang.Object[suggestions.Count];
                    for (int i = 0; i < suggestions.Count; i++)
                        objects[i] = new Java.Lang.String(suggestions[i].psVisibleValue);
                    results.Values = objects;
                    results.Count = suggestions.Count;
                    return results;
                }
                else
                {
                    if (suggestions == null)
                        suggestions = new List<PIAutoCompleteItem<int>>();
                    suggestions.Clear();

                    FilterResults nullResults = new FilterResults();
                    Java.Lang.Object[] objects = new Java.Lang.Object[itemAll.Count];
                    for (int i = 0; i < itemAll.Count; i++)
                        objects[i] = new Java.Lang.String(itemAll[i].psVisibleValue);
                    nullResults.Values = objects;
                    nullResults.Count = itemAll.Count;
                    return nullResults;
                }
            }

            /// <summary>
            /// Overrides the Method used to publish the Results of the FileringPerformance
            /// </summary>
            protected override void PublishResults(Java.Lang.ICharSequence constraint, Android.Widget.Filter.FilterResults results)
            {
                // With null or zero-count results nothing changes, so the adapter keeps the
                // entries from the previous publish.
                if (results != null && results.Count > 0)
                {
                    // we have filtered results
                    m_adapter.Clear();
                    // An empty suggestions list with a positive count comes from the
                    // null-constraint branch, so the whole snapshot is shown.
                    if (suggestions.Count == 0)
                    {
                        foreach (PIAutoCompleteItem<int> a in itemAll)
                        {
                            // add filtered result to data
                            m_adapter.Add(a);
                        }
                    }
                    else
                    {
                        try
                        {

                            foreach (PIAutoCompleteItem<int> a in suggestions)
                            {
                                // add filtered result to data
                                m_adapter.Add(a);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    m_adapter.NotifyDataSetChanged();

                    //notify the adapter that data has changed
                }

            }

        }


    }
}
