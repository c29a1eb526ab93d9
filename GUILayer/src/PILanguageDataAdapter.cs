using System.Collections.Generic;
using Android.Widget;
using Android;
using System.Linq;
using Android.Content;
using Android.Views;

namespace GUILayer
{
	/// <summary>
	/// Adapter that shows each language as an image; poInternalValue holds the drawable name.
	/// </summary>
	public class PILanguageDataAdapter : ArrayAdapter<PIImageComboBoxItem<string>>
    {
		public PILanguageDataAdapter(Context context, int textviewId, List<PIImageComboBoxItem<string>> objects) : base(context, textviewId, objects)
		{
            inflater = LayoutInflater.From(this.Context);
            m_objects = objects;
        }
        List<PIImageComboBoxItem<string>> m_objects;
        private LayoutInflater inflater;
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			var view = convertView;
			// A row is inflated only when none is reused; the image is set on either, so it
			// always matches the position.
			if (convertView == null)
			{
                view = inflater.Inflate(GUILayer.PIResources.GetLayoutResource("spinnerlayout_language"), null);
			}
			var imageView = (ImageView)view.FindViewById(GUILayer.PIResources.GetIdResource("imgLanguage"));
            var sResource = m_objects.ElementAt(position).poInternalValue;
            this.SetImageResource(sResource, imageView);
			return view;
		}
		
		/// <summary>
		/// Every drop-down row is inflated fresh, so its image always matches its position.
		/// </summary>
		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
		    View spinRow = inflater.Inflate(GUILayer.PIResources.GetLayoutResource("spinnerlayout_language"), null);
            var imageView = (ImageView)spinRow.FindViewById(GUILayer.PIResources.GetIdResource("imgLanguage"));
            var sResource = m_objects.ElementAt(position).poInternalValue;
            this.SetImageResource(sResource, imageView);
		    return spinRow;
		}

		public void SetImageResource(string sResource,ImageView pImage)
		{
		    // A null name clears the image instead of looking up a drawable.
		    if (sResource == null)
		    {
		        pImage.SetImageBitmap(null);
                return;
		    }
			int aResorce = GUILayer.PIResources.GetDrawableResource(sResource);
			pImage.SetImageResource(aResorce);
		}
	}
}
