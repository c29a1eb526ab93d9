/*
 * Wraps an Android CheckBox view so callers read and set its checked state through pChecked;
 * PIControl.FromView creates it through the private (PIForm, View) constructor.
 */
using System.Security.Cryptography.X509Certificates;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace GUILayer
{
    public class PICheckBox: PIControl
    {
        private CheckBox pCheckBox { get { return pView as CheckBox; } }
        private PICheckBox(PIForm parent, Android.Views.View cb) : base(parent, cb) {}

        public bool pChecked
        {
            get
            {
                return this.pCheckBox.Checked;
            }
            set
            {
                this.pCheckBox.Checked = value;
            }
        }
    }
}
