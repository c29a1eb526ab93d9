/*
 * A form with tag 102 for a package unit's damage images. InitForm finds the title, save and
 * cancel controls, hooks the button handlers, then builds one DmgImage entry for each GUID in
 * pPackageUnit.pxlDmgImagesGuids with no image loaded yet. DmgImage pairs an image GUID with an
 * optional PIImage.
 */
using System;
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
using Android.Graphics;
using Android.Locations;

namespace DalsaTor
{
    public class frmDmgImagesPreview : PIForm
    {
        private PILabel lblTitle;
        private PIButton btnSave;
        private PIButton btnCancel;

        private List<DmgImage> dmgImageList;
        /// <summary>
        /// Must be set before InitForm runs, because InitImages reads its GUID list right away.
        /// </summary>
        public CPackageUnit pPackageUnit { get; set; }

        public override void InitForm()
        {
            lblTitle = GetControl<PILabel>("lblTitle");
            btnSave = GetControl<PIButton>("btnSave");
            btnCancel = GetControl<PIButton>("btnCancel");

            btnCancel.Click += btnCancel_Click;
            btnSave.Click += btnSave_Click;

            dmgImageList = new List<DmgImage>();

            InitImages();
        }

        public override int FormTag
        {
            get { return 102; }
        }

        /// <summary>
        /// Keeps the order of the unit's GUID list, and any duplicate GUIDs produce duplicate
        /// entries; every entry starts with pImage set to null.
        /// </summary>
        private void InitImages()
        {
            foreach(string imageGuid in pPackageUnit.pxlDmgImagesGuids)
            {
                dmgImageList.Add(new DmgImage { psImageGuid = imageGuid, pImage = null });
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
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

    /// <summary>
    /// Pairs a damage image's GUID with an image control that can be null until one is loaded.
    /// </summary>
    public class DmgImage
    {
        public string psImageGuid { get; set; }
        public PIImage pImage { get; set; }
    }
}
