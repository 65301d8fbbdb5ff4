/*
 * Gives the wizard design-time behaviour: controls can be placed on it, and an Add Page verb
 * creates a WizardPage through the designer host, adds and shows it, and reports the change inside
 * one transaction.
 */
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System;

namespace Welrotix.Wizard
{
    [Designer(typeof(WizardDesigner))]
    internal class WizardDesigner : ParentControlDesigner
    {
        public override DesignerVerbCollection Verbs
        {
            get
            {
                return new DesignerVerbCollection
                {
                    new DesignerVerb("Add Page",new EventHandler(HandleAddPage))
                };
            }
        }
     
        private void HandleAddPage(object sender, EventArgs e)
        {
            Wizard wzd = Control as Wizard;
            IDesignerHost host = (IDesignerHost)(GetService(typeof(IDesignerHost)));
            IComponentChangeService changeService = (IComponentChangeService)(GetService(typeof(IComponentChangeService)));
            // The transaction groups creation and addition, so one undo reverts the whole step.
            DesignerTransaction transaction = host.CreateTransaction("Add Page");
            // Creating the page through the host registers it, so the designer generates code for
            // it.
            WizardPage page = (WizardPage)host.CreateComponent(typeof(WizardPage));
            changeService.OnComponentChanging(wzd, null);
            wzd.AddPage(page);
            wzd.ActivatePage(page);
            changeService.OnComponentChanged(wzd, null, null, null);
            transaction.Commit();
        }

    }
}
