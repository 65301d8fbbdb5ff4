/*
 * Sends the documents chosen for the active project as one PDF, through either the default mail
 * client or SMTP. Execute first checks for a project and, for SMTP, for complete mail settings,
 * before showing any dialog. It then lets the user pick documents, merges them with
 * Render.GenerateDoc, writes the PDF into a new random folder under the temp path, and builds the
 * subject and body from the product and project names. The MAPI branch opens the mail client's
 * compose window with the file attached. The SMTP branch asks for a recipient from the address
 * book and sends from Settings.Default.Email through Program.SendMail.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using BrabeVex.Properties;
using PdfSharpCore.Pdf;
using Win32;

#endregion

namespace BrabeVex.Commands
{
    /// <summary>
    /// Makes the documents chosen in ChooseAttachmentsForm into one PDF named after the project and
    /// sends it: through the default mail client (Simple MAPI) when the preferences ask for it,
    /// otherwise by SMTP to a recipient chosen in the address book.
    /// </summary>
    [HelpString( "Envoie les documents du projet par e-mail, en un seul fichier PDF." )]
    internal class SendEmail : ICommand
    {
        #region Public methods

        public void Execute()
        {
            Project project = Application.ProjectManager.ActiveProject;
            if( project == null )
                throw new CommandException( "Aucun projet ouvert.", "SendEmail" );

            // Complete SMTP settings are only needed when the default mail client is not used.
            if( !Settings.Default.UseDefaultEmailClient && !Program.EmailSettingsOk )
            {
                Messages.Stop( "Les paramètres de messagerie sont incomplets.\nRenseignez l'adresse e-mail, le serveur SMTP, l'utilisateur et le mot de passe dans les préférences." );
                return;
            }

            string pdfFile;
            using( var chooseAttachmentsForm = new ChooseAttachmentsForm() )
            {
                if( chooseAttachmentsForm.ShowDialog() != DialogResult.OK )
                    return;

                PdfDocument pdf = Render.GenerateDoc( chooseAttachmentsForm.CheckItemCollection );
                // A null result is treated as having no document to send.
                if( pdf == null )
                {
                    Messages.Stop( "Aucun document à envoyer." );
                    return;
                }
                // A fresh random folder lets the PDF keep the plain project name without clashing
                // with files left by earlier sends.
                string tempDirPath = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
                Directory.CreateDirectory( tempDirPath );
                // RenderToPDF shows its own error and returns an empty name on failure.
                pdfFile = Render.RenderToPDF( pdf, tempDirPath, FileNameOf( project ) );
                if( string.IsNullOrEmpty( pdfFile ) )
                    return;
            }

            string subject = System.Windows.Forms.Application.ProductName + " : " + project.Name;
            string body = "Veuillez trouver ci-joint les documents du projet " + project.Name + ".";

            if( Settings.Default.UseDefaultEmailClient )
            {
                try
                {
                    var mapiMessage = new MapiMailMessage( subject, body );
                    mapiMessage.Files.Add( pdfFile );
                    mapiMessage.ShowDialog();
                }
                catch( Exception ex )
                {
                    Trace.WriteLine( ex );
                    Messages.Error( BrabeVexStrings.SendMailError, System.Windows.Forms.Application.ProductName );
                }
                return;
            }

            using( var addressBookForm = new AddressBookForm( AddressBookForm.Mode.Selection ) )
            {
                // SelectedAddress is only set when Selection mode ends with OK on a row; the null
                // test covers any other ending.
                if( addressBookForm.ShowDialog() == DialogResult.Cancel || addressBookForm.SelectedAddress == null )
                    return;

                Address recipient = addressBookForm.SelectedAddress;
                if( string.IsNullOrEmpty( recipient.Email ) )
                {
                    Messages.Stop( "Ce destinataire n'a pas d'adresse e-mail." );
                    return;
                }

                MailMessage message;
                try
                {
                    // MailMessage throws FormatException when either address is not in a valid
                    // mail format; the message is shown and nothing is sent.
                    message = new MailMessage( Settings.Default.Email, recipient.Email, subject, body );
                }
                catch( FormatException ex )
                {
                    Messages.Error( ex.Message, System.Windows.Forms.Application.ProductName );
                    return;
                }
                // Disposing the message also disposes its attachment, which releases the PDF file
                // after sending.
                using( message )
                {
                    message.Attachments.Add( new Attachment( pdfFile, "application/pdf" ) );
                    Program.SendMail( message );
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The project's name without the characters a file name cannot hold.
        /// </summary>
        private static string FileNameOf( Project project )
        {
            // An empty name falls back to the product name; each invalid character becomes an
            // underscore, for example "Lot A/B" gives "Lot A_B".
            string name = string.IsNullOrEmpty( project.Name ) ? System.Windows.Forms.Application.ProductName : project.Name;
            foreach( char c in Path.GetInvalidFileNameChars() )
                name = name.Replace( c, '_' );
            return name;
        }

        #endregion
    }
}
