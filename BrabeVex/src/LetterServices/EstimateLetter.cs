/*
 * Builds the estimate letter for the active project as a MigraDoc document. MakeDoc stores the
 * active project in the project field, creates a new document, applies the base page setup, and
 * then calls DefineContentSection and DefineStyles. It writes the letter body only when the
 * project is flagged as a business proposal. The body covers the address table, the reference and
 * correspondent lines, a parts-list remark or a description of the first scaffolding, and the
 * first-page closing. After a page break come the parts list table, the price terms and the
 * acceptance block. DefineContentSection reads the project field, so it depends on MakeDoc having
 * set it first.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using BrabeVex.Documents;
using BrabeVex.PartsListTable;
using Welrotix.UnitsOfMeasure;
using System;
using System.Linq;
using System.Text;

namespace BrabeVex.LetterServices
{
    /// <summary>
    /// The migraDocDocument and section fields and DefaultPageSetup are not declared in this class,
    /// so they come from the Documents.Document base class.
    /// </summary>
    class EstimateLetter : BrabeVex.Documents.Document
    {
        /// <summary>
        /// Null until MakeDoc runs. Both MakeDoc and the DefineContentSection override dereference
        /// it without a check.
        /// </summary>
        protected Project project;

        /// <summary>
        /// Each call replaces migraDocDocument with a new document, so calling it again does not
        /// add to an earlier letter. If BusinessProposal is false, the result holds only what the
        /// setup and section calls added.
        /// </summary>
        public MigraDocCore.DocumentObjectModel.Document MakeDoc()
        {
            // The project is read once per call, so a later change of the active project does not
            // affect a document already built.
            this.project = Application.ProjectManager.ActiveProject;

            migraDocDocument = new MigraDocCore.DocumentObjectModel.Document();

            DefaultPageSetup(BrabeVexStrings.BusinessProposal, Properties.Settings.Default.EstimateWriterName, "75mm");

            // This must come after the project field is set above, because the override reads
            // project.BusinessProposal and may index Scaffoldings.
            this.DefineContentSection();
            this.DefineStyles();

            if (project.BusinessProposal)
            {
                #region En-Tête

                Table HeaderTable = migraDocDocument.LastSection.AddTable();
                HeaderTable.Borders.Visible = false;
                HeaderTable.TopPadding = 5;
                HeaderTable.BottomPadding = 5;
                // A negative left padding keeps a margin next to the centred title, as the
                // comment at the end of the line says; changing it shifts the site address box.
                HeaderTable.LeftPadding = -1; // Spécial pour laisser un bord vers la marge gauche du titre centré.
                HeaderTable.RightPadding = 5;
                HeaderTable.Borders.Color = Colors.LightGray;
                HeaderTable.Style = "Table";

                // There are three columns of 80, 20 and 80 mm, 180 mm in total. Only cells 0 and 2
                // get content and their own visible borders, so the middle column acts as an empty
                // gap between two boxed addresses while the table borders stay hidden.
                Column column = HeaderTable.AddColumn();
                column.Format.Alignment = ParagraphAlignment.Left;
                column.Width = "80mm";

                column = HeaderTable.AddColumn();
                column.Format.Alignment = ParagraphAlignment.Left;
                column.Width = "20mm";

                column = HeaderTable.AddColumn();
                column.Format.Alignment = ParagraphAlignment.Left;
                column.Width = "80mm";

                HeaderTable.Rows.Height = "25mm";
                Row row = HeaderTable.AddRow();
                row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;

                // The label and a blank line are always written. When SiteAddress is null an empty
                // string is appended instead of the address, so the box still shows its label.
                var siteAddress = new StringBuilder();
                siteAddress.AppendLine(BrabeVexStrings.SiteAdress);
                siteAddress.AppendLine("");
                var address = project.SiteAddress != null ? project.SiteAddress.ToString((Address.Options.MailingAddress)) : "";
                siteAddress.AppendLine(address);

                row.Cells[0].AddParagraph(siteAddress.ToString());
                row.Cells[0].Borders.Visible = true;

                // This is the company block: the one-line form followed by the mailing form. Both
                // parts become empty strings when UserCompany is null.
                var vellavoAddress = new StringBuilder();
                var companyName = project.UserCompany != null ? project.UserCompany.ToString(Address.Options.OneLine) : "";
                vellavoAddress.AppendLine(companyName);
                var companyAddress = project.UserCompany != null ? project.UserCompany.ToString((Address.Options.MailingAddress)) : "";
                vellavoAddress.AppendLine(companyAddress);

                row.Cells[2].AddParagraph(vellavoAddress.ToString());
                row.Cells[2].Borders.Visible = true;
                #endregion

                // This paragraph carries the bold project reference. The created-on date follows,
                // right-aligned, in the next paragraph.
                var paraDate = migraDocDocument.LastSection.AddParagraph();
                paraDate.Format.SpaceBefore = "10mm";

                string projectRef = String.Format(BrabeVexStrings.LetterProjectRef, project.Name);
                paraDate.AddFormattedText(projectRef, TextFormat.Bold);

                var paraRef = migraDocDocument.LastSection.AddParagraph();
                paraRef.Format.Alignment = ParagraphAlignment.Right;
                // The "d" pattern gives the current culture's short date form.
                var date = project.CreatedOn.ToString("d");
                paraRef.AddFormattedText(date);
                paraRef.Format.SpaceAfter = "10mm";

                var paraCorr = migraDocDocument.LastSection.AddParagraph();

                paraCorr.Format.SpaceAfter = "10mm";

                string correspondent =
                    String.Format(BrabeVexStrings.LetterCorrespondent,
                                  Properties.Settings.Default.EstimateWriterName);

                paraCorr.AddFormattedText(correspondent);

                paraCorr.AddTab();

                var paraDestin = migraDocDocument.LastSection.AddParagraph();
                paraDestin.Format.SpaceAfter = "10mm";

                string receiver = String.Format(BrabeVexStrings.LetterReceiver, project.Receiver);
                paraDestin.AddFormattedText(receiver, TextFormat.Underline);

                var paraPropo = migraDocDocument.LastSection.AddParagraph();
                paraPropo.Format.SpaceAfter = "5mm";

                paraPropo.AddText(project.EstimateInsertionText);

                // Every project type other than PartsList takes the else branch. That branch reads
                // Scaffoldings[0], so such a project needs at least one scaffolding in that list.
                if (project.Type == ProjectType.PartsList)
                {
                    var paraAcceptance = migraDocDocument.LastSection.AddParagraph();
                    paraAcceptance.Format.SpaceAfter = "5mm";

                    paraAcceptance.AddText(String.Format(BrabeVexStrings.LetterPartsListPrice, Properties.Settings.Default.EstimateCity));
                    paraAcceptance.AddLineBreak();
                }
                else
                {
                    var scaffolding = project.Scaffoldings[0];

                    var paraCaracteristic = migraDocDocument.LastSection.AddParagraph();
                    paraCaracteristic.Format.SpaceAfter = "5mm";

                    // The height is the highest top board Z among the bays, in metres, plus the
                    // first level Z. For example, top boards at 4.0 and 6.0 with a first level of
                    // 0.5 give 6.5. With no bays only FirstLevelZ remains.
                    decimal lastLevelHeight = 0m;
                    foreach (var bay in scaffolding.Bays)
                    {
                        lastLevelHeight = Math.Max(lastLevelHeight, bay.TopCell.BoardZ.Meter);
                    }
                    lastLevelHeight += scaffolding.FirstLevelZ.Meter;

                    var caracteristicString = new StringBuilder();
                    // The format arguments are material, name, width, the computed height, that
                    // height plus 2 m, the summed bay widths, and their product as an area. With
                    // 6.5 and a 10 m width sum, the last three become 8.5 and 85.
                    caracteristicString.Append(String.Format(BrabeVexStrings.LetterScaffoldingDescription,
                                                             EquipmentType.Create(scaffolding.Type).Material,
                                                             EquipmentType.Create(scaffolding.Type).Name,
                                                             scaffolding.Width,
                                                             lastLevelHeight,
                                                             lastLevelHeight + 2M,
                                                             scaffolding.BaysWidthsSum,
                                                             scaffolding.BaysWidthsSum.Meter*(lastLevelHeight + 2M)));
                    paraCaracteristic.AddText(caracteristicString.ToString());

                    var paraWidth = migraDocDocument.LastSection.AddParagraph();
                    paraWidth.Format.SpaceAfter = "5mm";
                    var widthString = new StringBuilder();

                    // Each entry yields one line. Its found flag picks the access text or the
                    // no-ladder text. A count above 1 uses the plural format with the count, and
                    // otherwise the singular format, which omits the count.
                    var BaysWidthsNb = scaffolding.BaysWidthsCount;
                    for (int i = 0; i < BaysWidthsNb.Count; i++)
                    {
                        var nb = BaysWidthsNb[i].nb;
                        var widthMeter = Length.FromMeter(BaysWidthsNb[i].length);
                        var accesString = BaysWidthsNb[i].found
                                              ? BrabeVexStrings.LetterAccess
                                              : BrabeVexStrings.LetterNoLadder;

                        widthString.AppendLine(nb > 1
                                            ? String.Format(BrabeVexStrings.LetterNumberOfBayWidth, nb, accesString, widthMeter)
                                            : String.Format(BrabeVexStrings.LetterOneBayWidth, accesString, widthMeter));
                    }

                    paraWidth.AddText(widthString.ToString());

                    var paraBrace = migraDocDocument.LastSection.AddParagraph();
                    paraBrace.Format.SpaceAfter = "5mm";

                    var bracesString = new StringBuilder();
                    // Cross braces follow the same pattern as the widths, one line per length
                    // entry, but without an access flag.
                    var BaysCrossBraceCount = scaffolding.BaysCrossBraceCount;
                    for (int i = 0; i < BaysCrossBraceCount.Count; i++)
                    {
                        var nb = BaysCrossBraceCount[i].nb;
                        var crossBraceMeter = Length.FromMeter(BaysCrossBraceCount[i].length);
                        {
                            bracesString.AppendLine(nb > 1
                                                ? String.Format(BrabeVexStrings.LetterBaysWithBraces, nb,crossBraceMeter)
                                                : String.Format(BrabeVexStrings.LetterBaysOneBrace, crossBraceMeter));
                        }
                    }

                    paraBrace.AddText(bracesString.ToString());

                    var paraCylinder = migraDocDocument.LastSection.AddParagraph();
                    paraCylinder.Format.SpaceAfter = "5mm";

                    var cylinderString = new StringBuilder();
                    // The cylinder's commercial height is passed in centimetres, while the heights
                    // above are in metres.
                    cylinderString.AppendLine(String.Format(BrabeVexStrings.LetterCylinder,
                                                            scaffolding.Cylinder.CommercialHeight.Centimeter));
                    paraCylinder.AddText(cylinderString.ToString());

                    var paraTie = migraDocDocument.LastSection.AddParagraph();
                    paraTie.Format.SpaceAfter = "5mm";
                    var tieString = new StringBuilder();
                    tieString.AppendLine(BrabeVexStrings.LetterIsExpected);

                    // The tie paragraph receives text only if at least one of the ties, console 40
                    // or console 70 flags is set. Otherwise the LetterIsExpected header is
                    // dropped, and the empty paragraph still adds its 5 mm spacing.
                    var containsEquipment = false;

                    if (scaffolding.HasAllTiesNeeded)
                    {
                        containsEquipment = true;
                        tieString.AppendLine(BrabeVexStrings.LetterTies);
                    }

                    if (scaffolding.HasConsole40)
                    {
                        containsEquipment = true;
                        tieString.AppendLine(BrabeVexStrings.LetterConsole40);
                    }

                    if (scaffolding.HasConsole70)
                    {
                        containsEquipment = true;
                        tieString.AppendLine(BrabeVexStrings.LetterConsole70);
                    }

                    if (containsEquipment)
                        paraTie.AddText(tieString.ToString());
                }

                #region texte page 1 (début)

                // From here on, the code runs for both project types.
                var paraAlert = migraDocDocument.LastSection.AddParagraph();
                paraAlert.Format.Alignment = ParagraphAlignment.Justify;
                paraAlert.Format.SpaceAfter = "10mm";

                var alertString = new StringBuilder();
                alertString.Append(BrabeVexStrings.LetterDismountingMaterial);
                paraAlert.AddText(alertString.ToString());

                var paraEnd = migraDocDocument.LastSection.AddParagraph();
                var endingString = new StringBuilder();
                endingString.Append(BrabeVexStrings.LetterEndingPageOne);
                paraEnd.AddText(endingString.ToString());

                // The writer's name sits between two groups of three line breaks and is pushed
                // right by 100 spaces. KeepTogether keeps this whole closing on one page before
                // the forced page break.
                var writer = Properties.Settings.Default.EstimateWriterName;
                paraEnd.AddLineBreak();
                paraEnd.AddLineBreak();
                paraEnd.AddLineBreak();
                paraEnd.AddSpace(100);
                paraEnd.AddText(writer);
                paraEnd.AddLineBreak();
                paraEnd.AddLineBreak();
                paraEnd.AddLineBreak();

                paraEnd.Format.KeepTogether = true;

                // The break makes the insertion text and the parts list table start on the second
                // page.
                migraDocDocument.LastSection.AddPageBreak();

                #endregion

                #region texte page 2 (début)

                var paraInsertion = migraDocDocument.LastSection.AddParagraph();
                paraInsertion.Format.Alignment = ParagraphAlignment.Justify;

                paraInsertion.AddText(BrabeVexStrings.LetterInsertionPageTwo);

                #endregion

                var partsListTable = new AddPartsListTableToDoc();
                // The third argument is true exactly when no explicit price was set on the
                // project.
                partsListTable.AddPartsListTable(project, migraDocDocument, project.Price == 0);

                #region texte page 2 (fin)
                // KeepTogether plus KeepWithNext chain this paragraph to the acceptance, customer
                // and signature paragraphs. Each of those also sets KeepWithNext, except the last,
                // so the price terms and signature block tend to stay on one page.
                var paraPrice = migraDocDocument.LastSection.AddParagraph();
                paraPrice.Format.SpaceAfter = "10mm";
                paraPrice.Format.KeepTogether = true;
                paraPrice.Format.KeepWithNext = true;

                var priceString = new StringBuilder();
                // For a sale, a zero Price falls back to the parts list total. With "###,##0.00",
                // 12345.6 prints as 12,345.60 using the current culture's separators. The discount
                // line appears only when Discount is nonzero, and a negative discount also prints.
                if (project.Funding == ProjectFunding.Sell)
                {
                    priceString.AppendLine(String.Format(BrabeVexStrings.LetterSellingPrice, ((project.Price == 0? project.PartsList.TotalPrice: project.Price).ToString("###,##0.00"))));
                    if (project.Discount != 0)
                    {
                        priceString.AppendLine(String.Format(BrabeVexStrings.LetterDiscount,
                                                             project.Discount.ToString("###,##0.00")));
                    }
                }
                else
                {
                    // For a rental, an explicit price prints with the rental period and the
                    // over-period rate. Otherwise the parts list rent total is used, without
                    // period lines.
                    if (project.Price != 0)
                    {
                        priceString.AppendLine(String.Format(BrabeVexStrings.LetterRentPrice,
                                                             project.Price.ToString("###,##0.00"),
                                                             project.RentalPeriod));
                        priceString.AppendLine(
                            String.Format(BrabeVexStrings.LetterOverRentalPrice,
                                          project.OutsideRentalPeriod.ToString("###,##0.00")));
                    }
                    else
                    {
                        priceString.AppendLine(String.Format(BrabeVexStrings.LetterRentalPrice, project.PartsList.TotalPriceForRent.ToString("###,##0.00")));
                    }
                }


                if (project.FixedCost)
                {
                    // The fixed cost is total weight times cost per ton divided by 1000. A weight
                    // of 2500 at 80 per ton gives 200.00.
                    var fixedCost = (project.PartsList.TotalWeight*project.FixedCostPerTon/1000).ToString("###,##0.00");
                    priceString.AppendLine(String.Format(BrabeVexStrings.LetterFixedCost, fixedCost));
                }

                // The no-transport line is used only when the transport text is null or empty and
                // the price is exactly 0. A negative price with empty text therefore goes to the
                // else branch and prints the transport sentence without an amount.
                if (string.IsNullOrEmpty(project.Transport) && project.TransportPrice == 0)
                {
                    priceString.AppendLine(BrabeVexStrings.LetterNoTransport);
                }
                else
                {
                    var transportString = new StringBuilder();
                    transportString.Append(String.Format(BrabeVexStrings.LetterTransport, project.Transport));
                    // The amount is appended only when positive. Its format string carries the
                    // currency and tax suffix itself, so 150 gives " : 150.00 € HT" before the
                    // final period.
                    if (project.TransportPrice>0)
                    {
                        transportString.Append(" : ");
                        transportString.Append(project.TransportPrice.ToString("###,##0.00 € HT"));
                    }
                    transportString.Append(".");
                    priceString.AppendLine(transportString.ToString());


                    // The no-assembly line is added when the transport text is set or the price is
                    // not positive. Empty text with a price of 150 therefore omits it.
                    if (!string.IsNullOrEmpty(project.Transport) || project.TransportPrice <= 0) {
                        priceString.AppendLine(BrabeVexStrings.LetterNoAssembly);
                    }

                }

                // Delay, validity and payment lines are always written. The advance and warranty
                // deposit lines are added only when those values are above zero.
                priceString.AppendLine(String.Format(BrabeVexStrings.LetterDelay, project.Delay));
                priceString.AppendLine(String.Format(BrabeVexStrings.LetterEstimateValidity, project.EstimateValidity));
                priceString.AppendLine(String.Format(BrabeVexStrings.LetterPayment, project.Payment));
                if (project.Advance > 0)
                {
                    priceString.AppendLine(String.Format(BrabeVexStrings.LetterAdvance, project.Advance));
                }
                if (project.WarrantyDeposit > 0)
                {
                    priceString.AppendLine(String.Format(BrabeVexStrings.LetterWarrantyDeposit, project.WarrantyDeposit));
                }

                paraPrice.AddText(priceString.ToString());

                var paraOk = migraDocDocument.LastSection.AddParagraph();
                paraOk.Format.SpaceAfter = "10mm";
                paraOk.Format.KeepWithNext = true;

                var okString = new StringBuilder();
                // The fax number comes from application settings, not from the project.
                okString.AppendLine(String.Format(BrabeVexStrings.LetterOrderOK, Properties.Settings.Default.EstimateFax));
                paraOk.AddText(okString.ToString());

                var paraSign = migraDocDocument.LastSection.AddParagraph();
                paraSign.Format.KeepWithNext = true;
                // The tab stops at 40 mm and 110 mm place the customer label and the company label
                // in two columns. The signature paragraph repeats the same stops so its texts line
                // up beneath them.
                paraSign.Format.AddTabStop("40mm");
                paraSign.Format.AddTabStop("110mm");

                paraSign.AddTab();
                paraSign.AddText(BrabeVexStrings.LetterForCustomer);
                paraSign.AddTab();
                paraSign.AddText(BrabeVexStrings.LetterOrderOkForVellavo);

                var paraSignature = migraDocDocument.LastSection.AddParagraph();

                paraSignature.Format.AddTabStop("40mm");
                paraSignature.Format.AddTabStop("110mm");

                paraSignature.AddTab();
                paraSignature.AddText(BrabeVexStrings.LetterSignature);
                paraSignature.AddTab();
                paraSignature.AddText(Properties.Settings.Default.EstimateWriterName);

                #endregion
            }

            return migraDocDocument;
        }

        /// <summary>
        /// This runs the base section setup first, then adds the subject only for business
        /// proposals. The subject is built from the scaffolding type name or the parts list label,
        /// then the rent or sell label, then the study number when it is non-empty. Here the test
        /// is for Scaffolding, so any type other than Scaffolding gets the parts-list label.
        /// </summary>
        public override void DefineContentSection()
        {
            base.DefineContentSection();
            if (project.BusinessProposal)
            {
                var subject = new StringBuilder();
                if (project.Type == ProjectType.Scaffolding)
                {
                    var scaffolding = project.Scaffoldings[0];
                    subject.Append(String.Format(BrabeVexStrings.LetterScaffolding, EquipmentType.Create(scaffolding.Type).Name) + " - ");
                }
                else
                {
                    subject.Append(BrabeVexStrings.LetterPartList + " - ");
                }

                subject.Append((project.Funding == ProjectFunding.Rent ? BrabeVexStrings.LetterRent : BrabeVexStrings.LetterSell) + " ");

                if (!String.IsNullOrEmpty(project.Number))
                {
                    subject.Append(String.Format(BrabeVexStrings.LetterStudyNumber, project.Number));
                }

                // The subject goes into the primary header of the section, centred with 50 mm of
                // space before it.
                var paraChantierHeader = this.section.Headers.Primary.AddParagraph();
                paraChantierHeader.Format.Alignment = ParagraphAlignment.Center;
                paraChantierHeader.Format.SpaceBefore = "50mm";
                paraChantierHeader.AddText(subject.ToString());
                // The same string is stored as the document's metadata subject.
                this.migraDocDocument.Info.Subject = subject.ToString();
            }
        }
    }
}
