/*
 * The shared base for the app's screens, which puts a header bar with Home, Messages, Scan and
 * Orders buttons into each screen and passes the user's navigation choice back up a stack of open
 * forms. Pressing a header button stores an EDialogResult and closes the form. When a child form
 * was opened through CreateFormAndHandleHeader, its parent copies that result in SubformClosed and
 * closes itself too, until the form that matches the choice is on top. Subclasses supply their tag
 * through aFormTag and can stop the default Scan handling by overriding OnBarcodeScanClicked.
 */
using System;
using GUILayer;
using System.Threading;
using System.Collections.Generic;
using DatabaseLib;
using ThreadInterface;

namespace DalsaTor
{
    public abstract class FormWithHeader : PIForm
    {
        /// <summary>
        /// Which header button ended a form; a parent reads the child's value in SubformClosed to
        /// decide whether it must close as well.
        /// </summary>
        public enum EDialogResult
        {
            None,
            Home,
            Scan,
            Messages,
            Orders,
        }

        /// <summary>
        /// Stays None until a header button is pressed or a child's result is copied in by
        /// SubformClosed.
        /// </summary>
        private EDialogResult m_eDialogResult = EDialogResult.None;

        public List<COrder> pxlOrders;

        public EDialogResult peDialogResult
        {
            get { return m_eDialogResult; }
        }
        public frmBarcode bar;

        public frmBarcodeFocus barFocus;

        public COrder pOrder;

        public override int FormTag
        {
            get
            {
                return this.aFormTag;
            }
        }

        /// <summary>
        /// Each subclass gives its own tag, and FormTag simply passes it on.
        /// </summary>
        public abstract int aFormTag { get; }

        public override void InitForm()
        {
            PIContainer header = GetControl<PIContainer>("headerspace");
			InsertLayout (header, "header");

			PIButton btnHome = GetControl<PIButton>("btnHome");
			PIButton btnMessages = GetControl<PIButton>("btnMessages");
            PIButton btnScan = GetControl<PIButton>("btnScan");
            PIButton btnOrders = GetControl<PIButton>("btnOrders");


            // A screen of the button's own section gets the highlighted background and no Click
            // handler, so tapping its own section does nothing; every other screen wires the
            // button to navigate.
            if (this is frmOrders || this is frmOrderDetail || this is frmPackage)
                btnOrders.SetBackgroundResource(PIResourceExternal.GetIdForResource("button_orange_right"));
            else
                btnOrders.Click += new EventHandler(btnOrders_Click);

            if (this is frmMessages || this is frmNewMessage)
                btnMessages.SetBackgroundResource(PIResourceExternal.GetIdForResource("button_orange"));
            else
                btnMessages.Click += new EventHandler(btnMessages_Click);

            if (this is frmScanDetails_PUS || this is frmScanDetails_SG || this is frmScanResult)
                btnScan.SetBackgroundResource(PIResourceExternal.GetIdForResource("button_orange_right"));
            else
                btnScan.Click += new EventHandler(btnScan_Click);

            // Home is wired on every form, since no screen here counts as the home screen.
            btnHome.Click += new EventHandler(btnHome_Click);

            // If the driver or its settings cannot be read, the exception is ignored and the Scan
            // button keeps the visibility set by the layout.
            try
            {
                btnScan.pbVisible = CDriver.GetCurrentDriver().pGeneralSettings.pbUseScanner;
            }
            catch(Exception)
            {
                
            }
        }

        void btnScan_Click(object sender, EventArgs e)
        {
            bool bDefaultScan = false;
            // A subclass can set bDefaultScan to false and handle the tap itself; the form then
            // stays open and no Scan result is set.
            OnBarcodeScanClicked(out bDefaultScan);
            if (bDefaultScan)
            {
                m_eDialogResult = EDialogResult.Scan;
                // Close gets true only when the parent is the main menu or its overlay variant.
                Close(this.pParentForm is frmMainMenu || this.pParentForm is frmMainMenuWithOverlay);
            }
        }

        protected virtual void OnBarcodeScanClicked(out bool bDefaultScan)
        {
            bDefaultScan = true;
        }

        /// <summary>
        /// PIType must derive from FormWithHeader: the as-cast otherwise gives null and the event
        /// subscription throws. Only forms created here report their result back through
        /// SubformClosed.
        /// </summary>
        protected PIForm CreateFormAndHandleHeader(Type PIType)
        {
            FormWithHeader newForm = CreateForm(PIType) as FormWithHeader;
            newForm.FormClosed += new EventHandler(SubformClosed);

            return newForm;
        }

        void SubformClosed(object sender, EventArgs e)
        {
            try
            {
                FormWithHeader form = sender as FormWithHeader;
                // The child's result becomes this form's result, so when this form closes, its own
                // parent sees the same choice and the close runs on up the chain.
                m_eDialogResult = form.m_eDialogResult;

                if (m_eDialogResult == EDialogResult.Home || m_eDialogResult == EDialogResult.Messages)
                {
                    // Under a scan result screen the parent is closed instead of this form.
                    if (this.pParentForm is frmScanResult)
                    {
                        this.pParentForm.Close(false);
                    }
                    else
                    {
                        this.Close(this.pParentForm is frmMainMenu || this.pParentForm is frmMainMenuWithOverlay);
                    }
                }
                // For Orders the chain stops at frmOrders: every other form closes itself, and
                // frmOrders stays open to show the list.
                if (m_eDialogResult == EDialogResult.Orders && !(this is frmOrders))
                {
                    this.Close(this.pParentForm is frmOrders);
                }
                if (m_eDialogResult == EDialogResult.Scan && !(this is frmScanResult))
                {
                    // An order detail opened from a scan result closes that parent and, through
                    // HandleFormClosed, restarts the scanner on the main menu overlay once the
                    // parent has gone.
                    if (this.pParentForm is frmScanResult && this is frmOrderDetail)
                    {
                        this.pParentForm.FormClosed += HandleFormClosed;
                        this.pParentForm.Close(false);
                    }
                    else
                    {
                        this.Close(this.pParentForm is frmMainMenu);
                    }
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("Eror close subform" + ex.Message);
            }
        }

        void HandleFormClosed(object sender, EventArgs e)
        {
            // Runs after the parent scan result form has closed; it acts only when the top form is
            // then the main menu with overlay.
            if (pTopForm is frmMainMenuWithOverlay)
            {
                ((frmMainMenuWithOverlay)pTopForm).CallScanner();
            }
        }

        void btnHome_Click(object sender, EventArgs e)
        {
            m_eDialogResult = EDialogResult.Home;
            this.Close(this.pParentForm is frmMainMenu || this.pParentForm is frmMainMenuWithOverlay);//Main menu or Main Menu overlay
        }

        void btnOrders_Click(object sender, EventArgs e)
        {
            m_eDialogResult = EDialogResult.Orders;
            this.Close(this.pParentForm is frmOrders);
        }

        void btnMessages_Click(object sender, EventArgs e)
        {
            m_eDialogResult = EDialogResult.Messages;
            this.Close(this.pParentForm is frmMessages);
        }

        /// <summary>
        /// Both thread lists are the application-wide ones, so every header form reports the same
        /// threads.
        /// </summary>
        public override List<Thread> AllApplicationThreads()
        {
            return DalsaTor.Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return DalsaTor.Application.allWorkerThreads;
        }
    }
}
