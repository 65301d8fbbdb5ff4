using System;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;

namespace BrabeVex {
    /// <summary>
    /// Représente une adresse.
    /// </summary>
    [Serializable]
    public class Address {
        /// <summary>
        /// Obtient ou définit le nom de l'adresse.
        /// </summary>
        /// <value>Le nom de l'adresse.</value>
        public string Name { get; set; }
        /// <summary>
        /// Obtient ou définit la rue.
        /// </summary>
        /// <value>La rue.</value>
        public string Street { get; set; }
        /// <summary>
        /// Obtient ou définit le code postal.
        /// </summary>
        /// <value>Le code postal.</value>
        public string Zip { get; set; }
        /// <summary>
        /// Obtient ou définit la ville.
        /// </summary>
        /// <value>La ville.</value>
        public string City { get; set; }
        /// <summary>
        /// Obtient ou définit le pays.
        /// </summary>
        /// <value>Le pays.</value>
        public string Country { get; set; }
        /// <summary>
        /// Obtient ou définit le numéro de téléphone.
        /// </summary>
        /// <value>Le numéro de téléphone.</value>
        public string Phone { get; set; }
        /// <summary>
        /// Obtient ou définit le numéro de télécopieur.
        /// </summary>
        /// <value>Le numéro de télécopieur.</value>
        public string Fax { get; set; }
        /// <summary>
        /// Obtient ou définit le numéro de téléphone mobile.
        /// </summary>
        /// <value>Le numéro de téléphone mobile.</value>
        public string Mobile { get; set; }
        /// <summary>
        /// Obtient ou définit le e-mail.
        /// </summary>
        /// <value>L'email.</value>
        public string Email { get; set; }
        /// <summary>
        /// Obtient ou définit la traçabilité du client.
        /// </summary>
        /// <value>La traçabilité du client.</value>
        public string CustomerRef { get; set; }

        /// <summary>
        /// Returns only the name, so two addresses with the same name but different streets show
        /// the same text; use ToString(Options) for the full block.
        /// </summary>
        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Every text field is compared ignoring case, and two null values compare as equal, so
        /// null and null match while null and empty do not.
        /// </summary>
        public override bool Equals(object obj) {
            Address adr = obj as Address;
            if (adr == null)
                return false;
            return string.Compare(Name, adr.Name, true) == 0 &&
                string.Compare(Street, adr.Street, true) == 0 &&
                string.Compare(Zip, adr.Zip, true) == 0 &&
                string.Compare(City, adr.City, true) == 0 &&
                string.Compare(Country, adr.Country, true) == 0 &&
                string.Compare(Phone, adr.Phone, true) == 0 &&
                string.Compare(Fax, adr.Fax, true) == 0 &&
                string.Compare(Mobile, adr.Mobile, true) == 0 &&
                string.Compare(Email, adr.Email, true) == 0 &&
                string.Compare(CustomerRef, adr.CustomerRef, true) == 0;
        }

        /// <summary>
        /// Built by reflection over the public properties and matches Equals because strings are
        /// upper-cased before hashing; a property added to the class changes the hash, so it must
        /// also be added to Equals.
        /// </summary>
        public override int GetHashCode() {
            PropertyInfo[] infos = GetType().GetProperties();
            int hash = 0;
            foreach (PropertyInfo info in infos) {
                object v = info.GetValue(this, null);
                if (v != null) {
                    // Only string properties get case folding; any other property type is hashed
                    // as is.
                    string str = v as String;
                    if (str != null)
                        hash ^= str.ToUpperInvariant().GetHashCode();
                    else
                        hash ^= v.GetHashCode();
                }
            }
            return hash;
        }

        /// <summary>
        /// Retourne une chaîne de caractère représentative de l'objet.
        /// </summary>
        /// <param name="options">Options d'affichage.</param>
        /// <returns>Une chaîne de caractère représentative de l'objet.</returns>
        public string ToString(Options options) {
            // Each part is written on its own line, and empty parts are skipped so no blank lines
            // are left.
            StringBuilder sb = new StringBuilder();
            if ((options & Options.Name) == Options.Name)
                sb.AppendLine(Name);
            if ((options & Options.MailingAddress) == Options.MailingAddress) {
                if (string.IsNullOrEmpty(Street) == false)
                    sb.AppendLine(Street);
                // Zip and city share one line when both are set; if only one is set it is written
                // alone.
                if (string.IsNullOrEmpty(Zip) == false && string.IsNullOrEmpty(City) == false)
                    sb.AppendLine(Zip + " " + City);
                else if (string.IsNullOrEmpty(Zip) == false && string.IsNullOrEmpty(City))
                    sb.AppendLine(Zip);
                else if (string.IsNullOrEmpty(Zip) && string.IsNullOrEmpty(City) == false)
                    sb.AppendLine(City);
                if (string.IsNullOrEmpty(Country) == false)
                    sb.AppendLine(Country);
            }
            else {
                // Street and City alone give the street line and the zip and city line.
                if ((options & Options.Street) == Options.Street && string.IsNullOrEmpty(Street) == false)
                    sb.AppendLine(Street);
                if ((options & Options.City) == Options.City)
                    sb.AppendLine(((Zip ?? "") + " " + (City ?? "")).Trim());
            }
            if ((options & Address.Options.Phones) == Address.Options.Phones) {
                if (string.IsNullOrEmpty(Phone) == false)
                    sb.AppendLine("Tél. : " + Phone);
                if (string.IsNullOrEmpty(Fax) == false)
                    sb.AppendLine("Fax : " + Fax);
                if (string.IsNullOrEmpty(Mobile) == false)
                    sb.AppendLine("Mobile : " + Mobile);
            }
            if ((options & Options.Email) == Options.Email && string.IsNullOrEmpty(Email) == false)
                sb.AppendLine("E-mail : " + Email);
            // Trim drops the final line break, and an empty string is returned when no option
            // matches any field.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Options d'affichage d'une adresse.
        /// </summary>
        [Flags]
        public enum Options {
            /// <summary>
            /// Aucune option n'est utilisée.
            /// </summary>
            None = 0,
            /// <summary>
            /// Affiche le nom de l'adresse.
            /// </summary>
            Name = 1,
            /// <summary>
            /// Affiche l'adresse postale.
            /// </summary>
            MailingAddress = 2,
            /// <summary>
            /// Affiche les téléphones.
            /// </summary>
            Phones = 4,
            /// <summary>
            /// Affiche l'email.
            /// </summary>
            Email = 8,
            /// <summary>
            /// Affiche la rue.
            /// </summary>
            Street = 16,
            /// <summary>
            /// Affiche le code postal et la ville.
            /// </summary>
            City = 32,
            /// <summary>
            /// Affiche le nom, sur une ligne.
            /// </summary>
            OneLine = Name,
            /// <summary>
            /// Affiche le nom et l'adresse postale, sur plusieurs lignes.
            /// </summary>
            MultiLine = Name | MailingAddress,
            /// <summary>
            /// Affiche tout.
            /// </summary>
            All = Name | MailingAddress | Phones | Email
        }
    }
}
