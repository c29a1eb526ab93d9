using System;
using GUILayer;

namespace GUILayer
{
    /// <summary>
    /// An attribute used to link PIForm derivatives with an activity
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class LinkedPIForm : Attribute
    {
        /// <summary>
        /// The PIForm derivative
        /// </summary>
        public Type PIForm { get; set; }
    }
}
