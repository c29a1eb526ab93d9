/*
 * Shows one stored picture for a package unit and offers a back button that closes the form. The
 * creator must assign pPackage and pOrder before InitForm runs, because InitForm reads both; a
 * read-only order disables the delete button.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using ThreadInterface;
using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public class frmPicturePreview : PIForm
	{
		private PIImage imgPreviewPicture;
		/// <summary>
		/// This form attaches no click handler to the delete button; it only looks it up and may
		/// disable it.
		/// </summary>
		public PIButton btnPreviewDelete;

		public CPackageUnit pPackage {get;set;}
		public COrder pOrder{ get;set;}
		public bool isNormalClosing=false;


		public override void InitForm()
		{
			GetControl<PIButton> ("btnPreviewBack").Click += new EventHandler (btnPreviewBack_Click);
			btnPreviewDelete = GetControl<PIButton> ("btnPreviewDelete");

			imgPreviewPicture = GetControl<PIImage> ("imgPreviewPicture");
			// The picture is loaded only when a package and its picture guid are both set;
			// otherwise the image control stays as laid out.
			if (pPackage != null && pPackage.psPictureGuid!=null) {
				imgPreviewPicture.SetBitmapPicture (pPackage.psPictureGuid);
			}
			// pOrder is dereferenced without a check, so it must be set before InitForm.
			if (pOrder.pbReadOnly) {
				btnPreviewDelete.pbEnabled = false;
			}

		}
		public override int FormTag
		{
			get { return 105; } //PreviewPictureScreen
		}
		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}
		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		private void btnPreviewBack_Click(object sender, EventArgs e)
		{
			imgPreviewPicture = null;
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Picture preview closed"));
			Close (true);
		}
	}
}
