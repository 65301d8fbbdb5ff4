/*
 * Hosts a sequence of WizardPage panels above a bottom button bar and shows one page at a time.
 * The Pages collection is built lazily from child controls, and ActivatePage hides every other
 * page and docks the chosen one. Back and Next move one step through Pages. Before leaving, they
 * raise the current page's close event; going forward, the new page's show event follows its
 * activation. Terminer raises CloseFromTerminate and closes the hosting form unless a handler
 * cancels, and every button handler does nothing in design mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace Welrotix.Wizard
{
    [Designer(typeof(WizardDesigner))]
    public partial class Wizard : UserControl
    {
        
        #region Fields

        /// <summary>
        /// Page currently shown; it stays null before Load, with no pages, or after ActivatePage is
        /// given null.
        /// </summary>
        internal WizardPage _activePage;
        internal PageCollection _pages;

        #endregion

        #region Constructor

        public Wizard()
        {
     
            InitializeComponent();
 
        }

        #endregion

        #region Methodes

        internal void ActivatePage(int pageIndex)
        {
           
            // An out-of-range index is ignored, so with no pages the Load call with 0 leaves the
            // control unchanged.
            if (pageIndex < 0 || pageIndex > Pages.Count - 1)
            {
                return;
            }

            ActivatePage(Pages[pageIndex]);
                 
          
        }

        internal void ActivatePage(WizardPage page)
        {

            // Every other page is hidden first, so only one page is visible at a time.
            foreach (WizardPage other in Pages)
            {
                if (other != page)
                {
                    other.Visible = false;
                }
            }

            _activePage = page;

            if (_activePage == null)
            {
                return;
            }

            _activePage.Dock = DockStyle.Fill;
            _activePage.Visible = true;
            // Bringing the page to the front of the z-order makes it dock last, so it fills only
            // the space left above the bottom-docked button panel.
            _activePage.BringToFront();
            
      
        }

        internal void AddPage(WizardPage page)
        {
            Pages.Add(page);
            Controls.Add(page);
            UpdateButtons();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                PrevPage();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                FindForm().Close();
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                NextPage();
            }
        }

        private void btTerminate_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                CancelEventArgs args = new CancelEventArgs();

                CloseFromTerminate?.Invoke(this, args);

                if (args.Cancel)
                {
                    // The button has already given the form its OK result; it is taken back so
                    // the wizard stays open.
                    FindForm().DialogResult = DialogResult.None;
                    return;
                }

                FindForm().DialogResult = DialogResult.OK;
                FindForm().Close();
            }
        }
    
        public void NextPage()
        {
            WizardPage page = null;
            int index = Pages.IndexOf(_activePage);
            
            // -1 means no page is active, for example when Pages is empty.
            if (index == -1)            
            {
                return;
            }

            // The close event is raised before the finish check, so its handlers run on a finish
            // page too.
            _activePage.OnCloseFromNext(new PageEventArgs());

            // Next on a finish page ends the wizard with OK.
            if (_activePage.IsFinishPage)
            {
                Form frm = FindForm();
                frm.DialogResult = DialogResult.OK;
                frm.Close();
                return;
            }

            // Next does nothing on a last page that is not a finish page: with three pages at
            // index 2, index equals Count - 1.
            if (index == Pages.Count - 1)
            {
                return;
            }

            page = Pages[index + 1];
            ActivatePage(page);
            // Raised after activation, so handlers see the new page already visible.
            page.OnShowFromNext(EventArgs.Empty);
        }
     
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
                
            // Drawn on the wizard's own surface, so the text shows only where no page covers it.
            e.Graphics.DrawString("Pas de pages", Font, SystemBrushes.WindowText, Width / 2, Height / 2, format);
        }

        public void PrevPage()
        {
            WizardPage page = null;
            int index = Pages.IndexOf(_activePage);

            if (index == -1 || index == 0)
            {
                return;
            }

            _activePage.OnCloseFromBack(new PageEventArgs());
            page = Pages[index - 1];
            // Unlike Next, going back raises no show event for the page reached.
            ActivatePage(page);
        }

        internal void UpdateButtons()
        {
            // Both buttons are enabled only with two or more pages; one page leaves both disabled.
            btBack.Enabled = _pages.Count > 1;
            btNext.Enabled = _pages.Count > 1;
     
        }

        private void WizardControl_Load(object sender, EventArgs e)
        {
            ActivatePage(0);
            Form frm = FindForm();

            if (frm != null && !DesignMode)
            {
                // Making Annuler the form's cancel button lets Escape trigger the same close.
                frm.CancelButton = btCancel;
            }
        }
              
        #endregion

        #region Properties
     
        /// <summary>
        /// Raised by Terminer; setting Cancel keeps the wizard open.
        /// </summary>
        public event CancelEventHandler CloseFromTerminate;

        [Browsable(false)]
        public WizardPage Page
        {
            get { return _activePage; }
        }

        [Browsable(false)]
        public bool NextEnabled
        {
            get { return btNext.Enabled; }
            // Lets pages block forward movement, though the next AddPage call resets it through
            // UpdateButtons.
            set { btNext.Enabled = value; }
        }

        [Browsable(false)]
        public PageCollection Pages
        {
            get { 
                // Filled once from WizardPage children already present; later pages must go
                // through AddPage to keep Controls and Pages in step.
                if( _pages == null )
                {
                    _pages = new PageCollection(this);
                    foreach (Control ctl in this.Controls)
                    {
                        WizardPage page = ctl as WizardPage;

                        if (page != null)
                        {
                            _pages.Add(page);
                        }
                    }

                }

                return _pages;
            }
        }
     
        #endregion
                
    }
}
