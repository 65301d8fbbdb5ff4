using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Win32
{
    /// <summary>
    /// A message handed to the default mail client through Simple MAPI (MAPI32.DLL, Windows only).
    /// The client shows it to the user, who sends it from there.
    /// </summary>
    public class MapiMailMessage
    {
        /// <summary>
        /// These are Simple MAPI recipient classes and are passed to MAPI unchanged.
        /// </summary>
        public enum RecipientType
        {
            To = 1,
            CC = 2,
            BCC = 3
        }

        const int MAPI_LOGON_UI = 0x1;
        /// <summary>
        /// MAPI_DIALOG opens the client's compose window instead of sending at once. MAPI_LOGON_UI
        /// lets MAPI ask the user to log on.
        /// </summary>
        const int MAPI_DIALOG = 0x8;
        const int SUCCESS_SUCCESS = 0;
        /// <summary>
        /// The user closing the compose window is reported with this code; it is not treated as an
        /// error.
        /// </summary>
        const int MAPI_USER_ABORT = 1;

        public MapiMailMessage(string subject, string body)
        {
            Subject = subject;
            Body = body;
        }

        public string Subject { get; set; }

        public string Body { get; set; }

        public RecipientCollection Recipients { get; } = new RecipientCollection();

        public List<string> Files { get; } = new List<string>();

        /// <summary>
        /// Opens the message in the default mail client. A MAPI error other than the user closing
        /// the client's window is thrown.
        /// </summary>
        public void ShowDialog()
        {
            var message = new MAPIHelperInterop.MapiMessage();
            message.Subject = Subject;
            message.NoteText = Body;

            // message.Recipients points into this collection, so it must stay alive until
            // MAPISendMail has returned.
            using (RecipientCollection.InteropRecipientCollection interopRecipients = Recipients.GetInteropRepresentation())
            {
                message.Recipients = interopRecipients.Handle;
                message.RecipientCount = Recipients.Count;

                int fileSize = Marshal.SizeOf(typeof(MAPIHelperInterop.MapiFileDesc));
                // One unmanaged block holds the file descriptors end to end, so entry i is at
                // files + i × fileSize; three files take 3 × fileSize bytes. With no files the
                // pointer stays zero and FileCount is 0.
                IntPtr files = Files.Count > 0 ? Marshal.AllocHGlobal(Files.Count * fileSize) : IntPtr.Zero;
                try
                {
                    // The pointer is advanced as a long so the same arithmetic works on 32-bit and
                    // 64-bit processes.
                    long current = (long)files;
                    foreach (string file in Files)
                    {
                        var fileDesc = new MAPIHelperInterop.MapiFileDesc();
                        // A position of -1 means the attachment is not tied to a place in the body
                        // text.
                        fileDesc.Position = -1;
                        fileDesc.Path = file;
                        fileDesc.Name = Path.GetFileName(file);
                        // fDeleteOld is false because AllocHGlobal memory holds no earlier
                        // structure whose strings could be freed.
                        Marshal.StructureToPtr(fileDesc, (IntPtr)current, false);
                        current += fileSize;
                    }
                    message.Files = files;
                    message.FileCount = Files.Count;

                    int error = MAPIHelperInterop.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_DIALOG | MAPI_LOGON_UI, 0);
                    if (error != SUCCESS_SUCCESS && error != MAPI_USER_ABORT)
                    {
                        throw new InvalidOperationException("MAPISendMail a échoué (code " + error + ").");
                    }
                }
                finally
                {
                    if (files != IntPtr.Zero)
                    {
                        long current = (long)files;
                        for (int i = 0; i < Files.Count; i++)
                        {
                            // DestroyStructure frees the ANSI strings that StructureToPtr
                            // allocated for Path and Name. It must run before FreeHGlobal, or
                            // those strings leak.
                            Marshal.DestroyStructure((IntPtr)current, typeof(MAPIHelperInterop.MapiFileDesc));
                            current += fileSize;
                        }
                        Marshal.FreeHGlobal(files);
                    }
                }
            }
        }

        internal class MAPIHelperInterop
        {
            /// <summary>
            /// Field order and types must match the native Simple MAPI structures. CharSet.Ansi
            /// marshals strings in the system code page, so characters outside it are not kept.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public class MapiMessage
            {
                public int Reserved;
                public string Subject;
                public string NoteText;
                public string MessageType;
                public string DateReceived;
                public string ConversationID;
                public int Flags;
                public IntPtr Originator;
                public int RecipientCount;
                public IntPtr Recipients;
                public int FileCount;
                public IntPtr Files;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MapiRecipDesc
            {
                public int Reserved;
                public int RecipientClass;
                public string Name;
                public string Address;
                public int eIDSize;
                public IntPtr EntryID;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MapiFileDesc
            {
                public int Reserved;
                public int Flags;
                public int Position;
                public string Path;
                public string Name;
                public IntPtr Type;
            }

            /// <summary>
            /// MapiMessage is a class, so it is marshalled as a pointer to the structure, which is
            /// what MAPISendMail expects.
            /// </summary>
            [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
            public static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flag, int reserved);
        }
    }
}
