using Android.Widget;
using Android.Graphics;
using Android.Views;

namespace GUILayer
{
    /// <summary>
    /// Exposes the holder, through which the surface is drawn and its lifecycle followed.
    /// </summary>
    public class PISurfaceView : PIControl
    {
        SurfaceView pSurfaceView
        {
            get { return this.pView as SurfaceView; }
        }
        
     
        private PISurfaceView(PIForm parent, View btn)
            : base(parent, btn)
        {
            
        }
        
		public ISurfaceHolder pHolder
        {
            get{return this.pSurfaceView.Holder;}
        }
    }
}
