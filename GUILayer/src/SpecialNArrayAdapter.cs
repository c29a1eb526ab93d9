/*
 * Array adapter for the search field that keeps its own copy of the items and supplies its own
 * filter. The constructor hands the list to the base adapter and copies out the
 * PISearchDropDownItem<int> entries, which alone take part in filtering. Each read of Filter
 * builds a new NameFilter over that copy. PerformFiltering picks matches on Android's filter
 * worker thread, and PublishResults then clears the adapter and refills it with the matches or the
 * full list. GetView can swap the first row's text for a title when the parent is an
 * AutoCompleteSpinner.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
using System.Linq;
using Object = Java.Lang.Object;
using String = System.String;
using ICharSequence = Java.Lang.ICharSequence;
using System;
using System.Collections;

namespace GUILayer
{
    /// <summary>
    /// Custom ArrayAdapter für die Verwendung in PISearchDropDown
    /// </summary>
    /// <typeparam name="T">Zu erwartender Datentyp des Internen Wertes des AutoCompleteTextviews</typeparam>
    public class SpecialNArrayAdapter<T> : ArrayAdapter
    {
        private List<PISearchDropDownItem<int>> m_objects;

        public SpecialNArrayAdapter(Context context, int textviewId, IList objects)
             : base(context, textviewId, (System.Collections.IList)objects)
        {
            System.Collections.IList list = objects;
            // OfType keeps only exact PISearchDropDownItem<int> entries, so a list of
            // PISearchDropDownItem<string> gives an empty copy.
            m_objects = new List<PISearchDropDownItem<int>>(list.OfType<PISearchDropDownItem<int>>());

        }

        /// <summary>
        /// Überschreibung von GetView für das Festlegen einer Festen Tabuliernummer
        /// aus http://stackoverflow.com/questions/12789090/android-adding-a-prompt-item-on-top-of-autocompletetextviews-drop-down-list-but
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The base view shows the item's ToString text. Only row 0 under an
            // AutoCompleteSpinner with a non-empty pTextTitle shows that title instead.
            View view = base.GetView(position, convertView, parent);
            if (position == 0 && parent is AutoCompleteSpinner)
            {
                var acSpinner = (AutoCompleteSpinner)parent;
                if (!string.IsNullOrEmpty(acSpinner.pTextTitle))
                {
                    ((TextView)view).Text = acSpinner.pTextTitle;
                }
            }
            return view;
        }

        public override Filter Filter
        {
            // A new filter on each read, so one filter's suggestions are not shared with the next.
            get { return new NameFilter(m_objects, this); }
        }

        /// <summary>
        /// Die Benutzerdefinierte NameFilter-Klasse für den Auto-Completion der AutoCompleteTextView
        /// </summary>
        private class NameFilter : Filter
        {
            private List<PISearchDropDownItem<int>> itemAll;
            private List<PISearchDropDownItem<int>> suggestions;
            private SpecialNArrayAdapter<T> m_adapter;

            public NameFilter(List<PISearchDropDownItem<int>> items, SpecialNArrayAdapter<T> adapter)
            {
                itemAll = items;
                m_adapter = adapter;
            }

            public string convertResultToString(object resultValue)
            {
                String phone = ((PISearchDropDownItem<T>)resultValue).psVisibleValue;
                return phone;
            }

            /// <summary>
            /// Matches by case-insensitive substring, puts texts that start with the constraint
            /// first and sorts each group alphabetically ignoring case. For example, Berlin, Elbe,
            /// Bern with "be" give Berlin, Bern, Elbe, because Elbe only contains "be".
            /// </summary>
            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                if (constraint != null)
                {
                    if (suggestions == null)
                    {
                        suggestions = new List<PISearchDropDownItem<int>>();
                    }
                    suggestions.Clear();
                    List<PISearchDropDownItem<int>> found = new List<PISearchDropDownItem<int>>();

                    foreach (var element in itemAll)
                    {
                        if (element.psVisibleValue.ToLower().Contains(constraint.ToString().ToLower()))
                        {
                            found.Add(element);
                        }
                    }
                    // Repeats the same match test on the found items, then orders them; the result
                    // replaces suggestions, which PublishResults reads.
                    suggestions = found.Where(x => x.psVisibleValue.ToLower().Contains(constraint.ToString().ToLower()))
                                            .OrderBy(x => x.psVisibleValue.ToLower().StartsWith(constraint.ToString().ToLower()) ? 0 : 1)
                                            .ThenBy(x => x.psVisibleValue.ToLower()).ToList();

                    FilterResults filterResults = new FilterResults();
                    // The results carry only the visible texts as Java strings, while
                    // PublishResults refills the adapter from the suggestions field.
                    Java.Lang.Object[] filterList = new Java.Lang.Object[suggestions.Count];

                    for (int i = 0; i < suggestions.Count; i++)
                    {
                        filterList[i] = new Java.Lang.String(suggestions[i].psVisibleValue);
                    }

                    filterResults.Values = filterList;
                    filterResults.Count = suggestions.Count;
                    return filterResults;
                }
                else
                {
                    // A null constraint returns every text and leaves suggestions empty, which
                    // sends PublishResults to the full list.
                    if (suggestions == null)
                    {
                        suggestions = new List<PISearchDropDownItem<int>>();
                    }
                    suggestions.Clear();


                    FilterResults filterResults = new FilterResults();
                    Java.Lang.Object[] filterList = new Java.Lang.Object[itemAll.Count];

                    for (int i = 0; i < itemAll.Count; i++)
                    {
                        filterList[i] = new Java.Lang.String(itemAll[i].psVisibleValue);
                    }
                    filterResults.Values = filterList;
                    filterResults.Count = itemAll.Count;
                    return filterResults;
                }

            }

            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                // Zero results leave the adapter untouched, so a constraint with no matches keeps
                // the previous rows.
                if (results != null && results.Count > 0)
                {
                    m_adapter.Clear();
                    // With a count above zero, empty suggestions can only come from a null
                    // constraint, because a non-null one reports exactly suggestions.Count.
                    if (suggestions.Count == 0)
                    {
                        //Falls es keine Eintreffer gibt leere durchsuchstring -> volle Datenliste einsetzen
                        foreach (var element in itemAll)
                        {
                            m_adapter.Add(element);
                        }
                    }
                    else
                    {
                        // Falls es Eintreffer gibt, überschreibe Datenliste
                        try
                        {
                            foreach (var element in suggestions)
                            {
                                m_adapter.Add(element);
                            }
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }

                    m_adapter.NotifyDataSetChanged();
                }
            }
        }

        public override int Count
        {
            get
            {
                return base.Count;
            }
        }


    }
}
