// Part of the Outlook stand-in: hands out its managed objects as real COM objects, as Outlook
// does, so that Marshal.ReleaseComObject works on them under Mono.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OutlookHost
{
    public static class Com
    {
        private delegate int QueryInterface(IntPtr self, ref Guid iid, out IntPtr result);

        private static readonly List<QueryInterface> Alive = new List<QueryInterface>();

        public static T Wrap<T>(object obj)
        {
            return (T)Wrap(obj, typeof(T));
        }

        /// <summary>
        /// Mono hands back its own object for a pointer to its own COM wrapper, so the wrapper's
        /// pointer is copied; Mono then makes a real runtime callable wrapper for the copy.
        /// </summary>
        public static object Wrap(object obj, Type type)
        {
            IntPtr pointer = Marshal.GetComInterfaceForObject(obj, type);
            // Mono frees an object's COM wrapper when it finalizes the object, also at exit, where
            // a copy could still be released afterwards. So the wrapper is kept.
            GC.SuppressFinalize(obj);
            return Marshal.GetObjectForIUnknown(Copy(pointer, Slots(type)));
        }

        private static int Slots(Type type)
        {
            // IUnknown, and any other interface that is not Outlook's, gets only IUnknown's three
            // slots: the add-in calls nothing else through them.
            if (type == null)
                return 3;
            return 7 + type.GetMethods().Length + type.GetInterfaces().Sum(i => i.GetMethods().Length);
        }

        private static Type InterfaceOf(Guid iid)
        {
            return typeof(Microsoft.Office.Interop.Outlook.Items).Assembly.GetTypes().FirstOrDefault(t => t.IsInterface && t.GUID == iid);
        }

        private static IntPtr Copy(IntPtr pointer, int slots)
        {
            IntPtr vtable = Marshal.ReadIntPtr(pointer);
            QueryInterface real = Marshal.GetDelegateForFunctionPointer<QueryInterface>(Marshal.ReadIntPtr(vtable));
            // Every interface pointer that the wrapper asks for is copied again.
            QueryInterface query = (IntPtr self, ref Guid iid, out IntPtr result) =>
            {
                int hr = real(pointer, ref iid, out result);
                if (hr == 0)
                    result = Copy(result, Slots(InterfaceOf(iid)));
                return hr;
            };
            Alive.Add(query);

            IntPtr copiedTable = Marshal.AllocHGlobal(slots * IntPtr.Size);
            for (int i = 1; i < slots; i++)
                Marshal.WriteIntPtr(copiedTable, i * IntPtr.Size, Marshal.ReadIntPtr(vtable, i * IntPtr.Size));
            Marshal.WriteIntPtr(copiedTable, Marshal.GetFunctionPointerForDelegate(query));

            IntPtr copy = Marshal.AllocHGlobal(2 * IntPtr.Size);
            Marshal.WriteIntPtr(copy, copiedTable);
            Marshal.WriteIntPtr(copy, IntPtr.Size, Marshal.ReadIntPtr(pointer, IntPtr.Size));
            return copy;
        }
    }
}
