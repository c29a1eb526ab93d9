/*
 * Wraps an Android ViewGroup and exposes its children as PIControl wrappers.
 */
using Android.Widget;
using System.Collections.Generic;

namespace GUILayer
{
    public class PIContainer : PIControl
    {
        internal Android.Views.ViewGroup pViewGroup { get { return pView as Android.Views.ViewGroup; } }
        internal PIContainer(PIForm parent, Android.Views.View v) : base(parent, v) {}
        public IEnumerable<PIControl> pControls
        {
            get
            {
                for (int i = 0; i < this.pViewGroup.ChildCount; i++)
                {
                    // The sequence is lazy. Each child goes through FromView, so a child that
                    // already has a wrapper comes back from the shared cache, and a view type with
                    // no known wrapper throws CGUIException.
                    yield return PIControl.FromView<PIControl>(pForm, this.pViewGroup.GetChildAt(i));
                }
            }
        }
    }
}
