/*
 * A form with tag 104 that fills a PIGallery control with the image URLs in pImageUrls. The list
 * must be assigned, directly or through FillGallery, before InitForm, because only InitForm passes
 * it to the gallery.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using GUILayer;
using DatabaseLib;
using System.Collections.Generic;
using ThreadInterface;
using System.Threading;

namespace DalsaTor
{
    public class frmGallery : PIForm
    {
        private PIImage imageView;
        public List<string> pImageUrls { get; set; }
        private int count = 1;


        public override void InitForm()
        {
            PIGallery gallery = GetControl<PIGallery>("gallerylayout");
            gallery.initLayout("gallery");
            gallery.FillGallery(pImageUrls);
        }

        public override int FormTag
        {
            get { return 104; }
        }

        /// <summary>
        /// Stores the caller's list itself, so the fresh list created on the line before is
        /// replaced at once. Calling this after InitForm does not refresh the gallery.
        /// </summary>
        public void FillGallery(List<string> galleryImages)
        {
            pImageUrls = new List<string>();
            pImageUrls = galleryImages;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
    }
}
