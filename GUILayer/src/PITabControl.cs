/*
 * Builds a tab control from the child views the GUI loader gives it: either two containers (tab
 * buttons, then pages) or one container of pages without buttons. The constructor pairs the i-th
 * button with the i-th page into a PITabPage and starts with the first page active. A button click
 * finds its page by reference, makes it the only visible one, swaps every button's background and
 * raises ActivePageChanged; setting pi4ActivePage switches pages by index without raising the
 * event.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;

#endregion Using


namespace GUILayer
{
	public class PITabControl : PIContainer
	{
		#region Class PITabPage
		/// <summary>
		/// One page and its tab button; either may be null when the counts differ.
		/// </summary>
		public class PITabPage
		{
			public PIControl pTabContents { get; private set; }
			public PIButton pTabButton { get; private set; }

			internal PITabPage(PIControl Contents, PIButton Button)
			{
				pTabButton = Button;
				pTabContents = Contents;
			}

			/// <summary>
			/// The active button gets a white background and inactive ones grey; a Right-oriented
			/// button uses the plain resource names, any other orientation the "_right" variants.
			/// The page is shown or hidden through pbVisible.
			/// </summary>
			internal void SetPageActive(bool bActive)
			{
				if (pTabButton != null)
				{
					if (bActive)
					{
                        if (pTabButton.pButtonOrientation == PIButton.ETabButtonOrientation.Right)
                        {
                            pTabButton.SetNormalButtonBackgroundResource(PIResourceExternal.GetIdForResource("button_tab_white"));
                        }
                        else
                        {
                            pTabButton.SetNormalButtonBackgroundResource(PIResourceExternal.GetIdForResource("button_tab_white_right"));
                        }
					}
					else
					{
                        if (pTabButton.pButtonOrientation == PIButton.ETabButtonOrientation.Right)
                        {
                            pTabButton.SetNormalButtonBackgroundResource(PIResourceExternal.GetIdForResource("button_grey"));
                        }
                        else
                        {
                            pTabButton.SetNormalButtonBackgroundResource(PIResourceExternal.GetIdForResource("button_grey_right"));
                        }
					}
				}
				if (pTabContents != null)
				{
					pTabContents.pbVisible = bActive;
				}
			}
		}
		#endregion Class PITabPage

		#region Properties
		/// <summary>
		/// One entry per tab in child order, so a list index is the tab index.
		/// </summary>
		private List<PITabPage> m_xlPages;
		/// <summary>
		/// Stays 0 until another page is activated, matching the first page being active at
		/// construction.
		/// </summary>
		private int m_i4ActivePage = 0;
		#endregion Properties

		#region Events
		public event EventHandler ActivePageChanged;

		#endregion Events

		#region Construct / Destruct
		internal PITabControl(PIForm parent, Android.Views.View view)
			: base(parent, view)
		{
			PIControl[] xl = pControls.ToArray();
			// Zero children or more than two throw.
			if (xl.Length != 2 && xl.Length != 1)
			{ throw new CGUIException("A tab control must have one or two children"); }

			PIControl[] xlBtn;
			PIControl[] xlPage;

			bool bUsesLabels = false;

			if (xl.Length == 2)
			{
				// Both children must be containers; otherwise the as-cast yields null and the next
				// line throws NullReferenceException.
				var buttonContents = xl[0] as PIContainer;
				var pageGroup = xl[1] as PIContainer;
				xlBtn = buttonContents.pControls.ToArray();
				xlPage = pageGroup.pControls.ToArray();
				bUsesLabels = true;
			}
			else
			{ // only pages without GUI-Desginer labels
				xlPage = (xl[0] as PIContainer).pControls.ToArray();
				xlBtn = new PIControl[] { };
				bUsesLabels = false;
			}
			// A mismatch passes when either side is empty: 3 buttons and 0 pages gives Max(3, 0) =
			// 3 tabs whose contents are null.
			if (xlBtn.Length != xlPage.Length && xlPage.Length > 0 && xlBtn.Length > 0)
				throw new CGUIException("Button count does not match page count");
			
			m_xlPages = new List<PITabPage>();

			for (int i4 = 0; i4 < Math.Max(xlBtn.Length, xlPage.Length); i4++)
			{
				//for 2 tab control
				if (bUsesLabels)
				{
					// First button Left, last Right, any between Normal: three buttons give Left,
					// Normal, Right; a single button gets Left.
					if (i4 == 0)
					{
						((PIButton)xlBtn[0]).pButtonOrientation = PIButton.ETabButtonOrientation.Left;
					}
					else if ( i4 == xlBtn.Length - 1)
					{
						((PIButton)xlBtn[i4]).pButtonOrientation = PIButton.ETabButtonOrientation.Right;
					}
					else
					{
						((PIButton)xlBtn[i4]).pButtonOrientation = PIButton.ETabButtonOrientation.Normal;
					}
				}

				
				// Null when there are fewer buttons than pages at this index.
				PIButton xBtn = (i4 < xlBtn.Length) ? xlBtn[i4] as PIButton : null;

				// Builds the localization key from the button's tag; skipped when there are no
				// buttons.
				if (xlBtn.Length != 0)
				{
					xBtn.pLocalizeText = "TabButton_" + xBtn.pTabButtonTag;
				}

				PITabPage xNewPage = new PITabPage((i4 < xlPage.Length) ? xlPage[i4] as PIContainer : null, xBtn);
				// Only index 0 starts active, so the first page is visible and all others are
				// hidden.
				xNewPage.SetPageActive(i4 == 0);
				m_xlPages.Add(xNewPage);

				// add tab button click handler
				if (xBtn != null)
					xNewPage.pTabButton.Click += pTabButton_Click;
			}
		}

		#endregion Construct / Destruct

		#region Events
		/// <summary>
		/// Matches the sender by reference; the event is raised even if no page matched or the
		/// clicked page was already active.
		/// </summary>
		void pTabButton_Click(object sender, EventArgs e)
		{
			PITabPage xChangePage = m_xlPages.SingleOrDefault(page => page.pTabButton == sender);
			if (xChangePage != null)
				SetActivePage(xChangePage);

			if (ActivePageChanged != null)
				ActivePageChanged(this, new EventArgs());
		}

		/// <summary>
		/// Returns the current subscribers, or null when there are none.
		/// </summary>
		public EventHandler GetEventHandler()
		{
			return ActivePageChanged;
		}

		#endregion Events

		#region Methods


		public int pi4ActivePage
		{
			// Values at or beyond the page count are ignored; a negative value throws from the
			// list indexer. No ActivePageChanged is raised here.
			set
			{
				if (value < m_xlPages.Count)
					SetActivePage(m_xlPages[value]);
			}
			get
			{
				return m_i4ActivePage;
			}
		}
		/// <summary>
		/// Walks every page so exactly one is shown; a page not in the list hides all of them and
		/// leaves the index unchanged.
		/// </summary>
		private void SetActivePage(PITabPage ActivePage)
		{
			foreach (PITabPage xPage in m_xlPages)
			{
				xPage.SetPageActive(xPage == ActivePage);
				if (xPage == ActivePage)
					m_i4ActivePage = m_xlPages.IndexOf(xPage);
			}
		}
		#endregion Methods
	}
}
