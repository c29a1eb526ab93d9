/*
 * Two marker attributes that PIApp reads by reflection: one selects the concrete PIApp subclass,
 * the other selects the form that starts the GUI.
 */
using System;

namespace GUILayer
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ApplicationType : System.Attribute
    {
        public ApplicationType()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class GUIEntryPointAttribute : System.Attribute
    {
        public GUIEntryPointAttribute()
        {
        }
    }
}
