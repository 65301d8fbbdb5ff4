using System.Collections.ObjectModel;

namespace Welrotix.Wizard
{
    /// <summary>
    /// The wizard's pages in the order Next walks them. A page added here is also added to the
    /// wizard's controls; a page added again moves to its new place instead of appearing twice.
    /// </summary>
    public class PageCollection : Collection<WizardPage>
    {
        private readonly Wizard _wizard;

        internal PageCollection(Wizard wizard)
        {
            _wizard = wizard;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
            {
                Add(page);
            }
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            int old = IndexOf(item);

            if (old != -1)
            {
                base.RemoveItem(old);

                if (old < index)
                {
                    index--;
                }
            }

            base.InsertItem(index, item);

            if (!_wizard.Controls.Contains(item))
            {
                _wizard.Controls.Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            WizardPage page = this[index];
            base.RemoveItem(index);
            _wizard.Controls.Remove(page);
        }
    }
}
