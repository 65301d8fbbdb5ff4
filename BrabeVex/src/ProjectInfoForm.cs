/*
 * A modal dialog that edits a Project's name, number, site address and its user and install
 * companies. Load copies the project's values into the controls and removes both estimate tabs, so
 * only the customer tab shows. The company buttons write to Project as soon as they are clicked.
 * The name, number and site address are written only in FormClosing, and only when the dialog is
 * not closing with Cancel and the checks pass. The rent/sell, discount and price handlers keep the
 * estimate controls consistent with one another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Welrotix.Lib;


namespace BrabeVex
{
	public class ProjectInfoForm : Form
	{
		private Button btOK;
		private Button btCancel;
        private IContainer components;
        private Label lbProjectName;
        private Label lbUserCompany;
        private Label lbAddress;
        private Label lbZip;
        private Label lbCity;
        private Label lbCountry;
		/// <summary>
		/// The site address boxes are public, so other code can reach them. Load fills them and
		/// FormClosing reads them back into Project.SiteAddress.
		/// </summary>
		public TextBox tbZip;
		public TextBox tbAddress;
		public TextBox tbCity;
		public TextBox tbProjectName;
		public TextBox tbCountry;
        private Label lbInstallCompany;
        private TextBox tbProjectNumber;
        private Label lbProjectNumber;
        private Label lbRequired;
        private RadioButton rbRent;
        private RadioButton rbSell;
        private TextBox tbPrice;
        private Label lbPrice;
        private Label lbDiscount;
        private GroupBox gbProject;
        private TextBox tbTransportPrice;
        private Label lbTransportPrice;
        private Label lbTransportType;
        private TextBox tbOutsideRentalPeriod;
        private Label lbOutsideRentalPeriod;
        private TextBox tbRentalPeriod;
        private Label lbRentalPeriod;
        private TextBox tbAdvance;
        private Label lbAdvance;
        private TextBox tbWarrantyDeposit;
        private Label lbWarrantyDeposit;
        private TextBox tbDelay;
        private Label lbDelay;
        private TextBox tbRentNumber;
        private Label lbNbRent;
        private Label lbPayment;
        private TextBox tbEstimateValidity;
        private Label lbEstimateValidity;
        private TextBox tbRentPrice;
        private Label lbRent;
        /// <summary>
        /// Discount and tbPrice exclude each other: a nonzero discount disables the price box, and
        /// typing a price resets the discount to zero and locks it.
        /// </summary>
        private NumericUpDown nudDiscount;
        private Label lbDiscountPercent;
        private RadioButton rbNoFixedCost;
        private RadioButton rbFixedCost;
        /// <summary>
        /// Holds the customer tab and the two estimate tabs. Load removes the estimate tabs, but
        /// their objects stay in fields so cbIncludeBusinessProposal_CheckedChanged can add them
        /// again.
        /// </summary>
        private TabControl tcProjectInformation;
        private TabPage tpCustomer;
        private TabPage tpEstimate;
        private Panel pnRentOrSell;
        private Panel pnFixedCost;
        private CheckBox cbIncludeBusinessProposal;
        private TabPage tpEstimateText;
        private RichTextBox rtbEstimateText;
        private ToolTip toolTip;
        private ComboBox cbPayment;
        private GroupBox gbRentalPeriod;
        private Label lbRentalperiodUnit;
        private GroupBox gbTransport;
        private ComboBox cbTransport;
        private Label lbTransportUnit;
        private GroupBox gbFunding;
        private Label lbFundingUnit;
        private GroupBox gbWarranty;
        private Label lbAdvanceUnit;
        private Label lbWarrantyUnit;
        private Label lbPriceUnit;
        private GroupBox gbFixedCost;
        private GroupBox gbBusinessProposalType;
        private Button btUserCompany;
        private TextBox tbUserCompany;
        private TextBox tbInstallCompany;
        private Button btInstallCompany;
        private TextBox tbReceiver;
        private Label lbReceiver;
        private GroupBox gbPrice;
        private GroupBox gbPayment;
        private Button btDelInstallCompany;
        private Button btDelUserCompany;

		/// <summary>
		/// The instance given to the constructor, edited in place rather than copied. Callers read
		/// their changes from the same object.
		/// </summary>
		public Project Project { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectInfoForm"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
		public ProjectInfoForm(Project project)
		{
			InitializeComponent();

			// Load reads Project, so the project must be set here before the form is shown.
			this.Project = project;
		}

        private void ProjectInfoForm_Load(object sender, EventArgs e)
        {
            tbProjectName.Text = Project.Name;
            // A project with no number gets a proposed next number in the box. It is stored only
            // if the dialog later closes with OK.
            tbProjectNumber.Text = string.IsNullOrEmpty(Project.Number) ? Estimate.getNextNumberproject() : Project.Number;

            // Removing the pages hides them but does not dispose them. The hidden checkbox is the
            // only path that adds them back.
            tcProjectInformation.TabPages.Remove(tpEstimate);
            tcProjectInformation.TabPages.Remove(tpEstimateText);
            cbIncludeBusinessProposal.Visible = false;

            // A company shows as two lines, the street form and then the city form. A null company
            // leaves the box empty.
            var userCompanyText = new StringBuilder();
            if (Project.UserCompany != null)
            {
                userCompanyText.AppendLine(Project.UserCompany.ToString(Address.Options.Street));
                userCompanyText.AppendLine(Project.UserCompany.ToString(Address.Options.City));
            }
            tbUserCompany.Text = userCompanyText.ToString();

            var installCompanyText = new StringBuilder();
            if (Project.InstallCompany != null)
            {
                installCompanyText.AppendLine(Project.InstallCompany.ToString(Address.Options.Street));
                installCompanyText.AppendLine(Project.InstallCompany.ToString(Address.Options.City));
            }
            tbInstallCompany.Text = installCompanyText.ToString();

            if (Project.SiteAddress != null)
            {
                // The street is stored with "\n" separators and converted to Environment.NewLine
                // for the multiline box. For example, "1 Rue\nBât B" shows as two lines.
                // FormClosing reverses the conversion.
                tbAddress.Text = string.IsNullOrEmpty(Project.SiteAddress.Street)
                                     ? ""
                                     : Project.SiteAddress.Street.Replace("\n", Environment.NewLine);
                tbZip.Text = Project.SiteAddress.Zip;
                tbCity.Text = Project.SiteAddress.City;
                tbCountry.Text = Project.SiteAddress.Country;
            }
        }

        /// <summary>
        /// Validates the fields and writes them into Project. Setting e.Cancel keeps the dialog
        /// open with focus on the box that failed.
        /// </summary>
        private void ProjectInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A Cancel result leaves Project's name, number and address untouched. Company changes
            // made through the buttons are already applied and stay.
            if (this.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            // Only null or empty is rejected, so a name made only of spaces passes this check.
            if (string.IsNullOrEmpty(this.tbProjectName.Text))
            {
                MessageBox.Show(string.Format(BrabeVexStrings.NeedName, BrabeVexStrings.TheProject), BrabeVexStrings.RequiredField, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbProjectName.Focus();
                e.Cancel = true;
                return;
            }

            // The limit is 25 characters: a 25-character name is accepted and a 26-character one
            // is refused. The number check below allows at most 15.
            if (tbProjectName.Text.Length > 25)
            {
                Messages.Stop(string.Format(BrabeVexStrings.ProjectNameLength,25));
                tbProjectName.Focus();
                e.Cancel = true;
                return;
            }
            if (tbProjectNumber.Text.Length > 15)
            {
                Messages.Stop(string.Format(BrabeVexStrings.ProjectNumberLength, 15));
                tbProjectNumber.Focus();
                e.Cancel = true;
                return;
            }
            // These writes come after every check, so a refused close changes nothing here.
            Project.Name = this.tbProjectName.Text;
            // An empty number is stored as null. The next Load then proposes a fresh number again.
            Project.Number = tbProjectNumber.Text != "" ? tbProjectNumber.Text : null;
            

            // Any non-empty field creates a new Address, and all four empty clears the site
            // address. Only the street is trimmed, after the line breaks are converted back to
            // "\n".
            if (tbAddress.Text != "" || tbZip.Text != "" || tbCity.Text != "" || tbCountry.Text != "")
                this.Project.SiteAddress = new Address
                                           	{
                                           		Street = tbAddress.Text.Replace(Environment.NewLine, "\n").Trim(),
                                           		Zip = tbZip.Text,
                                           		City = tbCity.Text,
                                           		Country = tbCountry.Text
                                           	};
            else
                this.Project.SiteAddress = null;

            // Marks whichever project is active as modified, which may not be the same object as
            // Project. Nothing is marked when no project is active.
            if (Application.ProjectManager.ActiveProject != null)
                Application.ProjectManager.ActiveProject.Modified = true;
        }

        /// <summary>
        /// Selling disables the rental period boxes and forces "no fixed cost". The option is
        /// checked before both radios are locked, so the group cannot be left with nothing
        /// selected.
        /// </summary>
        private void rbSell_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSell.Checked)
            {
                tbRentalPeriod.Enabled = false;              
                tbOutsideRentalPeriod.Enabled = false;
                rbNoFixedCost.Checked = true;
                rbNoFixedCost.Enabled = rbFixedCost.Enabled = false;
                // The price box is enabled only when the discount is zero. The discount is
                // unlocked only when the price is also empty.
                if (nudDiscount.Value == 0)
                {
                    tbPrice.Enabled = true;
                    if (string.IsNullOrEmpty(tbPrice.Text))
                    {
                        nudDiscount.Enabled = true;
                    }
                }
                               
            }
        }

        /// <summary>
        /// Only the newly checked button acts, because the handlers ignore the unchecked event.
        /// Choosing rent unlocks the rental and fixed-cost controls and defaults to a fixed cost.
        /// </summary>
        private void rbRent_CheckedChanged(object sender, EventArgs e)
        {
            if (rbRent.Checked)
            {
                tbRentalPeriod.Enabled = true;              
                tbOutsideRentalPeriod.Enabled = true;
                rbFixedCost.Enabled = rbNoFixedCost.Enabled = true;
                rbFixedCost.Checked = true;
            }          
        }

        private void nudDiscount_ValueChanged(object sender, EventArgs e)
        {
            // The price box is editable only when the discount is zero or less. For example, a
            // value of 5 disables it.
            this.tbPrice.Enabled = nudDiscount.Value <= 0;
        }

        private void tbPrice_TextChanged(object sender, EventArgs e)
        {
            // Resetting the discount to 0 raises nudDiscount_ValueChanged, which keeps tbPrice
            // enabled because 0 <= 0. Typing therefore does not lock the box being typed in.
            if (tbPrice.Text != string.Empty)
            {
                this.nudDiscount.Value = 0;
                this.nudDiscount.Enabled = false;
            }
            else
            {
                this.nudDiscount.Enabled = true;
            }
        }

        /// <summary>
        /// The Contains checks keep repeated toggles from adding a tab twice. Re-added tabs go to
        /// the end, estimate first and then estimate text.
        /// </summary>
        private void cbIncludeBusinessProposal_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIncludeBusinessProposal.Checked)
            {
                if (!tcProjectInformation.TabPages.Contains(tpEstimate))
                {
                    tcProjectInformation.TabPages.Add(tpEstimate);
                }

                if (!tcProjectInformation.TabPages.Contains(tpEstimateText))
                {
                    tcProjectInformation.TabPages.Add(tpEstimateText);
                }

                tcProjectInformation.SelectTab(tpEstimate);

                // With no saved insertion text, a default letter is built from a salutation, a
                // blank line and the first-page text.
                if (string.IsNullOrEmpty(this.Project.EstimateInsertionText))
                {
                    var sb = new StringBuilder();
                    sb.AppendLine(BrabeVexStrings.LetterMisters);
                    sb.AppendLine();
                    sb.AppendLine(BrabeVexStrings.LetterInsertionPageOne);
                    rtbEstimateText.Text = sb.ToString();
                }
                else
                {
                    rtbEstimateText.Text = this.Project.EstimateInsertionText;
                }
            }
            else
            {
                if (tcProjectInformation.TabPages.Contains(tpEstimate))
                {
                    tcProjectInformation.TabPages.Remove(tpEstimate);
                }

                if (tcProjectInformation.TabPages.Contains(tpEstimateText))
                {
                    tcProjectInformation.TabPages.Remove(tpEstimateText);
                }
            }
        }

        private void btUserCompany_Click(object sender, EventArgs e)
        {
            // Opens the address book in selection mode. Any result other than Cancel is taken as a
            // selection, and the form is disposed when the method ends.
            using var addressBookForm = new AddressBookForm(AddressBookForm.Mode.Selection);
            if (addressBookForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            var sb = new StringBuilder();
            sb.AppendLine(addressBookForm.SelectedAddress.ToString(Address.Options.Street));
            sb.AppendLine(addressBookForm.SelectedAddress.ToString(Address.Options.City));
            tbUserCompany.Text = sb.ToString();
            // Assigned at once, so cancelling this dialog afterwards does not undo the change.
            this.Project.UserCompany = addressBookForm.SelectedAddress;
        }

        private void btInstallCompany_Click(object sender, EventArgs e)
        {
            using var addressBookForm = new AddressBookForm(AddressBookForm.Mode.Selection);
            if (addressBookForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            var sb = new StringBuilder();
            sb.AppendLine(addressBookForm.SelectedAddress.ToString(Address.Options.Street));
            sb.AppendLine(addressBookForm.SelectedAddress.ToString(Address.Options.City));
            tbInstallCompany.Text = sb.ToString();
            this.Project.InstallCompany = addressBookForm.SelectedAddress;
        }

        private void btDelInstallCompany_Click(object sender, EventArgs e)
        {
            // Clearing also applies to Project at once, regardless of how the dialog closes.
            tbInstallCompany.Text = "";
            this.Project.InstallCompany = null;
        }

        private void btDelUserCompany_Click(object sender, EventArgs e)
        {
            tbUserCompany.Text = "";
            this.Project.UserCompany = null;
        }

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// components owns the tooltip. Disposing it releases the tooltip along with the
				// form.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectInfoForm));
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbProjectName = new System.Windows.Forms.Label();
            this.tbZip = new System.Windows.Forms.TextBox();
            this.lbUserCompany = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lbZip = new System.Windows.Forms.Label();
            this.lbCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.lbCountry = new System.Windows.Forms.Label();
            this.tbCountry = new System.Windows.Forms.TextBox();
            this.lbInstallCompany = new System.Windows.Forms.Label();
            this.tbProjectNumber = new System.Windows.Forms.TextBox();
            this.lbProjectNumber = new System.Windows.Forms.Label();
            this.lbRequired = new System.Windows.Forms.Label();
            this.rbRent = new System.Windows.Forms.RadioButton();
            this.rbSell = new System.Windows.Forms.RadioButton();
            this.lbDiscountPercent = new System.Windows.Forms.Label();
            this.nudDiscount = new System.Windows.Forms.NumericUpDown();
            this.tbRentPrice = new System.Windows.Forms.TextBox();
            this.lbRent = new System.Windows.Forms.Label();
            this.tbEstimateValidity = new System.Windows.Forms.TextBox();
            this.lbEstimateValidity = new System.Windows.Forms.Label();
            this.tbDelay = new System.Windows.Forms.TextBox();
            this.lbDelay = new System.Windows.Forms.Label();
            this.tbRentNumber = new System.Windows.Forms.TextBox();
            this.lbNbRent = new System.Windows.Forms.Label();
            this.lbPayment = new System.Windows.Forms.Label();
            this.tbAdvance = new System.Windows.Forms.TextBox();
            this.lbAdvance = new System.Windows.Forms.Label();
            this.tbWarrantyDeposit = new System.Windows.Forms.TextBox();
            this.lbWarrantyDeposit = new System.Windows.Forms.Label();
            this.tbTransportPrice = new System.Windows.Forms.TextBox();
            this.lbTransportPrice = new System.Windows.Forms.Label();
            this.lbTransportType = new System.Windows.Forms.Label();
            this.tbOutsideRentalPeriod = new System.Windows.Forms.TextBox();
            this.lbOutsideRentalPeriod = new System.Windows.Forms.Label();
            this.tbRentalPeriod = new System.Windows.Forms.TextBox();
            this.lbRentalPeriod = new System.Windows.Forms.Label();
            this.lbDiscount = new System.Windows.Forms.Label();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.lbPrice = new System.Windows.Forms.Label();
            this.gbProject = new System.Windows.Forms.GroupBox();
            this.cbIncludeBusinessProposal = new System.Windows.Forms.CheckBox();
            this.rbNoFixedCost = new System.Windows.Forms.RadioButton();
            this.rbFixedCost = new System.Windows.Forms.RadioButton();
            this.tcProjectInformation = new System.Windows.Forms.TabControl();
            this.tpCustomer = new System.Windows.Forms.TabPage();
            this.btDelInstallCompany = new System.Windows.Forms.Button();
            this.btDelUserCompany = new System.Windows.Forms.Button();
            this.btInstallCompany = new System.Windows.Forms.Button();
            this.tbInstallCompany = new System.Windows.Forms.TextBox();
            this.tbUserCompany = new System.Windows.Forms.TextBox();
            this.btUserCompany = new System.Windows.Forms.Button();
            this.tpEstimate = new System.Windows.Forms.TabPage();
            this.gbPayment = new System.Windows.Forms.GroupBox();
            this.tbReceiver = new System.Windows.Forms.TextBox();
            this.lbReceiver = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.gbPrice = new System.Windows.Forms.GroupBox();
            this.lbPriceUnit = new System.Windows.Forms.Label();
            this.gbFixedCost = new System.Windows.Forms.GroupBox();
            this.pnFixedCost = new System.Windows.Forms.Panel();
            this.gbBusinessProposalType = new System.Windows.Forms.GroupBox();
            this.pnRentOrSell = new System.Windows.Forms.Panel();
            this.gbWarranty = new System.Windows.Forms.GroupBox();
            this.lbWarrantyUnit = new System.Windows.Forms.Label();
            this.lbAdvanceUnit = new System.Windows.Forms.Label();
            this.gbFunding = new System.Windows.Forms.GroupBox();
            this.lbFundingUnit = new System.Windows.Forms.Label();
            this.gbRentalPeriod = new System.Windows.Forms.GroupBox();
            this.lbRentalperiodUnit = new System.Windows.Forms.Label();
            this.gbTransport = new System.Windows.Forms.GroupBox();
            this.cbTransport = new System.Windows.Forms.ComboBox();
            this.lbTransportUnit = new System.Windows.Forms.Label();
            this.tpEstimateText = new System.Windows.Forms.TabPage();
            this.rtbEstimateText = new System.Windows.Forms.RichTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscount)).BeginInit();
            this.gbProject.SuspendLayout();
            this.tcProjectInformation.SuspendLayout();
            this.tpCustomer.SuspendLayout();
            this.tpEstimate.SuspendLayout();
            this.gbPayment.SuspendLayout();
            this.gbPrice.SuspendLayout();
            this.gbFixedCost.SuspendLayout();
            this.pnFixedCost.SuspendLayout();
            this.gbBusinessProposalType.SuspendLayout();
            this.pnRentOrSell.SuspendLayout();
            this.gbWarranty.SuspendLayout();
            this.gbFunding.SuspendLayout();
            this.gbRentalPeriod.SuspendLayout();
            this.gbTransport.SuspendLayout();
            this.tpEstimateText.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // lbProjectName
            // 
            resources.ApplyResources(this.lbProjectName, "lbProjectName");
            this.lbProjectName.Name = "lbProjectName";
            // 
            // tbZip
            // 
            resources.ApplyResources(this.tbZip, "tbZip");
            this.tbZip.Name = "tbZip";
            // 
            // lbUserCompany
            // 
            resources.ApplyResources(this.lbUserCompany, "lbUserCompany");
            this.lbUserCompany.Name = "lbUserCompany";
            // 
            // lbAddress
            // 
            resources.ApplyResources(this.lbAddress, "lbAddress");
            this.lbAddress.Name = "lbAddress";
            // 
            // tbAddress
            // 
            this.tbAddress.AcceptsReturn = true;
            resources.ApplyResources(this.tbAddress, "tbAddress");
            this.tbAddress.Name = "tbAddress";
            // 
            // lbZip
            // 
            resources.ApplyResources(this.lbZip, "lbZip");
            this.lbZip.Name = "lbZip";
            // 
            // lbCity
            // 
            resources.ApplyResources(this.lbCity, "lbCity");
            this.lbCity.Name = "lbCity";
            // 
            // tbCity
            // 
            resources.ApplyResources(this.tbCity, "tbCity");
            this.tbCity.Name = "tbCity";
            // 
            // tbProjectName
            // 
            resources.ApplyResources(this.tbProjectName, "tbProjectName");
            this.tbProjectName.Name = "tbProjectName";
            // 
            // lbCountry
            // 
            resources.ApplyResources(this.lbCountry, "lbCountry");
            this.lbCountry.Name = "lbCountry";
            // 
            // tbCountry
            // 
            resources.ApplyResources(this.tbCountry, "tbCountry");
            this.tbCountry.Name = "tbCountry";
            // 
            // lbInstallCompany
            // 
            resources.ApplyResources(this.lbInstallCompany, "lbInstallCompany");
            this.lbInstallCompany.Name = "lbInstallCompany";
            // 
            // tbProjectNumber
            // 
            resources.ApplyResources(this.tbProjectNumber, "tbProjectNumber");
            this.tbProjectNumber.Name = "tbProjectNumber";
            // 
            // lbProjectNumber
            // 
            resources.ApplyResources(this.lbProjectNumber, "lbProjectNumber");
            this.lbProjectNumber.Name = "lbProjectNumber";
            // 
            // lbRequired
            // 
            resources.ApplyResources(this.lbRequired, "lbRequired");
            this.lbRequired.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbRequired.Name = "lbRequired";
            // 
            // rbRent
            // 
            resources.ApplyResources(this.rbRent, "rbRent");
            this.rbRent.Checked = true;
            this.rbRent.Name = "rbRent";
            this.rbRent.TabStop = true;
            this.rbRent.UseVisualStyleBackColor = true;
            this.rbRent.CheckedChanged += new System.EventHandler(this.rbRent_CheckedChanged);
            // 
            // rbSell
            // 
            resources.ApplyResources(this.rbSell, "rbSell");
            this.rbSell.Name = "rbSell";
            this.rbSell.UseVisualStyleBackColor = true;
            this.rbSell.CheckedChanged += new System.EventHandler(this.rbSell_CheckedChanged);
            // 
            // lbDiscountPercent
            // 
            resources.ApplyResources(this.lbDiscountPercent, "lbDiscountPercent");
            this.lbDiscountPercent.Name = "lbDiscountPercent";
            // 
            // nudDiscount
            // 
            resources.ApplyResources(this.nudDiscount, "nudDiscount");
            this.nudDiscount.Name = "nudDiscount";
            this.nudDiscount.ValueChanged += new System.EventHandler(this.nudDiscount_ValueChanged);
            // 
            // tbRentPrice
            // 
            resources.ApplyResources(this.tbRentPrice, "tbRentPrice");
            this.tbRentPrice.Name = "tbRentPrice";
            // 
            // lbRent
            // 
            resources.ApplyResources(this.lbRent, "lbRent");
            this.lbRent.Name = "lbRent";
            // 
            // tbEstimateValidity
            // 
            resources.ApplyResources(this.tbEstimateValidity, "tbEstimateValidity");
            this.tbEstimateValidity.Name = "tbEstimateValidity";
            // 
            // lbEstimateValidity
            // 
            resources.ApplyResources(this.lbEstimateValidity, "lbEstimateValidity");
            this.lbEstimateValidity.Name = "lbEstimateValidity";
            // 
            // tbDelay
            // 
            resources.ApplyResources(this.tbDelay, "tbDelay");
            this.tbDelay.Name = "tbDelay";
            // 
            // lbDelay
            // 
            resources.ApplyResources(this.lbDelay, "lbDelay");
            this.lbDelay.Name = "lbDelay";
            // 
            // tbRentNumber
            // 
            resources.ApplyResources(this.tbRentNumber, "tbRentNumber");
            this.tbRentNumber.Name = "tbRentNumber";
            // 
            // lbNbRent
            // 
            resources.ApplyResources(this.lbNbRent, "lbNbRent");
            this.lbNbRent.Name = "lbNbRent";
            // 
            // lbPayment
            // 
            resources.ApplyResources(this.lbPayment, "lbPayment");
            this.lbPayment.Name = "lbPayment";
            // 
            // tbAdvance
            // 
            resources.ApplyResources(this.tbAdvance, "tbAdvance");
            this.tbAdvance.Name = "tbAdvance";
            // 
            // lbAdvance
            // 
            resources.ApplyResources(this.lbAdvance, "lbAdvance");
            this.lbAdvance.Name = "lbAdvance";
            // 
            // tbWarrantyDeposit
            // 
            resources.ApplyResources(this.tbWarrantyDeposit, "tbWarrantyDeposit");
            this.tbWarrantyDeposit.Name = "tbWarrantyDeposit";
            // 
            // lbWarrantyDeposit
            // 
            resources.ApplyResources(this.lbWarrantyDeposit, "lbWarrantyDeposit");
            this.lbWarrantyDeposit.Name = "lbWarrantyDeposit";
            // 
            // tbTransportPrice
            // 
            resources.ApplyResources(this.tbTransportPrice, "tbTransportPrice");
            this.tbTransportPrice.Name = "tbTransportPrice";
            // 
            // lbTransportPrice
            // 
            resources.ApplyResources(this.lbTransportPrice, "lbTransportPrice");
            this.lbTransportPrice.Name = "lbTransportPrice";
            // 
            // lbTransportType
            // 
            resources.ApplyResources(this.lbTransportType, "lbTransportType");
            this.lbTransportType.Name = "lbTransportType";
            // 
            // tbOutsideRentalPeriod
            // 
            resources.ApplyResources(this.tbOutsideRentalPeriod, "tbOutsideRentalPeriod");
            this.tbOutsideRentalPeriod.Name = "tbOutsideRentalPeriod";
            // 
            // lbOutsideRentalPeriod
            // 
            resources.ApplyResources(this.lbOutsideRentalPeriod, "lbOutsideRentalPeriod");
            this.lbOutsideRentalPeriod.Name = "lbOutsideRentalPeriod";
            // 
            // tbRentalPeriod
            // 
            resources.ApplyResources(this.tbRentalPeriod, "tbRentalPeriod");
            this.tbRentalPeriod.Name = "tbRentalPeriod";
            // 
            // lbRentalPeriod
            // 
            resources.ApplyResources(this.lbRentalPeriod, "lbRentalPeriod");
            this.lbRentalPeriod.Name = "lbRentalPeriod";
            // 
            // lbDiscount
            // 
            resources.ApplyResources(this.lbDiscount, "lbDiscount");
            this.lbDiscount.Name = "lbDiscount";
            // 
            // tbPrice
            // 
            resources.ApplyResources(this.tbPrice, "tbPrice");
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.TextChanged += new System.EventHandler(this.tbPrice_TextChanged);
            // 
            // lbPrice
            // 
            resources.ApplyResources(this.lbPrice, "lbPrice");
            this.lbPrice.Name = "lbPrice";
            // 
            // gbProject
            // 
            resources.ApplyResources(this.gbProject, "gbProject");
            this.gbProject.Controls.Add(this.cbIncludeBusinessProposal);
            this.gbProject.Controls.Add(this.lbProjectNumber);
            this.gbProject.Controls.Add(this.tbProjectName);
            this.gbProject.Controls.Add(this.tbProjectNumber);
            this.gbProject.Controls.Add(this.lbProjectName);
            this.gbProject.Name = "gbProject";
            this.gbProject.TabStop = false;
            // 
            // cbIncludeBusinessProposal
            // 
            resources.ApplyResources(this.cbIncludeBusinessProposal, "cbIncludeBusinessProposal");
            this.cbIncludeBusinessProposal.Name = "cbIncludeBusinessProposal";
            this.cbIncludeBusinessProposal.UseVisualStyleBackColor = true;
            this.cbIncludeBusinessProposal.CheckedChanged += new System.EventHandler(this.cbIncludeBusinessProposal_CheckedChanged);
            // 
            // rbNoFixedCost
            // 
            resources.ApplyResources(this.rbNoFixedCost, "rbNoFixedCost");
            this.rbNoFixedCost.Name = "rbNoFixedCost";
            this.rbNoFixedCost.UseVisualStyleBackColor = true;
            // 
            // rbFixedCost
            // 
            resources.ApplyResources(this.rbFixedCost, "rbFixedCost");
            this.rbFixedCost.Checked = true;
            this.rbFixedCost.Name = "rbFixedCost";
            this.rbFixedCost.TabStop = true;
            this.rbFixedCost.UseVisualStyleBackColor = true;
            // 
            // tcProjectInformation
            // 
            resources.ApplyResources(this.tcProjectInformation, "tcProjectInformation");
            this.tcProjectInformation.Controls.Add(this.tpCustomer);
            this.tcProjectInformation.Controls.Add(this.tpEstimate);
            this.tcProjectInformation.Controls.Add(this.tpEstimateText);
            this.tcProjectInformation.Name = "tcProjectInformation";
            this.tcProjectInformation.SelectedIndex = 0;
            // 
            // tpCustomer
            // 
            this.tpCustomer.BackColor = System.Drawing.Color.Transparent;
            this.tpCustomer.Controls.Add(this.btDelInstallCompany);
            this.tpCustomer.Controls.Add(this.btDelUserCompany);
            this.tpCustomer.Controls.Add(this.btInstallCompany);
            this.tpCustomer.Controls.Add(this.tbInstallCompany);
            this.tpCustomer.Controls.Add(this.tbUserCompany);
            this.tpCustomer.Controls.Add(this.btUserCompany);
            this.tpCustomer.Controls.Add(this.lbCountry);
            this.tpCustomer.Controls.Add(this.lbUserCompany);
            this.tpCustomer.Controls.Add(this.tbZip);
            this.tpCustomer.Controls.Add(this.lbInstallCompany);
            this.tpCustomer.Controls.Add(this.lbAddress);
            this.tpCustomer.Controls.Add(this.tbCountry);
            this.tpCustomer.Controls.Add(this.tbAddress);
            this.tpCustomer.Controls.Add(this.lbZip);
            this.tpCustomer.Controls.Add(this.tbCity);
            this.tpCustomer.Controls.Add(this.lbCity);
            resources.ApplyResources(this.tpCustomer, "tpCustomer");
            this.tpCustomer.Name = "tpCustomer";
            // 
            // btDelInstallCompany
            // 
            resources.ApplyResources(this.btDelInstallCompany, "btDelInstallCompany");
            this.btDelInstallCompany.Name = "btDelInstallCompany";
            this.toolTip.SetToolTip(this.btDelInstallCompany, resources.GetString("btDelInstallCompany.ToolTip"));
            this.btDelInstallCompany.UseVisualStyleBackColor = true;
            this.btDelInstallCompany.Click += new System.EventHandler(this.btDelInstallCompany_Click);
            // 
            // btDelUserCompany
            // 
            resources.ApplyResources(this.btDelUserCompany, "btDelUserCompany");
            this.btDelUserCompany.Name = "btDelUserCompany";
            this.toolTip.SetToolTip(this.btDelUserCompany, resources.GetString("btDelUserCompany.ToolTip"));
            this.btDelUserCompany.UseVisualStyleBackColor = true;
            this.btDelUserCompany.Click += new System.EventHandler(this.btDelUserCompany_Click);
            // 
            // btInstallCompany
            // 
            resources.ApplyResources(this.btInstallCompany, "btInstallCompany");
            this.btInstallCompany.Name = "btInstallCompany";
            this.toolTip.SetToolTip(this.btInstallCompany, resources.GetString("btInstallCompany.ToolTip"));
            this.btInstallCompany.UseVisualStyleBackColor = true;
            this.btInstallCompany.Click += new System.EventHandler(this.btInstallCompany_Click);
            // 
            // tbInstallCompany
            // 
            resources.ApplyResources(this.tbInstallCompany, "tbInstallCompany");
            this.tbInstallCompany.Name = "tbInstallCompany";
            this.tbInstallCompany.ReadOnly = true;
            // 
            // tbUserCompany
            // 
            resources.ApplyResources(this.tbUserCompany, "tbUserCompany");
            this.tbUserCompany.Name = "tbUserCompany";
            this.tbUserCompany.ReadOnly = true;
            // 
            // btUserCompany
            // 
            resources.ApplyResources(this.btUserCompany, "btUserCompany");
            this.btUserCompany.Name = "btUserCompany";
            this.toolTip.SetToolTip(this.btUserCompany, resources.GetString("btUserCompany.ToolTip"));
            this.btUserCompany.UseVisualStyleBackColor = true;
            this.btUserCompany.Click += new System.EventHandler(this.btUserCompany_Click);
            // 
            // tpEstimate
            // 
            this.tpEstimate.BackColor = System.Drawing.Color.Transparent;
            this.tpEstimate.Controls.Add(this.gbPayment);
            this.tpEstimate.Controls.Add(this.gbPrice);
            this.tpEstimate.Controls.Add(this.gbFixedCost);
            this.tpEstimate.Controls.Add(this.gbBusinessProposalType);
            this.tpEstimate.Controls.Add(this.gbWarranty);
            this.tpEstimate.Controls.Add(this.gbFunding);
            this.tpEstimate.Controls.Add(this.gbRentalPeriod);
            this.tpEstimate.Controls.Add(this.gbTransport);
            resources.ApplyResources(this.tpEstimate, "tpEstimate");
            this.tpEstimate.Name = "tpEstimate";
            // 
            // gbPayment
            // 
            this.gbPayment.Controls.Add(this.tbReceiver);
            this.gbPayment.Controls.Add(this.lbReceiver);
            this.gbPayment.Controls.Add(this.cbPayment);
            this.gbPayment.Controls.Add(this.tbEstimateValidity);
            this.gbPayment.Controls.Add(this.lbEstimateValidity);
            this.gbPayment.Controls.Add(this.tbDelay);
            this.gbPayment.Controls.Add(this.lbDelay);
            this.gbPayment.Controls.Add(this.lbPayment);
            resources.ApplyResources(this.gbPayment, "gbPayment");
            this.gbPayment.Name = "gbPayment";
            this.gbPayment.TabStop = false;
            // 
            // tbReceiver
            // 
            resources.ApplyResources(this.tbReceiver, "tbReceiver");
            this.tbReceiver.Name = "tbReceiver";
            // 
            // lbReceiver
            // 
            resources.ApplyResources(this.lbReceiver, "lbReceiver");
            this.lbReceiver.Name = "lbReceiver";
            // 
            // cbPayment
            // 
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Items.AddRange(new object[] {
            resources.GetString("cbPayment.Items"),
            resources.GetString("cbPayment.Items1"),
            resources.GetString("cbPayment.Items2"),
            resources.GetString("cbPayment.Items3"),
            resources.GetString("cbPayment.Items4"),
            resources.GetString("cbPayment.Items5")});
            resources.ApplyResources(this.cbPayment, "cbPayment");
            this.cbPayment.Name = "cbPayment";
            // 
            // gbPrice
            // 
            this.gbPrice.Controls.Add(this.lbPrice);
            this.gbPrice.Controls.Add(this.lbDiscount);
            this.gbPrice.Controls.Add(this.tbPrice);
            this.gbPrice.Controls.Add(this.nudDiscount);
            this.gbPrice.Controls.Add(this.lbDiscountPercent);
            this.gbPrice.Controls.Add(this.lbPriceUnit);
            resources.ApplyResources(this.gbPrice, "gbPrice");
            this.gbPrice.Name = "gbPrice";
            this.gbPrice.TabStop = false;
            // 
            // lbPriceUnit
            // 
            resources.ApplyResources(this.lbPriceUnit, "lbPriceUnit");
            this.lbPriceUnit.Name = "lbPriceUnit";
            // 
            // gbFixedCost
            // 
            this.gbFixedCost.Controls.Add(this.pnFixedCost);
            resources.ApplyResources(this.gbFixedCost, "gbFixedCost");
            this.gbFixedCost.Name = "gbFixedCost";
            this.gbFixedCost.TabStop = false;
            // 
            // pnFixedCost
            // 
            resources.ApplyResources(this.pnFixedCost, "pnFixedCost");
            this.pnFixedCost.Controls.Add(this.rbFixedCost);
            this.pnFixedCost.Controls.Add(this.rbNoFixedCost);
            this.pnFixedCost.Name = "pnFixedCost";
            // 
            // gbBusinessProposalType
            // 
            this.gbBusinessProposalType.Controls.Add(this.pnRentOrSell);
            resources.ApplyResources(this.gbBusinessProposalType, "gbBusinessProposalType");
            this.gbBusinessProposalType.Name = "gbBusinessProposalType";
            this.gbBusinessProposalType.TabStop = false;
            // 
            // pnRentOrSell
            // 
            resources.ApplyResources(this.pnRentOrSell, "pnRentOrSell");
            this.pnRentOrSell.Controls.Add(this.rbRent);
            this.pnRentOrSell.Controls.Add(this.rbSell);
            this.pnRentOrSell.Name = "pnRentOrSell";
            // 
            // gbWarranty
            // 
            this.gbWarranty.Controls.Add(this.lbWarrantyUnit);
            this.gbWarranty.Controls.Add(this.lbAdvanceUnit);
            this.gbWarranty.Controls.Add(this.lbWarrantyDeposit);
            this.gbWarranty.Controls.Add(this.tbWarrantyDeposit);
            this.gbWarranty.Controls.Add(this.lbAdvance);
            this.gbWarranty.Controls.Add(this.tbAdvance);
            resources.ApplyResources(this.gbWarranty, "gbWarranty");
            this.gbWarranty.Name = "gbWarranty";
            this.gbWarranty.TabStop = false;
            // 
            // lbWarrantyUnit
            // 
            resources.ApplyResources(this.lbWarrantyUnit, "lbWarrantyUnit");
            this.lbWarrantyUnit.Name = "lbWarrantyUnit";
            // 
            // lbAdvanceUnit
            // 
            resources.ApplyResources(this.lbAdvanceUnit, "lbAdvanceUnit");
            this.lbAdvanceUnit.Name = "lbAdvanceUnit";
            // 
            // gbFunding
            // 
            this.gbFunding.Controls.Add(this.lbFundingUnit);
            this.gbFunding.Controls.Add(this.lbNbRent);
            this.gbFunding.Controls.Add(this.tbRentNumber);
            this.gbFunding.Controls.Add(this.lbRent);
            this.gbFunding.Controls.Add(this.tbRentPrice);
            resources.ApplyResources(this.gbFunding, "gbFunding");
            this.gbFunding.Name = "gbFunding";
            this.gbFunding.TabStop = false;
            // 
            // lbFundingUnit
            // 
            resources.ApplyResources(this.lbFundingUnit, "lbFundingUnit");
            this.lbFundingUnit.Name = "lbFundingUnit";
            // 
            // gbRentalPeriod
            // 
            this.gbRentalPeriod.Controls.Add(this.lbRentalPeriod);
            this.gbRentalPeriod.Controls.Add(this.tbRentalPeriod);
            this.gbRentalPeriod.Controls.Add(this.lbRentalperiodUnit);
            this.gbRentalPeriod.Controls.Add(this.tbOutsideRentalPeriod);
            this.gbRentalPeriod.Controls.Add(this.lbOutsideRentalPeriod);
            resources.ApplyResources(this.gbRentalPeriod, "gbRentalPeriod");
            this.gbRentalPeriod.Name = "gbRentalPeriod";
            this.gbRentalPeriod.TabStop = false;
            // 
            // lbRentalperiodUnit
            // 
            resources.ApplyResources(this.lbRentalperiodUnit, "lbRentalperiodUnit");
            this.lbRentalperiodUnit.Name = "lbRentalperiodUnit";
            // 
            // gbTransport
            // 
            this.gbTransport.Controls.Add(this.cbTransport);
            this.gbTransport.Controls.Add(this.lbTransportPrice);
            this.gbTransport.Controls.Add(this.lbTransportUnit);
            this.gbTransport.Controls.Add(this.lbTransportType);
            this.gbTransport.Controls.Add(this.tbTransportPrice);
            resources.ApplyResources(this.gbTransport, "gbTransport");
            this.gbTransport.Name = "gbTransport";
            this.gbTransport.TabStop = false;
            // 
            // cbTransport
            // 
            this.cbTransport.FormattingEnabled = true;
            this.cbTransport.Items.AddRange(new object[] {
            resources.GetString("cbTransport.Items"),
            resources.GetString("cbTransport.Items1")});
            resources.ApplyResources(this.cbTransport, "cbTransport");
            this.cbTransport.Name = "cbTransport";
            // 
            // lbTransportUnit
            // 
            resources.ApplyResources(this.lbTransportUnit, "lbTransportUnit");
            this.lbTransportUnit.Name = "lbTransportUnit";
            // 
            // tpEstimateText
            // 
            this.tpEstimateText.Controls.Add(this.rtbEstimateText);
            resources.ApplyResources(this.tpEstimateText, "tpEstimateText");
            this.tpEstimateText.Name = "tpEstimateText";
            this.tpEstimateText.UseVisualStyleBackColor = true;
            // 
            // rtbEstimateText
            // 
            this.rtbEstimateText.AcceptsTab = true;
            resources.ApplyResources(this.rtbEstimateText, "rtbEstimateText");
            this.rtbEstimateText.Name = "rtbEstimateText";
            // 
            // ProjectInfoForm
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.gbProject);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tcProjectInformation);
            this.Controls.Add(this.lbRequired);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectInfoForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.ProjectInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscount)).EndInit();
            this.gbProject.ResumeLayout(false);
            this.gbProject.PerformLayout();
            this.tcProjectInformation.ResumeLayout(false);
            this.tpCustomer.ResumeLayout(false);
            this.tpCustomer.PerformLayout();
            this.tpEstimate.ResumeLayout(false);
            this.gbPayment.ResumeLayout(false);
            this.gbPayment.PerformLayout();
            this.gbPrice.ResumeLayout(false);
            this.gbPrice.PerformLayout();
            this.gbFixedCost.ResumeLayout(false);
            this.gbFixedCost.PerformLayout();
            this.pnFixedCost.ResumeLayout(false);
            this.pnFixedCost.PerformLayout();
            this.gbBusinessProposalType.ResumeLayout(false);
            this.gbBusinessProposalType.PerformLayout();
            this.pnRentOrSell.ResumeLayout(false);
            this.pnRentOrSell.PerformLayout();
            this.gbWarranty.ResumeLayout(false);
            this.gbWarranty.PerformLayout();
            this.gbFunding.ResumeLayout(false);
            this.gbFunding.PerformLayout();
            this.gbRentalPeriod.ResumeLayout(false);
            this.gbRentalPeriod.PerformLayout();
            this.gbTransport.ResumeLayout(false);
            this.gbTransport.PerformLayout();
            this.tpEstimateText.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
