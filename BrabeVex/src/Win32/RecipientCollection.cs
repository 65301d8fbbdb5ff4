/*
 * A typed list of Recipient objects that can be copied into one unmanaged array of MapiRecipDesc
 * structures for MAPI interop. Each Add overload builds a Recipient and passes it to
 * Add(Recipient). GetInteropRepresentation then marshals the recipients in list order into a
 * global memory block, whose Handle is given to native code. The returned struct owns that block
 * and must be disposed after the native call; disposing destroys each marshalled structure and
 * then frees the block.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace Win32
{
    #region  Collection

    public class RecipientCollection : System.Collections.CollectionBase
    {
        public void Add(Recipient value)
        {
            List.Add(value);
        }

        public void Add(string address)
        {
            Add(new Recipient(address));
        }

        public void Add(string address, string displayName)
        {
            Add(new Recipient(address, displayName));
        }

        public void Add(string address, MapiMailMessage.RecipientType recipientType)
        {
            Add(new Recipient(address, recipientType));
        }

        public void Add(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            Add(new Recipient(address, displayName, recipientType));
        }

        public Recipient this[int index]
        {
            get
            {
                return (Recipient)List[index];
            }
        }

        internal InteropRecipientCollection GetInteropRepresentation()
        {
            return new InteropRecipientCollection(this);
        }

        // internal marshalling type, has an unmanged memory block that must be disposed
        internal struct InteropRecipientCollection : IDisposable
        {
            private IntPtr _handle;

            private int _count;

            public InteropRecipientCollection(RecipientCollection outer)
            {
                _count = outer.Count;
                // With no recipients nothing is allocated and Handle stays zero, so Dispose has
                // nothing to free.
                if (_count == 0)
                {
                    _handle = IntPtr.Zero;
                    return;
                }

                int sz = Marshal.SizeOf(typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc));
                // All structures sit back to back in one block, so with 3 recipients recipient i
                // is written at _handle + i * sz.
                _handle = Marshal.AllocHGlobal(_count * sz);
                long currHandle = (long)_handle;
                foreach (Recipient r in outer)
                {
                    // The last argument is false because the memory comes fresh from AllocHGlobal
                    // and holds no earlier structure to destroy.
                    Marshal.StructureToPtr(r.GetInteropRepresentation(), (IntPtr)currHandle, false);
                    currHandle += sz;
                }
            }

            public IntPtr Handle
            {
                get
                {
                    return _handle;
                }
            }

            public void Dispose()
            {
                if (_handle != IntPtr.Zero)
                {
                    Type t = typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc);
                    int size = Marshal.SizeOf(t);
                    long currHandle = (long)_handle;
                    for (int i = 0; i < _count; i++)
                    {
                        // DestroyStructure releases memory the marshaller allocated for fields
                        // inside each structure, which FreeHGlobal alone would not free.
                        Marshal.DestroyStructure((IntPtr)currHandle, t);
                        currHandle += size;
                    }
                    Marshal.FreeHGlobal(_handle);
                    // Resetting the handle and count makes a repeated Dispose on this same
                    // instance do nothing.
                    _handle = IntPtr.Zero;
                    _count = 0;
                }
            }
        }
    }
    #endregion
}
