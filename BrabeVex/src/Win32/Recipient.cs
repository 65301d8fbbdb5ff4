namespace Win32
{
    /// <summary>
    /// A recipient of a Simple MAPI message.
    /// </summary>
    public class Recipient
    {
        public string Address;

        public string DisplayName;

        /// <summary>
        /// Constructors that take no type leave the recipient in To.
        /// </summary>
        public MapiMailMessage.RecipientType RecipientType = MapiMailMessage.RecipientType.To;

        public Recipient(string address)
        {
            Address = address;
        }

        public Recipient(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }

        public Recipient(string address, MapiMailMessage.RecipientType recipientType)
        {
            Address = address;
            RecipientType = recipientType;
        }

        public Recipient(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            Address = address;
            DisplayName = displayName;
            RecipientType = recipientType;
        }

        /// <summary>
        /// Only the name, the address and the class are filled in. Reserved, eIDSize and EntryID
        /// stay zero, so MAPI works from the name and address alone.
        /// </summary>
        internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
        {
            var interop = new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();
            // Without a display name the address is given as the name and MAPI resolves it.
            if (DisplayName == null)
            {
                interop.Name = Address;
            }
            else
            {
                interop.Name = DisplayName;
                interop.Address = Address;
            }
            // The enum's numeric value goes to MAPI as is: 1 To, 2 CC, 3 BCC.
            interop.RecipientClass = (int)RecipientType;
            return interop;
        }
    }
}
